/*
 * Makes an enemy dinosaur pursue the dino transform and report contact to TRexPrefab's
 * health_dino. Within 150 units it faces the target, walks forward above 50 and bites at 50 or
 * closer. From 150 on, it hands control back to MovementAI and runs. Trigger enter and exit with
 * TRexPrefab call check_true and check_false. Update also calls check_false on the player's
 * health_dino every frame while it is more than 60 units away.
 */
using UnityEngine;

public class lookatdino : MonoBehaviour {
	public Transform dino;
	public GameObject player;
	
	/// <summary>
	/// Static, so every instance shares it: 15 units per second along local forward.
	/// </summary>
	public static int movespeed = 15 ;
	Vector3 userDirection = Vector3.forward;
	
	GameObject TriggeredGameObject;
	health_dino TrigGameObj_HEALTHDINO;
	
	float distance;

	
	void Start () {

		if (gameObject.name == "Dushman_velociraptor" || gameObject.name == "Dushman_velociraptor 2" || gameObject.name == "Dushman_velociraptor 1" || gameObject.name == "Dushman_velociraptor 3") {
			GetComponent<MovementAI>().enabled = false;
		}
		TriggeredGameObject = GameObject.Find ("TRexPrefab");
		
		TrigGameObj_HEALTHDINO = TriggeredGameObject.GetComponent<health_dino> ();


	}
	
	// Update is called once per frame
	void Update () {
		
		distance = Vector3.Distance (player.transform.position, gameObject.transform.position);

		// Between 50 and 60 units the touch state is left unchanged, so touched clears only beyond
		// 60 or on trigger exit.
		if (distance > 60) {
			TriggeredGameObject = player;
			TrigGameObj_HEALTHDINO = TriggeredGameObject.GetComponent<health_dino>();
			TrigGameObj_HEALTHDINO.check_false();
		} 

		if (PlayerPrefs.GetInt ("leveldata") == 4) {
		}
		if (gameObject.activeSelf == false) {
			gameObject.transform.localScale = new Vector3(0,0,0);
		}
		
		if (distance < 150) {
			
			transform.LookAt(dino);
			
			if(distance >50)
			{
				gameObject.GetComponent<Animation>().Play("walk");
				gameObject.GetComponent<MovementAI>().enabled = false;
				
				transform.Translate (userDirection *movespeed* Time.deltaTime);
			}
			if(distance <= 50)
			{
				
				gameObject.GetComponent<Animation> ().Play ("bite");
			}
			else
			{
				
			}	

			
		} 
		else if (distance >150) {
			gameObject.GetComponent<MovementAI>().enabled = true;
			gameObject.GetComponent<Animation>().Play("run");
		}
		else if(distance == 150)
		{
			gameObject.GetComponent<MovementAI>().enabled = true;
			gameObject.GetComponent<Animation>().Play("run");
		}

		if (gameObject.name == "velociraptor" || gameObject.name == "Dushman_velociraptor" || gameObject.name == "Dushman_velociraptor 2" || gameObject.name == "Dushman_velociraptor 1" || gameObject.name == "Dushman_velociraptor 3") {
			// Velociraptor height is forced to a fixed y every frame, so moving forward while
			// facing up or down cannot lift or sink them.
			transform.position = new Vector3 (transform.position.x, -85.48093f, transform.position.z);
		}
	
	}
		
	void OnTriggerEnter(Collider other)

	{
		if (other.gameObject.name == "TRexPrefab") {
				TriggeredGameObject = other.gameObject;
				TrigGameObj_HEALTHDINO = TriggeredGameObject.GetComponent<health_dino>();
				TrigGameObj_HEALTHDINO.check_true(gameObject.name);



		}

	}
		
		void OnTriggerExit(Collider other)
		
		{
		if (other.gameObject.name == "TRexPrefab") {
			TrigGameObj_HEALTHDINO.check_false();
		}
			
			
			
			
		}
	
}
