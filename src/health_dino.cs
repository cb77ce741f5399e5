/*
 * Tracks the player's health from 0 to 4 and drives the power bar's x scale from it.
 * OnTriggerEnter sets bite for a nearby tagged dinosaur, lookatdino calls check_true and
 * check_false to set touched, and Update drains or restores health from those flags each frame,
 * showing failedcanvs once health is at or below 0.1.
 */
using UnityEngine;
using System.Collections;

public class health_dino : MonoBehaviour {
	public GameObject power;
	public float health = 4f;
	public string name = string.Empty;

	public float distance ;

	public GameObject failedcanvs;
	public GameObject attackStart;

	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject four;

	public bool bite = false;
	public bool touched= false;
	private GameObject check;
	
	void Start () {
		failedcanvs.SetActive (false);
		attackStart.SetActive (false);


		one = GameObject.Find ("carnotaurus");
		two = GameObject.Find ("velociraptor");
		three = GameObject.Find ("stegosaurus");
		four = GameObject.Find ("parasaurolophus");
	}
	
	// Update is called once per frame
	void Update () {

				power.transform.localScale = new Vector3 (health, 2, 2);

		// check is only assigned in OnTriggerEnter, where bite is set true, so the short-circuit
		// keeps a null check from being read. A bite costs 0.01 per frame: from 4, a bite alone
		// takes 390 frames to reach 0.1.
		if (bite && check.activeSelf) {
			health = health- .01f;
			attackStart.SetActive(true);
		}
		else if(bite == false && (three.activeSelf == false || one.activeSelf == false || two.activeSelf == false || four.activeSelf == false))
		{
			health = health +.005f;	
			attackStart.SetActive(false);
			if (health > 4) {
				health =4;		
			}
		}
		else if(bite == false){
			health = health +.005f ;
			attackStart.SetActive(false);
			if (health > 4) {
				health =4;		
			}
		}
		else if (bite && check.activeSelf == false)
		{
			health = health +.005f ;
			attackStart.SetActive(false);
			if (health > 4) {
				health =4;		
			}
	
		}
		if (health <= .1f){
			power.transform.localScale = new Vector3 (0, 2, 2);
			failedcanvs.SetActive(true);
		}


				// A touch drains a further 0.01 on top of any bite, so both together cost 0.02 per
				// frame. With neither flag set, this branch and the one above each add 0.005,
				// restoring 0.01 per frame up to the cap of 4.
				if (touched) {
			health = health - .01f;		
					attackStart.SetActive(true);
					Debug.Log ("in touched");
			if(one.activeSelf == false  ||two.activeSelf == false  )
			{
				touched = false;
			}

		}
		else if(bite == false )
		{
			attackStart.SetActive(false);
			health = health +.005f;	
			if (health > 4) {
				health =4;		
			}
		}
	}

	public void check_true(string obj)
	{
		touched = true;
		name = obj;
		Debug.Log ("name is " +name);
	}

	public void check_false()
	{
		touched = false;
		attackStart.SetActive (false);
	}

	void OnTriggerEnter(Collider other)

	{
		if (other.gameObject.tag == "Dinosaur") {
			check = other.gameObject;


			distance = Vector3.Distance (other.transform.position, gameObject.transform.position);

			// Distance is measured only once, on entry. Parasaurolophus never bites, and the
			// others bite only within 60 units.
			if(other.gameObject.name  == "parasaurolophus" )
			{
				bite = false;

			}
			else if (distance <= 60 && other.gameObject.activeSelf == true ) {
				bite = true;
			} else {
				bite = false;
				attackStart.SetActive(false);
			}

		}



	}

	void OnTriggerEnd(Collider other)
		
	{
		if (other.gameObject.tag == "Dinosaur") {
			Debug.Log("exit");
			bite = false;
			touched = false;
			attackStart.SetActive(false);
		}		
		
	}
	public void healthfunction()
	{
		failedcanvs.SetActive (true);
	}


	void OnTriggerExit(Collider other)
	
	{

		if (other.gameObject.tag == "Dinosaur") {
			Debug.Log("exit");
			touched = false;
			bite = false;
			attackStart.SetActive(false);
		}		
		
	}


	IEnumerator waitfunction() 
	{
		yield return new WaitForSeconds(1.5f);
	}



}
