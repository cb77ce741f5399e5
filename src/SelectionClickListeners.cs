/*
 * On start, finds the AudioScript on "Main Camera" and calls playMusic(-1); the four horse
 * references are only held as inspector fields.
 */
using UnityEngine;

public class SelectionClickListeners : MonoBehaviour {

    public GameObject Horse1;

    public GameObject Horse2;

    public GameObject Horse3;

    public GameObject Horse4;

	AudioScript mAudioScript;

    

	// Use this for initialization
	void Start () 
    {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
	}
}
