using UnityEngine;
using Xunit;

public class CreatureTests : GameTest
{
	[Fact]
	public void AttackHitsTheDinosaurInRangeAndScoresItsDeath()
	{
		Host.Hud();
		GameObject rex = Rex(), button = Host.Make("attack");
		ControllerAI ai = Host.Add<ControllerAI>(rex, c => c.buton = button);
		GameObject dino = Creature("carnotaurus", "Dinosaur", new Vector3(100, 0, 0), 50);
		health_enemy health = Host.Add<health_enemy>(dino, h => { h.red = Host.Make("red"); h.sideCam = Host.Make("side"); h.player = rex; });
		Engine.Step();
		dino.transform.position = new Vector3(5, 0, 0);
		Engine.Step();
		ai.AttackbuttonPressed();
		Assert.Equal(0.7f, health.health, 3);
		Assert.False(button.activeSelf);
		Engine.Step(74);
		Assert.False(button.activeSelf);
		Engine.Step();
		Assert.True(button.activeSelf);
		rex.GetComponent<Animator>().Play("Base Layer.attack2 0");
		Engine.Step();
		Assert.True(dino.GetComponent<MovementAI>().dead);
		Assert.Equal(50, StaticVariables.mScore);
	}
}
