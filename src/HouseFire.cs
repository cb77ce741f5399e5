/*
 * Sets a house on fire once when the T-Rex hits it. Every collision calls playMusic(18), but only
 * the first contact from the object named TRexPrefab adds 20 score and spawns the fire prefab.
 * Update then pins that fire to the house's position every frame.
 */
using UnityEngine;

public class HouseFire : MonoBehaviour {

	public Transform HouseFirePrefab;
	private bool ScoreAdded = false;
	private AudioScript maudioScript;
	private ClickListeners trex_ClickListener;

	private Transform houseFire_transform;

	void Awake()
	{
		//initialize audio script
		maudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		trex_ClickListener = GameObject.Find ("TRexPrefab").GetComponent<ClickListeners>();
	}
	
	void Update()
	{
		if(houseFire_transform != null)
		{
			houseFire_transform.position = transform.position;
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		//playing music
		maudioScript.playMusic(18);
		if (ScoreAdded == false) {
			if (other.gameObject.name == "TRexPrefab") 
			{		
				trex_ClickListener.AddUpScore(20, "House", true);
				ScoreAdded = true;
				// LookRotation(Vector3.up) points the fire's forward axis straight up.
				houseFire_transform = Instantiate (HouseFirePrefab, transform.position, Quaternion.LookRotation (Vector3.up));
				print("House Fire transform Initialized: " + houseFire_transform);
			}
		}
	}
}
