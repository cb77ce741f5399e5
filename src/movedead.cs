/*
 * Drags a dead carnotaurus toward red at 50 units per second, or a dead velociraptor toward small
 * at 35, turning to face the target every frame.
 */
using UnityEngine;

public class movedead : MonoBehaviour {

	public Transform red;
	public Transform small;
	public static int movespeed = 15 ;
	Vector3 userDirection = Vector3.forward;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.name == "deadcarnotaurus"){
			transform.LookAt(red);
			transform.Translate (userDirection * 50 * Time.deltaTime);	

		}
		if (gameObject.name == "deadvelociraptor") {
			transform.LookAt(small);
			transform.Translate (userDirection *35* Time.deltaTime);	
		}

	}
}
