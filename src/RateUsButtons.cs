/*
 * Runs a rate-us dialog. Start hooks down and up handlers onto each assigned DialogButton and
 * caches every transform under HUDButtons, inactive ones included. Releasing any of the three
 * buttons closes the dialog through CloseDialogBox, which also re-enables the HUD buttons and
 * restores their opacity. Releasing the rate button also stores "Rated" = 1 in PlayerPrefs, and
 * pressing feedback calls a static "instance" method on an Android Java class.
 */
using UnityEngine;

public class RateUsButtons : MonoBehaviour {

    public GameObject RateUsButton;
    public GameObject NotNowButton;
    public GameObject FeedBackButton;
    public GameObject RateUsObj;
    public GameObject Controls;
    public GameObject HUDButtons;

    private AudioScript mAudioScript;

    private AndroidJavaObject emailObject;

    private Transform[] HUDButtons_transforms;

	// Use this for initialization
	void Start () 
    {
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        // Each button is optional, but one that is assigned must carry a DialogButton or
        // GetComponent returns null here.
        if(RateUsButton != null)
        {
            RateUsButton.GetComponent<DialogButton>().TouchDown_Click_Event += RateUsClickListener;
            RateUsButton.GetComponent<DialogButton>().TouchUp_Click_Event += RateUsUpClickListener;
        }

        if(NotNowButton != null)
        {
            NotNowButton.GetComponent<DialogButton>().TouchDown_Click_Event += NotNowClickListener;
            NotNowButton.GetComponent<DialogButton>().TouchUp_Click_Event += NotNowUpClickListener;
        }

        if(FeedBackButton != null)
        {
            FeedBackButton.GetComponent<DialogButton>().TouchDown_Click_Event += FeedbackClickListener;
            FeedBackButton.GetComponent<DialogButton>().TouchUp_Click_Event += FeedbackUpClickListener;
        }

        // The true argument includes inactive children, and the result also contains HUDButtons'
        // own transform; HUDButtons must be assigned.
        HUDButtons_transforms = HUDButtons.GetComponentsInChildren<Transform>(true);

	}

    private void RateUsClickListener(GameObject sender)
    {
    }
    private void RateUsUpClickListener(GameObject sender)
    {
        PlayerPrefs.SetInt("Rated", 1);

        CloseDialogBox();
    }

    private void NotNowClickListener(GameObject sender)
    {
        print("not now clicked");
    }

    private void NotNowUpClickListener(GameObject sender)
    {
        CloseDialogBox();
    }

    private void FeedbackClickListener(System.Object Sender)
    {
        print("Feed back clicked");
        // AndroidJavaClass works only in an Android player.
        AndroidJavaClass obj = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
        emailObject = obj.CallStatic<AndroidJavaObject>("instance");
    }
    private void FeedbackUpClickListener(System.Object Sender)
    {
        CloseDialogBox();
    }
    /// <summary>
    /// Hides the dialog, then re-enables every DialogButton under HUDButtons and sets each
    /// SpriteRenderer's alpha to 1.
    /// </summary>
    private void CloseDialogBox()
    {

        RateUsObj.SetActive(false);

        foreach (Transform child in HUDButtons_transforms)
        {
            if (child.GetComponent<DialogButton>())
            {
                child.GetComponent<DialogButton>().enabled = true;
            }
            if (child.GetComponent<SpriteRenderer>())
            {
                // The colour is read from the material but written to the renderer's color, so the
                // renderer ends up with the material's RGB at full alpha.
                Color t = child.GetComponent<SpriteRenderer>().material.color;
                t.a = 1.0f;
                child.GetComponent<SpriteRenderer>().color = t;
            }
        }
         
         
         



    }

	// Update is called once per frame
	void Update () {
	
	}
}
