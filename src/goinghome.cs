/*
 * Moves this object toward endpoint each frame, playing the horse_galloping animation and stepping
 * along its local forward at movespeed units per second. Entering a trigger tagged "home" shows
 * complete, stores "Level_7_Unlocked" = "true" in PlayerPrefs and freezes time.
 */
using UnityEngine; 

public class goinghome : MonoBehaviour {

	public static int movespeed= 30;
	public Transform endpoint;
	private Vector3 userDirection = Vector3.forward; 
	public GameObject complete;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Facing endpoint first makes the local-space Translate below head toward it.
		gameObject.transform.LookAt (endpoint);
	    gameObject.GetComponent <Animation>().Play("horse_galloping");
		transform.Translate (userDirection*movespeed*Time.deltaTime);  
	}
	
	void  OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "home") {
			complete.SetActive (true);
			PlayerPrefs.SetString("Level_7_Unlocked", "true");
			// With timeScale 0, deltaTime is 0, so the Translate in Update stops moving the
			// object.
			Time.timeScale = 0;
                }
	}
}
