using UnityEngine;
using System.Collections;

public class levelHandler : MonoBehaviour {
	public GameObject levelCleared;

	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject four;

	public GameObject hero;
	public GameObject  Dushman_velociraptor ;
	public GameObject  Dushman_velociraptor1;
	public GameObject  Dushman_velociraptor2;
	public GameObject  Dushman_velociraptor3;

	public GameObject  level4horse;
	public GameObject  level4dino;
	public GameObject  horse;
	public GameObject  horse1;
	public GameObject  horse2;

	public GameObject  level7box;
	public GameObject  level7dinos;

	public GameObject endlevel;
	public int levelnumber;
	public int countfordino;

	public Transform endpoint;

	public GameObject failed;
	public GameObject attackbutton;

	public GameObject[] allthings;
	private bool completeShown;

	void Start () {
		Time.timeScale = 1;
		countfordino = 0;
		
		levelCleared.SetActive (false);

		int howMuch = PlayerPrefs.GetInt("howMuch");
		int leveldata = PlayerPrefs.GetInt("leveldata");
		Debug.Log ("level " +leveldata);
		PlayerPrefs.SetInt ("howMuch", howMuch);		
		PlayerPrefs.SetInt ("leveldata", leveldata);


		one = GameObject.Find ("carnotaurus");
		two = GameObject.Find ("velociraptor");
		three = GameObject.Find ("stegosaurus");
		four = GameObject.Find ("parasaurolophus");

		if (PlayerPrefs.GetInt ("leveldata") == 4){
			Debug.Log ("indino");
			level4horse.SetActive(true);
			level4dino.SetActive(true);

			Dushman_velociraptor.GetComponent<MovementAI>().enabled=false;
			Dushman_velociraptor1.GetComponent<MovementAI>().enabled=false;
		}
		else if (PlayerPrefs.GetInt ("leveldata") == 5)
		{
			Debug.Log ("in 5");
			level4horse.SetActive(true);
			level4dino.SetActive(true);

			Dushman_velociraptor.GetComponent<MovementAI>().enabled=false;
			Dushman_velociraptor1.GetComponent<MovementAI>().enabled=false;
		}
		else {
			level4horse.SetActive(false);
			level4dino.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("leveldata") == 6){
			Debug.Log ("in 7");
			level7box.SetActive(true);
			level7dinos.SetActive(true);
					}
		else 
		{
			level7box.SetActive(false);
			level7dinos.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("leveldata") == 7) {
			hero.GetComponent<GravityScript>().enabled = false;
			for(int i=0;i<allthings.GetLength(0);i++)
			{
				allthings[i].SetActive(false);
			}
		}
		else{
			endlevel.SetActive(false);
		}
		//---------------position
		if (PlayerPrefs.GetInt ("leveldata") == 0 || PlayerPrefs.GetInt ("leveldata") == 7) {
			hero.transform.position = new Vector3(-1207, -97, 504);
			hero.transform.rotation = Quaternion.Euler(0, 90, 0);
		}
		if (PlayerPrefs.GetInt ("leveldata") == 1 || PlayerPrefs.GetInt ("leveldata") == 4) {
			hero.transform.position = new Vector3(63.30672f,-97f,249.8495f);
			hero.transform.rotation = Quaternion.Euler(0, -90, 0);
		}
		if (PlayerPrefs.GetInt ("leveldata") == 2 || PlayerPrefs.GetInt ("leveldata") == 6) {
			hero.transform.position = new Vector3(-921.1832f,-97f,1148.202f);
			hero.transform.rotation = Quaternion.Euler(0, -180, 0);
		}
		if (PlayerPrefs.GetInt ("leveldata") == 3 || PlayerPrefs.GetInt ("leveldata") == 5) {
			hero.transform.position = new Vector3(-881.3194f,-97f,1031.185f);
			hero.transform.rotation = Quaternion.Euler(0, 0, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("leveldata") == 0 && one.activeSelf == false&& failed.activeSelf == false) {
			StartCoroutine(ShowComplete());
			PlayerPrefs.SetString("Level_2_Unlocked", "true");
		} 
		if (PlayerPrefs.GetInt ("leveldata") == 1 && two.activeSelf == false&& failed.activeSelf == false) {
			StartCoroutine(ShowComplete());


			PlayerPrefs.SetString("Level_3_Unlocked", "true");
		} 
		if (PlayerPrefs.GetInt ("leveldata") == 2 && one.activeSelf == false&& failed.activeSelf == false) {
			StartCoroutine(ShowComplete());
			
			
			PlayerPrefs.SetString("Level_4_Unlocked", "true");
		} 
		if (PlayerPrefs.GetInt ("leveldata") == 3 && one.activeSelf == false && two.activeSelf == false && four.activeSelf == false&& failed.activeSelf == false) {
			StartCoroutine(ShowComplete());
			
			PlayerPrefs.SetString("Level_5_Unlocked", "true");
		} 
		if (PlayerPrefs.GetInt ("leveldata") == 4 && Dushman_velociraptor.activeSelf == false && Dushman_velociraptor1.activeSelf == false && failed.activeSelf == false) {
			StartCoroutine(ShowComplete());
					
			PlayerPrefs.SetString("Level_6_Unlocked", "true");
			
		}

		if (PlayerPrefs.GetInt ("leveldata") == 5 && Dushman_velociraptor.activeSelf == false && Dushman_velociraptor1.activeSelf == false) {
			Debug.Log ("in 55");
			horse.GetComponent<goinghome>().enabled=true;
			horse1.GetComponent<goinghome>().enabled=true;
			horse2.GetComponent<goinghome>().enabled=true;
			
		}
		
		if (PlayerPrefs.GetInt ("leveldata") == 6) {
			
			
			
		}
	}
	public void homeclick ()
	{

		ConsoliAds.Instance.ShowInterstitial(0);
		Application.LoadLevel ("MainMenu3D");
	}
	
	public void nextLevel ()
	{
		int leveldata;
		int howMuch = PlayerPrefs.GetInt("howMuch");
		leveldata = PlayerPrefs.GetInt ("leveldata");
		PlayerPrefs.SetInt ("leveldata", leveldata+1);
		PlayerPrefs.SetInt ("howMuch", howMuch+1);
		Application.LoadLevel (Application.loadedLevel);
		Debug.Log ("level statrts " +PlayerPrefs.GetInt ("leveldata"));
	}
	IEnumerator ShowComplete() {
		// Update starts this every frame while the level is won: show it once
		if (completeShown) yield break;
		completeShown = true;
		#if UNITY_ANDROID || UNITY_IPHONE
		ConsoliAds.Instance.ShowInterstitial(3);
		#endif
		yield return new WaitForSeconds(2.0f);
		attackbutton.SetActive (false);
		levelCleared.SetActive (true);
		Time.timeScale = 0;
		
		yield return new WaitForSeconds(0.5f);
		
		
	}
	
}
