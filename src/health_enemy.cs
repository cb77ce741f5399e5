/*
 * Gives each enemy creature a health value from 0 to 1, shown as the red bar's x scale, and
 * switches its movement and animation by its distance to the player and its object name.
 * Attackbtn, called on the M key or from outside, subtracts damage. Once the bar is at or below
 * 0.1, the creature plays its death animation and deathScene deactivates it a second later.
 * health_dino and levelHandler read that inactive state.
 */
using UnityEngine;
using System.Collections;

public class health_enemy : MonoBehaviour {
	public GameObject red;

	public Animator anim { get; private set; }
	GameObject teeHealth;
	public GameObject gameover;
	GameObject failedcanvs;
	public GameObject sideCam;

	public Transform player1;
	public GameObject player;
	public int attackclick;

	public float game_time =75.5f; 
	public float health = 1f;
	public float tehealthBar = 1;
	public bool dead = true;
	int RoarThreatState;
	int AttackState;
	GameObject TriggeredGameObject2;
	MovementAI TrigGameObj_MovementAI;
	Animation anm;
	
	AudioScript mAudioScript;
	
	void Start () {

		dead = true;
		sideCam.SetActive (false);
		failedcanvs = GameObject.Find ("GameOver");
		red.SetActive (true);
		anim = GetComponent<Animator> ();
		teeHealth = GameObject.Find ("healthTee");
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance (player.transform.position, gameObject.transform.position);

		//---- normal state
		
		if (gameObject.name == "triceratops") {
			
		}
		
		else {
			
			// The triceratops skips all of this distance handling.
			if (distance > 70 ){
					
				}
				
				// Within 70 units MovementAI is switched off and a name-specific animation plays
				// in place.
				if (distance <=70 ){
				GetComponent<MovementAI>().enabled=false;
				if(gameObject.name == "stegosaurus")
				{
					gameObject.GetComponent<Animation>().Play("swing");
				}
				if(gameObject.name == "parasaurolophus")
				{
					
					// dead starts true and is cleared when parasaurolophus dies, which stops eat
					// from being replayed here.
					if(dead)
					{
						Debug.Log ("in dead");
						gameObject.GetComponent<Animation>().Play("eat");
					}
				}
				else if (gameObject.name == "Horse_Prefab")
				{
					gameObject.GetComponent<Animation>().Play("horse_rear_up");
				}
				else
				{
					
				}
			}
			else{
				// On leveldata 6, dushman_carnotaurus stays put even when it is far from the
				// player.
				if ( PlayerPrefs.GetInt("leveldata")==6 && gameObject.name  == "dushman_carnotaurus" )
				{
					GetComponent<MovementAI>().enabled=false;
				}
				else
				{
					GetComponent<MovementAI>().enabled=true;
				}
				if(gameObject.name == "stegosaurus")
				{
					gameObject.GetComponent<Animation>().Play("run");	
				}
				if(gameObject.name  == "parasaurolophus")
				{
					gameObject.GetComponent<Animation>().Play("run");	
				}
				else if (gameObject.name == "Horse_Prefab")
				{
					gameObject.GetComponent<Animation>().Play("horse_galloping");
					
				}
			}
		}
		if (Input.GetKeyDown(KeyCode.M)) {	
			attackclick = 5;
			Attackbtn ();
		}
		
		if(gameObject.activeSelf == true)
		{
			red.transform.localScale = new Vector3 (health, 2, 2);
		}
		
		//------death condition
		if (red.transform.localScale.x <= .1) {
			red.transform.localScale = new Vector3 (0, 2, 2);
			
			if(gameObject.tag == "VictimHorse")
			{
				gameObject.GetComponent<Animation>().Play("horse_death");
				StartCoroutine(deathScene());
			}
			else if(gameObject.tag == "Dinosaur")
			{
				sideCam.SetActive(true);
				if(gameObject.name == "stegosaurus")
				{
					gameObject.GetComponent<Animation>().Play("die");
					StartCoroutine(deathScene());
				}
				else if(gameObject.name == "parasaurolophus")
				{
					Debug.Log ("in small");
					dead = false;
					gameObject.GetComponent<Animation>().Play("die");
					StartCoroutine(deathScene());
				}
				else
				{
					// Other dinosaurs stop chasing, because lookatdino is disabled before the
					// shared die animation below.
					gameObject.GetComponent<lookatdino>().enabled =false;			
				}			
				
				gameObject.GetComponent<Animation>().Play("die");
				StartCoroutine(deathScene());
			}
		}
    }
	   
	public void reduce_horse_only()
	{
		if (PlayerPrefs.GetInt ("leveldata") == 4) {
			
			// Counts down only on leveldata 4. Each call subtracts the frame time, so from 75.5
			// the horse dies once 74.5 seconds' worth has been subtracted.
			game_time -= Time.deltaTime;
			
			Debug.Log("time "+game_time);
			if(game_time < 1){
				gameObject.GetComponent<Animation>().Play("horse_death");
				StartCoroutine(deathScene());
			}
			else
			{
				
			}
		}
		
	}
	
	void helthreduce()
	{
		// The bar is rescaled now with the current value, and again after the coroutine's
		// three-second wait with 0.1 less.
		StartCoroutine(deathSceneForDino());
		teeHealth.transform.localScale = new Vector3 (tehealthBar, 2, 2);
	}
	public void gotit()
	{
		attackclick = 1;
		Debug.Log ("in gotit " + attackclick);
	}
	
	public void Attackbtn ()
	{
		// With the default health of 1, 0.3 hits leave about 0.7, 0.4, 0.1 and then -0.2. The
		// triceratops takes only 0.05 per hit unless howMuch is 50.
		if (gameObject.name == "triceratops" && PlayerPrefs.GetInt("howMuch") !=50) {
			health = health - 0.05f;
		} 	
		else 
		{
			health = health - 0.3f;

		}
	}
	public void getInfo (){
	}
	
	IEnumerator behoshScene() 
	{
		yield return new WaitForSeconds(1.5f);
		
		// After 1.5 seconds the creature is left lying on its side: collider off, animation
		// stopped, and rolled 90 degrees about z.
		TriggeredGameObject2 = this.gameObject;
		TriggeredGameObject2.GetComponent <Collider>().enabled = false; 
		TriggeredGameObject2.GetComponent<Animation> ().Stop ();
		TriggeredGameObject2.transform.localRotation = Quaternion.Euler(0, 0, 90);
	}
	IEnumerator deathScene() 
	{
		yield return new WaitForSeconds(1.0f);
		TriggeredGameObject2 = this.gameObject;
		TriggeredGameObject2.SetActive(false);
		TriggeredGameObject2.GetComponent <Collider>().enabled = false; 
		TriggeredGameObject2.transform.localScale = new Vector3 (0, 0, 0);
		sideCam.SetActive (false);
		
		
		
	}
	IEnumerator deathSceneForHorse() 
	{
		yield return new WaitForSeconds(1.5f);
		failedcanvs.SetActive(true);
		
	}
	IEnumerator deathSceneForDino() 
	{
		
		
		yield return new WaitForSeconds(3f);
		
		tehealthBar = tehealthBar - .1f;
		teeHealth.transform.localScale = new Vector3 (tehealthBar, 2, 2);
		yield return new WaitForSeconds(1f);
		
	}
}
