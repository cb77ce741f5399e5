/*
 * Runs the main menu scene. Awake keeps the screen on and caches every transform under Buttons,
 * and Start subscribes the buttons, starts the theme, shows the sound state, plays the dino's idle
 * state and may raise the rate-us panel. Update plays one sound per entry into each tagged
 * animator state. After runIdleAnim, it also counts down before cycling the player's next idle
 * clip. Touch-down handlers play the click sound, and touch-up handlers open store pages or load
 * level selection.
 */
using UnityEngine;

public class MainMenuClickListeners : MonoBehaviour 
{
		public GameObject RateUsObj;
		public GameObject MoreApps;
		public GameObject Sound;
		public GameObject Play;
		public GameObject RateUs;
		public Transform player;
		/// <summary>
		/// Five legacy Animation clip names, indexed by animIndex in runOtherAnimation.
		/// </summary>
		private string[] AnimationClipsIdle;
		private int animIndex = 0;
		/// <summary>
		/// Seconds left before the next idle clip; it counts down only while checkedforDelay is set
		/// and goes back to 3 when it fires.
		/// </summary>
		private float delayTime = 3;
		private bool checkedforDelay = false;
		private AudioScript mAudioScript;
		private bool chartboost_called = false;
		public GameObject Buttons;
		private int AnimationHashID; 
		/// <summary>
		/// These three flags make each tagged state's sound play once per entry; each one clears
		/// when its tag stops matching.
		/// </summary>
		private bool RoarSoundPlayed = false;
		private bool RoarHighSoundPlayed = false;
		private bool idleBotherSoundPlayed = false;
		/// <summary>
		/// Filled in Awake, which runs before Start, so the rate-us branch can iterate it; it holds
		/// Buttons itself and its inactive children too.
		/// </summary>
		private Transform[] MainMenuButtons_transforms;
	/// <summary>
	/// Static, so it survives reloads of the menu scene; the first Start in a run raises it from 0
	/// to 1, and it then stays at 1.
	/// </summary>
	static int presage_count = 0;
		/// <summary>
		/// initialize button listeners and audio script
		/// </summary>
		private void Start()
		{
				if(PlayerPrefs.GetInt("Ads")==1)
				{
						print("MainMenu AD");
				}
				RoarSoundPlayed = false;
				RoarHighSoundPlayed = false;
				AnimationClipsIdle = new string[]{"horse_rear_up_mm", "horse_sniff_mm", "horse_eating_mm", "horse_kick_ground_mm", "horse_looking_around_mm"};
				//moreapps button
				MoreApps.GetComponent<DialogButton>().TouchDown_Click_Event += MoreAppsClickListener;
				MoreApps.GetComponent<DialogButton>().TouchUp_Click_Event += MoreAppsUpClickListener;

				//sound on of button
				Sound.GetComponent<DialogButton>().TouchDown_Click_Event += SoundClickListener;

				//play button
				Play.GetComponent<DialogButton>().TouchDown_Click_Event += PlayClickListener;			
				Play.GetComponent<DialogButton>().TouchUp_Click_Event += PlayUpClickListener;
			
			    //rate us button
				RateUs.GetComponent<DialogButton>().TouchDown_Click_Event += RateUsClickListener;
				RateUs.GetComponent<DialogButton>().TouchUp_Click_Event += RateUsUpClickListener;
                
				//initialize audio script
				mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
				print("maudio " + mAudioScript);
				//play normal mainmenu theme playing
				mAudioScript.playMusic(-1);
         
				//if sound is on then change sounds button image
				if(StaticVariables.soundsEnabled)
				{
						Sound.GetComponent<SpriteRenderer>().sprite= Resources.Load("2D/sound", typeof(Sprite)) as Sprite;  
				}
				//if off
				else
				{
						Sound.GetComponent<SpriteRenderer>().sprite= Resources.Load("2D/sounddisable", typeof(Sprite)) as Sprite; 
				}
		
				AnimationHashID = Animator.StringToHash("idleAct");
				GetComponent<Animator>().Play(AnimationHashID); // idle the dino to make it see alive
		 
				// The count is tested before the increment below, so the panel appears when it
				// reads 2, 4, 6 and so on, never at 0, and only while the Rated preference is 0.
				if(StaticVariables.Rateus_count%2==0 && PlayerPrefs.GetInt("Rated",0)==0 && StaticVariables.Rateus_count!=0)
				{
						print("displayed rateus count");
						RateUsObj.SetActive(true);
						foreach(Transform button in MainMenuButtons_transforms)
						{
								if(button.GetComponent<DialogButton>())
								{
										button.GetComponent<DialogButton>().enabled=false;
								}
								if(button.GetComponent<SpriteRenderer>())
								{
										// Each button keeps its material's RGB at alpha 0.5, and
										// its DialogButton is disabled so only the panel takes
										// input.
										Color c=button.GetComponent<SpriteRenderer>().material.color;
										c.a=0.5f;
										button.GetComponent<SpriteRenderer>().color=c;
								}
						}
				}
				StaticVariables.Rateus_count+=1;
				if(presage_count==0)
				{
						presage_count++;
				}
		}

		private void Update()
		{
				Animator animControl = transform.GetComponent<Animator>();


				// checking for dino to be free from any other action so that we can idle it
				if(checkedforDelay)
				{
						// Counts down in seconds; for example, at 60 frames per second about 180
						// frames pass before the next clip.
						delayTime-=1*Time.deltaTime;
						if(delayTime<=0)
						{
								delayTime=3f;
								runOtherAnimation();
								checkedforDelay=false;
						}
				}


		
				//check for sound play state
				//for dino roar
				if(animControl.GetCurrentAnimatorStateInfo(0).IsTag("roarThreat"))
				{
						// Playing only on the transition into the tag keeps the sound from
						// restarting on every frame the state lasts.
						if(RoarSoundPlayed==false)
						{
								mAudioScript.playMusic(14);
								RoarSoundPlayed=true;
						}
				}
				else
				{
						RoarSoundPlayed=false;
				}

				//for dino high roar
				if(animControl.GetCurrentAnimatorStateInfo(0).IsTag("roarHigh"))
				{
						if(RoarHighSoundPlayed==false)
						{
								mAudioScript.playMusic(15);
								RoarHighSoundPlayed=true;
						}
				}
				else
				{
						RoarHighSoundPlayed=false;
				}

				//for dino bother sound
				if(animControl.GetCurrentAnimatorStateInfo(0).IsTag("idleBother"))
				{
						if(idleBotherSoundPlayed==false)
						{
								mAudioScript.playMusic(20);
								idleBotherSoundPlayed=true;
						}
				}
				else
				{
						idleBotherSoundPlayed=false;
				}
		}

		//more apps button methods
		public void MoreAppsClickListener(GameObject sender)
		{
				//play click sound
				mAudioScript.playButtonClickSound();
		}
		public void MoreAppsUpClickListener(GameObject sender)
		{
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				//play click sound
				mAudioScript.playButtonClickSound();
		}

		//rate us button methods
		public void RateUsClickListener(GameObject sender)
		{
				//play click sound
				mAudioScript.playButtonClickSound();
		}
		public void RateUsUpClickListener(GameObject sender)
		{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trex.dinosaur.survival");
		}

		//sounds button method
		public void SoundClickListener(GameObject sender)
		{
				//set sound enabled or disables (flip)
				StaticVariables.soundsEnabled = !StaticVariables.soundsEnabled;
		 
				//if sound is enabled change to enabled image
				if(StaticVariables.soundsEnabled)
				{
						Sound.GetComponent<SpriteRenderer>().sprite= Resources.Load("2D/sound", typeof(Sprite)) as Sprite;
						//play normal mainmenu theme music
						mAudioScript.playMusic(-1);
				}
				//otherwise play disable image
				else
				{
						//change to disable image
						Sound.GetComponent<SpriteRenderer>().sprite= Resources.Load("2D/sound hvr", typeof(Sprite)) as Sprite; 
						//stop music playing
						mAudioScript.playMusic(-2);
				}
		}

		public void SoundUpClickListener(GameObject sender)
		{
				Sound.GetComponent<SpriteRenderer>().sprite= Resources.Load("2D/sound hvr", typeof(Sprite)) as Sprite; 
				//stop music playing
				mAudioScript.playMusic(-2);
		}



		//Play button methods
		public void PlayClickListener(GameObject sender)
		{
				//play click sound
				mAudioScript.playButtonClickSound();
		}
		/// <summary>
		/// reset runs before the load, so level selection starts from the reset values; the scene
		/// name must match the build settings entry exactly.
		/// </summary>
		public void PlayUpClickListener(GameObject sender)
		{
				//reset static variables
				StaticVariables.reset();

				//load levelSelection scene
				Application.LoadLevel("levelSelecetion");
		}
		/// <summary>
		/// Public entry that blends the player's idle clip and arms the countdown in Update, which
		/// calls runOtherAnimation once delayTime runs out.
		/// </summary>
		public void runIdleAnim()
		{
				player.GetComponent<Animation>().Blend("horse_Idle_mm");
				checkedforDelay=true;
		}
 
		/// <summary>
		/// Plays the sound and the clip with the same index, then advances the index; for example,
		/// index 3 plays clip 3 and moves to 4, and 4 wraps to 0, matching the five clip names.
		/// </summary>
		void runOtherAnimation()
		{
				//putting some damn sound
				mAudioScript.playMusic(animIndex);
						
				player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);
				animIndex++;
				if(animIndex>4)
				{
						animIndex = 0;
				}
		}

		void Awake()
		{
		// Stops the device from dimming or locking while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		MainMenuButtons_transforms = Buttons.GetComponentsInChildren<Transform>(true);
		}
		
		void OnApplicationQuit()
		{
		  Application.Quit();
			Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");

		}
}
