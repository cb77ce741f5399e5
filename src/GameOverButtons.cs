/*
 * Wires the game-over panel's main-menu and restart buttons. Start requests an interstitial ad,
 * caches the HudCamera's AudioScript and subscribes to each assigned button's DialogButton touch
 * events. A touch-down only plays the click sound, and the touch-up performs the action. The
 * main-menu button clears the pause flag and loads MainMenu3D. The restart button resets the death
 * flag, health, score and timer, then reloads the current scene.
 */
using UnityEngine;

public class GameOverButtons : MonoBehaviour 
{
		//main menu button
		public GameObject MainMenuButton;

		//restart button
		public GameObject ResumeButton;
 
		public GameObject GameoverObj;

		public GameObject Controls;

		private AudioScript mAudioScript;

		private void Start()
		{
				ConsoliAds.Instance.ShowInterstitial(3);
				//get audio script
				mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		 
				if(MainMenuButton!=null)
				{
						//mainmenu button initialize
						MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
						MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
				}
		 
				if(ResumeButton!=null)
				{
						//resume button initialize
						ResumeButton.GetComponent<DialogButton>().TouchDown_Click_Event += RestartClickListener;
						ResumeButton.GetComponent<DialogButton>().TouchUp_Click_Event += RestartUpClickListener;
				}
		}

		private void MainMenuClickListener(GameObject sender)
		{
				//play click sound
				mAudioScript.playButtonClickSound();
		}

		private void MainMenuUpClickListener(GameObject sender)
		{
				//load mainmenu scene
				StaticVariables.game_Pause = false;
				Application.LoadLevel("MainMenu3D");
		}

		private void RestartClickListener(GameObject sender)
		{
				//play click sound
				mAudioScript.playButtonClickSound();
		}

		private void RestartUpClickListener(GameObject sender)
		{
				//reload current scene
				StaticVariables.game_Pause = false;

				StaticVariables.isDinoDead = false;

				GameoverObj.SetActive(false);

				Controls.SetActive(true);

				// These values are static, so they outlive the scene reload; without this reset
				// the new run would start with the old health, score and timer.
				StaticVariables.mHealth = 100f;
				StaticVariables.mScore = 0;
				StaticVariables.time = 240f;

				Application.LoadLevel(Application.loadedLevel);
		}

}
