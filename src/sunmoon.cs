using UnityEngine;

public class sunmoon : MonoBehaviour {

	public Transform player;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround (player.position, Vector3.up, 15* Time.deltaTime);	

		transform.LookAt (player);
	}
}
