using UnityEngine;

public class onlyfor7 : MonoBehaviour {

	public GameObject player;
	public Transform hero;

	// Use this for initialization
	void Start () {

		GetComponent<MovementAI>().enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance(player.transform.position, gameObject.transform.position);
		if (distance < 150) {
			transform.LookAt(hero);

			if(distance <= 50)
			{
				gameObject.GetComponent<Animation> ().Play ("bite");
			}
			else
			{
				
			}	
		}
	}
}
