/*
 * Runs the main menu. It hooks touch handlers onto the menu buttons, starts the background music
 * through the AudioScript on HudCamera, sometimes shows a rating prompt, and plays roar or
 * breathing sounds when the Animator enters a state with a matching tag. The sound button flips
 * StaticVariables.soundsEnabled and swaps its sprite. The play button loads the level selection
 * scene when the touch is released. After runIdleAnim, a three-second timer plays the next clip
 * from a fixed list on the player's Animation component.
 */
using UnityEngine;

public class MainSelectionClickListeners : MonoBehaviour
{
    void Start()
    {
        RoarSoundPlayed = false;
        RoarHighSoundPlayed = false;
        AnimationClipsIdle = new string[] { "horse_rear_up_mm", "horse_sniff_mm", "horse_eating_mm", "horse_kick_ground_mm", "horse_looking_around_mm" };
        MoreApps.GetComponent<DialogButton>().TouchDown_Click_Event += MoreAppsClickListener;
        MoreApps.GetComponent<DialogButton>().TouchUp_Click_Event += MoreAppsUpClickListener;

        Sound.GetComponent<DialogButton>().TouchDown_Click_Event += SoundClickListener;


        Play.GetComponent<DialogButton>().TouchDown_Click_Event += PlayClickListener;
        Play.GetComponent<DialogButton>().TouchUp_Click_Event += PlayUpClickListener;

        RateUs.GetComponent<DialogButton>().TouchDown_Click_Event += RateUsClickListener;
        RateUs.GetComponent<DialogButton>().TouchUp_Click_Event += RateUsUpClickListener;

        // This lookup runs in Start, after the AudioScript's Awake has created its sources, so the
        // playMusic(-1) call below can use them.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        print("maudio " + mAudioScript);
        mAudioScript.playMusic(-1);
        if (StaticVariables.soundsEnabled)
        {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/sound", typeof(Sprite)) as Sprite;

        }
        else
        {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/sounddisable", typeof(Sprite)) as Sprite;

        }

        AnimationHashID = Animator.StringToHash("idleAct");
        GetComponent<Animator>().Play(AnimationHashID);


        // The prompt shows when the visit counter is even and nonzero and no rating has been
        // saved. Counts 2 and 4 show it, while 0, 1 and 3 do not. While it is shown, every
        // DialogButton under Buttons is disabled and its sprite is drawn at half alpha.
        if ((StaticVariables.Rateus_count % 2 == 0) && PlayerPrefs.GetInt("Rated", 0) == 0 && StaticVariables.Rateus_count != 0)
        {
            print("displayed rateus count");
            RateUsObj.SetActive(true);
            foreach (Transform item in MainMenuButtons_transforms)
            {
                if (item.GetComponent<DialogButton>())
                {
                    item.GetComponent<DialogButton>().enabled = false;
                }
                if (item.GetComponent<SpriteRenderer>())
                {
                    Color temp = item.GetComponent<SpriteRenderer>().material.color;
                    temp.a = 0.5f;

                    item.GetComponent<SpriteRenderer>().color = temp;
                }
            }

        }
        // The counter goes up after the check, so the next visit tests the next value.
        StaticVariables.Rateus_count += 1;
        // presage_count is static, so it survives scene reloads. Only the first menu visit raises
        // it from 0 to 1.
        if (presage_count == 0)
        {
            presage_count += 1;
        }
    }

    /// <summary>
    /// Acts once per instance: the first call logs and sets the flag, and later calls only log that
    /// it has already run.
    /// </summary>
    private void ShowChartboost()
    {
        if (!chartboost_called)
        {

            Debug.Log("## chartboost interstitial called ##");
			chartboost_called = true;
        }
        else
        {
            print("## chartboost called already ##");
        }
    }

    void Update()
    {
        // The countdown runs only after runIdleAnim sets the flag. When it reaches zero, the delay
        // goes back to 3 seconds, the next idle clip plays and the flag clears, so each
        // runIdleAnim call leads to one follow-up clip.
        if (checkedforDelay)
        {
            delayTime -= 1f * Time.deltaTime;
            if (delayTime <= 0)
            {
                delayTime = 3f;
                runOtherAnimation();
                checkedforDelay = false;
            }
        }
        //Play Rex Roar Sound based on animator state tag
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("roarThreat") && !RoarSoundPlayed)
        {
            mAudioScript.playMusic(14);
            RoarSoundPlayed = true;
        }
        else
        {
            if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("roarThreat"))
            {
                RoarSoundPlayed = false;
            }
        }
        //Play Rex Roar High Sound based on animator state tag
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("roarHigh") && !RoarHighSoundPlayed)
        {
            mAudioScript.playMusic(15);
            RoarHighSoundPlayed = true;
        }
        else
        {
            if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("roarHigh"))
            {
                RoarHighSoundPlayed = false;
            }
        }
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("idleBother") && !idleBotherSoundPlayed)
        {
            mAudioScript.playMusic(20);
            idleBotherSoundPlayed = true;
        }
        else
        {
            if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("idleBother"))
            {
                idleBotherSoundPlayed = false;
            }
        }
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android && Utils.isInternetConnected())
        {
        }
    }


    public GameObject RateUsObj;
    public GameObject MoreApps;
    public GameObject Sound;
    public GameObject Play;
    public GameObject RateUs;
    public Transform player;
    private string[] AnimationClipsIdle;
    private int animIndex;
    private bool checkedforDelay = false;
    private float delayTime = 3f;
    private static int presage_count = 0;
    private AudioScript mAudioScript;
    public GameObject Buttons;
    private int AnimationHashID;
    private bool chartboost_called = false;
    private bool RoarSoundPlayed = false;
    private bool RoarHighSoundPlayed = false;
    private bool idleBotherSoundPlayed = false;

    private Transform[] MainMenuButtons_transforms;

    public void MoreAppsClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    public void MoreAppsUpClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    public void RateUsClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    public void RateUsUpClickListener(GameObject sender)
    {
    }

    public void SoundClickListener(GameObject sender)
    {
        // The flag is flipped before playMusic is called, because playMusic ignores -1 while sound
        // is off and acts on -2 only while it is off.
        StaticVariables.soundsEnabled = (!StaticVariables.soundsEnabled);

        if (StaticVariables.soundsEnabled)
        {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/sound", typeof(Sprite)) as Sprite;
            mAudioScript.playMusic(-1);
           
        }
        else
        {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/sound hvr", typeof(Sprite)) as Sprite;
            mAudioScript.playMusic(-2);

        }
    }
    public void SoundUpClickListener(GameObject sender)
    {

        Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/sound hvr", typeof(Sprite)) as Sprite;
        mAudioScript.playMusic(-2);
    }

    public void PlayClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    public void PlayUpClickListener(GameObject sender)
    {
        // The scene loads on release, and the click sound plays on press.
        StaticVariables.reset();
        Application.LoadLevel("levelSelecetion");
    }

    public void runIdleAnim()
    {
        player.GetComponent<Animation>().Blend("horse_Idle_mm");
        checkedforDelay = true;
    }

    /// <summary>
    /// Plays the sound for the current index, then the matching clip, then advances the index. From
    /// 4 it goes to 5 and wraps to 0, so the five names cycle in order. Of indices 0 to 4, only 2
    /// (eating) is a code that playMusic handles.
    /// </summary>
    private void runOtherAnimation()
    {
        mAudioScript.playMusic(animIndex);
        player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);
        animIndex += 1;

        if (animIndex > 4)
        {
            animIndex = 0;
        }
    }

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // includeInactive is true, so buttons hidden at startup are still dimmed by the rating
        // prompt.
        MainMenuButtons_transforms = Buttons.GetComponentsInChildren<Transform>(true);


    }
    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");

    }



}
