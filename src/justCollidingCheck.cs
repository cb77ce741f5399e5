using UnityEngine;

public class justCollidingCheck : MonoBehaviour {

    public GameObject complete;
    public GameObject next;
	// Use this for initialization
	void Start () {

     

	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "TRexPrefab")
        {

            complete.SetActive(true);
            next.SetActive(false);
            Time.timeScale = 0;
        }
    }


	
	// Update is called once per frame
	void Update () {
	
	}
}

public class ValidateCollision : MonoBehaviour
{
    public bool IsCollided = false;

    void Start()
    {
        IsCollided = false;


    }
    

	// Update is called once per frame
	void Update () {
	
	}
}
