using UnityEngine;

public class LevelUnlocker : MonoBehaviour
{

	public GameObject l1;
	public GameObject l2;
	public GameObject l3;
	public GameObject l4;
	public GameObject l5;
	public GameObject l6;
	public GameObject l7;
	public GameObject l8;
	public GameObject image1;
	public GameObject image2;
	public GameObject image3;
	public GameObject image4;
	public GameObject image5;
	public GameObject image6;
	public GameObject image7;
	public GameObject image8;
	public GameObject level2Unlock;
	public GameObject level3Unlock;
	public GameObject level4Unlock;
	public GameObject level5Unlock;
	public GameObject level6Unlock;
	public GameObject level7Unlock;
	public GameObject level8Unlock ;

	AudioScript mAudioScript;

	public int unLockLevel = 1;

	void Start(){
		image1.SetActive (false);
		image2.SetActive (false);
		image3.SetActive (false);
		image4.SetActive (false);
		image5.SetActive (false);
		image6.SetActive (false);
		image7.SetActive (false);
		image8.SetActive (false);
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();

		PlayerPrefs.SetInt ("ChartBoastPart",1);

		if (PlayerPrefs.GetInt ("leveldata") == 1 || PlayerPrefs.GetString ("Level_2_Unlocked") == "true") {
			level2Unlock.SetActive (false);
		} else
			level2Unlock.SetActive (true);

		if (PlayerPrefs.GetInt ("leveldata") == 2 || PlayerPrefs.GetString ("Level_3_Unlocked") == "true") {
			level3Unlock.SetActive (false);
		} else
			level3Unlock.SetActive (true);
		if (PlayerPrefs.GetInt ("leveldata") == 3 || PlayerPrefs.GetString ("Level_4_Unlocked") == "true") {
			level4Unlock.SetActive (false);
		} else
			level4Unlock.SetActive (true);
		if (PlayerPrefs.GetInt ("leveldata") == 4 || PlayerPrefs.GetString ("Level_5_Unlocked") == "true") {
			level5Unlock.SetActive (false);
		} else
			level5Unlock.SetActive (true);
		if (PlayerPrefs.GetInt ("leveldata") == 5 || PlayerPrefs.GetString ("Level_6_Unlocked") == "true") {
			level6Unlock.SetActive (false);
		} else
			level6Unlock.SetActive (true);
	
		if (PlayerPrefs.GetInt ("leveldata") == 6 || PlayerPrefs.GetString ("Level_7_Unlocked") == "true") {
			level7Unlock.SetActive (false);
		} else
			level7Unlock.SetActive (true);
	
		if (PlayerPrefs.GetInt ("leveldata") == 7 || PlayerPrefs.GetString ("Level_8_Unlocked") == "true") {
			level8Unlock.SetActive (false);
		} else
			level8Unlock.SetActive (true);
	}

	public void Level1 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 0);
		mAudioScript.playMusic (100);
		image1.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	public void Level2 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 1);
		mAudioScript.playMusic (100);
		image2.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	public void Level3 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 2);
		mAudioScript.playMusic (100);
		image3.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	public void Level4 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 3);
		mAudioScript.playMusic (100);
		image4.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	public void Level5 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 4);
		mAudioScript.playMusic (100);
		image5.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	public void Level6 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 5);
		mAudioScript.playMusic (100);
		image6.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	public void Level7 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 6);
		mAudioScript.playMusic (100);
		image7.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	public void Level8 ()
	{
		#if UNITY_WEBPLAYER || UNITY_EDITOR || UNITY_STANDALONE || UNITY_ANDROID
		ConsoliAds.Instance.ShowInterstitial(1);
		#endif
		PlayerPrefs.SetInt ("leveldata", 7);
		mAudioScript.playMusic (100);
		image8.SetActive (true);
		Application.LoadLevel ("Scene1");
	}

	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu3D");
		}

		if (unLockLevel == 2) {
			level2Unlock.SetActive (false);
		}

		if (unLockLevel == 3) {
			level3Unlock.SetActive (false);
		}
		if (unLockLevel == 4) {
			level4Unlock.SetActive (false);
		}
		if (unLockLevel == 5) {
			level5Unlock.SetActive (false);
		}
		if (unLockLevel == 6) {
			level6Unlock.SetActive (false);
		}
		if (unLockLevel == 7) {
			level7Unlock.SetActive (false);
		}
		if (unLockLevel == 8) {
			level8Unlock.SetActive (false);
		}
	}
}
