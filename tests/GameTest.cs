using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		ConsoliAds.Instance.requests.Clear();
		StaticVariables.reset();
		StaticVariables.soundsEnabled = true;
		StaticVariables.Rateus_count = 0;
		GameMenu.show = false;
	}

	// Points each public GameObject field that is still empty at the object of that name, made if none.
	protected static void Fill(object behaviour)
	{
		foreach (var f in behaviour.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(behaviour) == null))
		{
			f.SetValue(behaviour, GameObject.Find(f.Name) ?? Host.Make(f.Name));
		}
	}

	// The T-Rex as a level holds it, with its attack trigger.
	protected static GameObject Rex(Vector3 at = default)
	{
		GameObject rex = Host.Make("TRexPrefab");
		rex.transform.position = at;
		Host.Add<Animator>(rex);
		Host.Add<CharacterController>(rex);
		Host.Add<Collider>(rex, c => { c.isTrigger = true; c.size = new Vector3(20, 20, 20); });
		Host.Add<ClickListeners>(rex);
		return rex;
	}

	protected static GameObject Creature(string name, string tag, Vector3 at, int points = 0)
	{
		GameObject c = Host.Make(name, null, tag);
		c.transform.position = at;
		Host.Add<Collider>(c);
		Host.Add<Animation>(c);
		Host.Add<MovementAI>(c, m => m.PointsOnDeath = points);
		return c;
	}

	protected static health_enemy Enemy(GameObject creature, GameObject rex)
	{
		return Host.Add<health_enemy>(creature, h => { h.red = Host.Make("red"); h.sideCam = Host.Make("side"); h.player = rex; });
	}
}
