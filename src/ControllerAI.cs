/*
 * Lets this object kill one nearby prey and score it. A trigger entry by a live object tagged
 * Dinosaur or VictimHorse stores it as the target and sets attackclick to 1, and the exit of that
 * same object clears it. AttackbuttonPressed fires the Attack animator trigger. While the animator
 * sits in the attack2 state with a target held, FixedUpdate calls Attack, which marks the target
 * dead and reports its points to the ClickListeners on TRexPrefab.
 */
using System.Collections;
using UnityEngine;

public class ControllerAI : MonoBehaviour
{
	public Animator anim { get; private set; }
	private Animator ClickListenerAnimator;//TRex Animator

	public int attackclick;
	private bool AttackTime;

	public float health = 1f;

	private GameObject TriggeredGameObject;
	private GameObject TriggeredGameObject2;

	private MovementAI TrigGameObj_MovementAI;
	private health_enemy healthenemy;

	int AttackState;

	public GameObject buton;
	ClickListeners Trex_clickListener;

	void Awake()
	{
		// Full path hash, compared against the nameHash of layer 0 on each physics step.
		AttackState = Animator.StringToHash("Base Layer.attack2 0");
		ClickListenerAnimator = GetComponent<Animator>();

		Trex_clickListener = GameObject.Find("TRexPrefab").GetComponent<ClickListeners>();
	}

	void Start()
	{
		anim = GetComponent<Animator>();
	}


	float time;
	void FixedUpdate()
	{
		if (ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == AttackState)
		{
			if (TriggeredGameObject != null)
			{
				Attack();
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Dinosaur" || other.gameObject.tag == "VictimHorse")
		{
			if (!other.GetComponent<MovementAI>().dead)
			{
				TriggeredGameObject = other.gameObject;
				TriggeredGameObject2 = other.gameObject;
				TrigGameObj_MovementAI = TriggeredGameObject.GetComponent<MovementAI>();
				healthenemy = TriggeredGameObject2.GetComponent<health_enemy>();
				attackclick = 1;
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Compared against the second reference because Attack clears the first, so leaving after
		// a kill still resets the state.
		if (other.gameObject != TriggeredGameObject2) return;
		TriggeredGameObject = null;
		TrigGameObj_MovementAI = null;
		healthenemy = null;

		attackclick = 0;
	}

	void Attack()
	{
		int addPoints = TrigGameObj_MovementAI.PointsOnDeath;
		string dinosaurType = TriggeredGameObject.name;

		if (dinosaurType == "Horse_Prefab" || dinosaurType == "Horse2_Prefab") dinosaurType = "Horse";

		TrigGameObj_MovementAI.dead = true;

		// Clearing the target here means FixedUpdate scores it only once, even while the attack
		// state lasts several steps.
		TriggeredGameObject = null;
		TrigGameObj_MovementAI = null;

		Trex_clickListener.AddUpScore(addPoints, dinosaurType, true);
	}

	public void AttackbuttonPressed()
	{
		if (attackclick == 1)
		{
			anim.SetTrigger("Attack");
			healthenemy.Attackbtn();

			buton.SetActive(false);
			StartCoroutine(reopen());
		}
		else
		{
			attackclick = 0;
			anim.SetTrigger("Attack");
		}
	}
	IEnumerator reopen()
	{
		yield return new WaitForSeconds(1.5f);
		buton.SetActive(true);
	}
}
