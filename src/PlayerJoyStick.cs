/*
 * Drives the player's character from an on-screen touch joystick and picks its walk, run or
 * backward animation and sound. Each unpaused frame, Update latches the first touch that hits this
 * object's GUITexture and then follows that finger by its fingerId. While the finger stays in the
 * left quarter of the screen, it calls moveJoyStick and then moveDinoWithRotation. That order
 * matters, because moveJoyStick computes the joyDelta and speed that the move reads. Lifting the
 * finger or leaving the zone snaps the knob back and calls runIdleAnim, and the background sound
 * follows the player's animator state every frame, paused or not.
 */
using UnityEngine;


public class PlayerJoyStick : MonoBehaviour 
{
	public Transform player;
	public Animator trexAnimations { get; private set; }
	private CharacterController controller;
	private float speed = 1.0f;
	public float playerSpeed = 0.5f;

	/// <summary>
	/// Largest distance the knob may move from its rest position, in the same fraction-of-screen
	/// units that moveJoyStick makes from touch pixels; ClampMagnitude caps the offset to this
	/// radius.
	/// </summary>
	public float maxJoyDelta = 0.05f;

    public GameObject MainCamera;
    public GameObject FrontCamera;
    public GameObject SideCamera;


    private bool isMovingBackWard;

	/// <summary>
	/// Rest position captured in Start; every release writes it back so the knob re-centres.
	/// </summary>
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans;
	/// <summary>
	/// Index into Input's touch list, which can change from frame to frame, so it is searched again
	/// each frame; -1 means no tracked touch.
	/// </summary>
	private int touchToWatch = -1;
	/// <summary>
	/// Stable id of the finger that grabbed the joystick, used to find its touch again.
	/// </summary>
	private int fingerToWatch = -1;

	private bool isJoyStickTouched;

	private float distanceSpeed;

	string[] AnimationClipsIdle;
	string[] AnimationClipsWalk;
    int animIndex;

	AudioScript mAudioScript;

	int animationHashID;

    /// <summary>
    /// Full-path Animator state hashes, set in Awake and compared with
    /// GetCurrentAnimatorStateInfo(0).nameHash.
    /// </summary>
    int AttackState;  
    int RoarHighState;
    int RoarThreatState;
    int EatState;

    private Animator ClickListenerAnimator;

    /// <summary>
    /// Hashes are built in Awake so they exist before Start and the first Update compare against
    /// them.
    /// </summary>
    private void Awake()
    {
        AttackState = Animator.StringToHash("Base Layer.attack2 0");
        RoarHighState = Animator.StringToHash("Base Layer.roarHigh");
        EatState = Animator.StringToHash("Base Layer.idleEating");
        RoarThreatState = Animator.StringToHash("Base Layer.roarThreat 0");

    }
	// Use this for initialization
	void Start () 
	{
		joyTrans = this.transform;
		joystickOrigionalpos = this.transform.position;
		controller = player.gameObject.GetComponent<CharacterController>();
        AnimationClipsIdle = new string[]{"idleEating", "roarHigh"};
        AnimationClipsWalk = new string[]{"walkBW", "walkFW", "runFW"};
		// Needs an object named HudCamera carrying an AudioScript in the scene, or later playMusic
		// calls fail.
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		trexAnimations = player.GetComponent<Animator>();
        // animIndex is 0 here, so this hashes "idleEating"; runWalkAnim overwrites the hash before
        // it is used to play anything.
        animationHashID = Animator.StringToHash(AnimationClipsIdle[animIndex]);
        // The ClickListeners animator is read only to freeze the stick while that animator is in
        // the attack or roarThreat state.
        ClickListenerAnimator = GameObject.Find("TRexPrefab").GetComponent<ClickListeners>().anim;
	}

	// Update is called once per frame
	void Update () 
	{
        // altered function for android touch with multiple fingers
        if (!StaticVariables.game_Pause)
        {
            // Grabs a touch only while nothing is held; the first touch in list order that hits
            // the texture wins because of the break.
            if (Input.touchCount > 0 && !isJoyStickTouched)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (this.GetComponent<GUITexture>() != null)
                    {
                        if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                        {
                            isJoyStickTouched = true;
                            Debug.Log("Joystick touch status: " + isJoyStickTouched);
                            touchToWatch = i;
                            fingerToWatch = Input.GetTouch(i).fingerId;
                            break;
                        }


                    }
                }
            }
            else if (Input.touchCount == 0 && isJoyStickTouched == true)
            {
                isJoyStickTouched = false;
                Debug.Log("Joystick touch status: " + isJoyStickTouched);
                joyTrans.position = joystickOrigionalpos;

                touchToWatch = -1;
                runIdleAnim();
            }

            // Touches move up the list when an earlier finger lifts, so the stored index is
            // rebuilt from fingerToWatch.
            if (isJoyStickTouched && Input.touchCount > 0)
            {
                // touches move up when an earlier finger lifts: find the joystick's finger again
                touchToWatch = -1;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.GetTouch(i).fingerId == fingerToWatch) touchToWatch = i;
                }
                // Screen.width / 4 is integer division, so a 1280-pixel-wide screen gives a
                // 320-pixel zone; the touch's x must fall below it.
                if (touchToWatch >= 0 && Input.GetTouch(touchToWatch).position.x < Screen.width / 4)
                {
                    // During attack or roarThreat the stick stays held but neither the knob nor
                    // the character moves.
                    if(!(ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == AttackState || ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == RoarThreatState)) //else do not move stick
                    {
                        joyTrans.position = moveJoyStick();
                        moveDinoWithRotation();
                    }
                }
                else
                {
                    // A finger that drags out of the zone, or whose id is gone, releases the stick
                    // as if lifted.
                    isJoyStickTouched = false;
                    joyTrans.position = joystickOrigionalpos;
                    runIdleAnim();
                }

            }
        }

        //-----------------------------sound play at background----------------------------
		if(trexAnimations.GetCurrentAnimatorStateInfo(0).nameHash == RoarHighState) 
		{
			mAudioScript.playMusic(15);      
		}
		else if(trexAnimations.GetCurrentAnimatorStateInfo(0).nameHash == EatState)
		{
			mAudioScript.playMusic(2);
		}
		else
		{
			mAudioScript.stopPlayback();
		}


    }

    /// <summary>
    /// Turns the touch into a clamped knob position and sets joyDelta, distanceSpeed, speed and the
    /// animation. Example: with the origin at (0.1, 0.1) and the touch at x 0.2, the offset (0.1,
    /// 0) clamps to (0.05, 0). The knob lands at (0.15, 0.1), joyDelta is (0, 0, 0.05) and
    /// distanceSpeed is 0.05, which selects run.
    /// </summary>
    private Vector3 moveJoyStick()
    {
        Debug.Log("start moving joy");
        float newx = Input.GetTouch(touchToWatch).position.x / Screen.width;
        float newy = Input.GetTouch(touchToWatch).position.y / Screen.height;

        Vector3 newpos = new Vector3(newx - joystickOrigionalpos.x, newy - joystickOrigionalpos.y, 0.0f);
        Vector3 joyppos = Vector3.ClampMagnitude(newpos, maxJoyDelta) + joystickOrigionalpos;

        
        
        // Vertical knob offset becomes negated x (forward or back) and horizontal offset becomes z
        // (turn).
        joyDelta = new Vector3(-1.0f * (joyppos.y - joystickOrigionalpos.y), 0f, joyppos.x - joystickOrigionalpos.x);
        distanceSpeed = Vector3.Distance(joyppos, joystickOrigionalpos);

        // Reads the knob's current position, which is still last frame's because Update assigns
        // the returned position only afterwards; a knob below 0.22 counts as backward.
        if (joyTrans.position.y < 0.22)
        {
            isMovingBackWard = true;

          }
        else
        {
            isMovingBackWard = false;
        }

        if (isMovingBackWard == true)        // when joystick goes back animate walking backward
        {
            speed = 0.5f;
            print("backing");
            runWalkAnim(0);
            mAudioScript.playMusic(6);
        }
        else if (distanceSpeed >= 0.040 && distanceSpeed <= 0.07 && !isMovingBackWard)   // Animate run
        {
            speed = 3.0f;
            runWalkAnim(2);
            mAudioScript.playMusic(7);
        }
        else if (distanceSpeed < 0.040)  // animate walk
        {
            speed = 1.5f;
            print("running");
            runWalkAnim(1);
            mAudioScript.playMusic(6);
        }
        return joyppos;
    }

    /// <summary>
    /// Plays the roarHigh state rather than an idle clip, unless the dino is dead or the
    /// ClickListeners animator is in attack or roarThreat.
    /// </summary>
    public void runIdleAnim() 
    {
        if (!StaticVariables.isDinoDead)
        {
            if(!(ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == AttackState || ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == RoarThreatState)) //else do not move stick
            {
                trexAnimations.Play(RoarHighState, 0);
            }
        }
    }

    /// <summary>
    /// Index 0 plays walkBW, 1 plays walkFW and 2 plays runFW, looked up by short-name hash; it is
    /// called every frame while the stick is held.
    /// </summary>
    public void runWalkAnim(int animIndexX)
	{
        if (!StaticVariables.isDinoDead)
        {
            print(AnimationClipsWalk[animIndexX]);
            Debug.Log(AnimationClipsWalk[animIndexX]);
            animationHashID = Animator.StringToHash(AnimationClipsWalk[animIndexX]);
            trexAnimations.Play(animationHashID, 0);
        }
	}

	/// <summary>
	/// Uses joyDelta and speed left by the latest moveJoyStick call.
	/// </summary>
	public void moveDinoWithRotation()
	{
        if (!StaticVariables.isDinoDead)
        {
            Debug.Log("Moving Dino with rotation");

            print("Moving backward");
            // Turns by joyDelta.z * speed * 22 degrees per frame, not scaled by deltaTime.
            player.Rotate(player.up * joyDelta.z * speed * 22.0f);
            // Example: pushing straight up gives joyDelta.x = -0.05; with speed 3 and playerSpeed
            // 0.5, this is -0.05 * 0.5 * -deltaTime * 3 * 10, so the character moves forward at
            // 0.75 units per second.
            controller.Move((player.forward * joyDelta.x - player.right * joyDelta.z) * playerSpeed * -Time.deltaTime * speed * 10);
           
        }
    }
}
