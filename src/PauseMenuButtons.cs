/*
 * Drives the pause panel's buttons. Start caches the HudCamera's AudioScript and subscribes to the
 * DialogButton events of whichever buttons are assigned. Touch-down plays the click sound.
 * Touch-up on the main-menu button clears the pause flag and loads MainMenu3D. Touch-up on the
 * resume button hides the panel, restores the time scale, re-enables the controls and sets the
 * run-timer flag.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour 
{
		//main menu button
		public GameObject MainMenuButton;
	
		//resume button
		public GameObject NotNowButton;

		public GameObject PauseObj;

		public GameObject Controls;

		private AudioScript mAudioScript;

		/// <summary>
		/// initialize audio script and button listeners
		/// </summary>
		private void Start()
		{
				//get audio script
				mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		 
				if(MainMenuButton!=null)
				{
						//mainmenu button initialize
						MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
						MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
				}
		 
				if(NotNowButton!=null)
				{
						//resume button initialize
						NotNowButton.GetComponent<DialogButton>().TouchDown_Click_Event += NotNowClickListener;
						NotNowButton.GetComponent<DialogButton>().TouchUp_Click_Event += NotNowUpClickListener;
				}
		}

		//start regin for button listeners for resume and mainmenu
		#region Button Clisks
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

		private void NotNowClickListener(GameObject sender)
		{
				//play click sound
				mAudioScript.playButtonClickSound();
		}

		private void NotNowUpClickListener(GameObject sender)
		{
				//removing pause object
				StaticVariables.game_Pause = false;

				PauseObj.SetActive(false);
				// A time scale of 1 makes Time.deltaTime, physics and animation advance at normal
				// speed again.
				Time.timeScale = 1f; 

				Controls.SetActive(true);

				// Sets the static run-timer flag back on, so code that reads it carries on once
				// play resumes.
				StaticVariables.RunTimer = true;
		}
		#endregion
}
