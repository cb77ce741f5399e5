/*
 * Hooks the home button's DialogButton events: touch-down plays the click sound through the
 * AudioScript on the object named Main Camera, and touch-up loads the MainMenu3D scene and
 * requests an interstitial ad.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour 
{
		//home button
		public GameObject HomeButtonObject;

		//audio script
		private AudioScript mAudioScript;

		private void Start()
		{
				//initialize audio script
				mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
                
				//if home button not null
				if(HomeButtonObject!=null)
				{
						//initialize   home button components
						HomeButtonObject.GetComponent<DialogButton>().TouchDown_Click_Event += HomeClickListener;
						HomeButtonObject.GetComponent<DialogButton>().TouchUp_Click_Event += HomeUpClickListener;
				}
		}

		private void HomeClickListener(GameObject sender)
		{
				//home button down listener
				//play click sound
				mAudioScript.playButtonClickSound();
		}

		/// <summary>
		/// loading mainmenu scene
		/// </summary>
		/// <param name="sender">Sender.</param>
		private void HomeUpClickListener(GameObject sender)
		{
				Application.LoadLevel("MainMenu3D");
				// This still runs because LoadLevel returns control to this method.
				ConsoliAds.Instance.ShowInterstitial(0);
		}
}
