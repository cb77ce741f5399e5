/*
 * Joystick for touch devices and for the mouse, steering the player's character with rotation and
 * CharacterController moves. On Android or iPhone, Update rescans touches each frame for one over
 * this object's GUITexture, keeps its position and fingerId, and releases when that finger's touch
 * ends. On other platforms, a mouse press on the texture latches the stick and a mouse release
 * frees it. While latched and in the left quarter of the screen, moveJoyStick sets joyDelta, speed
 * and isMovingBackWard, and moveDinoWithRotation turns and moves the character and sets
 * StaticVariables.isDinoMoving, which runWalkAnim requires. RecentlyTouched makes runIdleAnim play
 * its roar once per touch.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour 
{
	public Transform player;
	
	public Animator trexAnimations { get; private set; }
	private ClickListeners mClickListener;

	public float maxJoyDelta = 0.05f;

	/// <summary>
	/// Set by each moveJoyStick call from the knob's height; moveDinoWithRotation reads it to
	/// choose the move.
	/// </summary>
	public bool isMovingBackWard;
    
    public GameObject MainCamera;
    public GameObject FrontCamera;
    public GameObject SideCamera;


	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans;

	private bool isJoyStickTouched;
	private float distanceSpeed;

	string[] AnimationClipsIdle;
	string[] AnimationClipsWalk;
    int animIndex;
	float speed = 1.0f;
	public float playerSpeed = 0.5f;
    /// <summary>
    /// Screen-pixel position of the latched touch, refreshed only on frames when a touch hits the
    /// texture.
    /// </summary>
    private Vector3 TouchPosition;
    private CharacterController controller;
    /// <summary>
    /// Id of the latched finger; set to -1 when that finger's touch ends.
    /// </summary>
    private int fingerId;

	AudioScript mAudioScript;
    public Animator ClickListenerAnimator;
    
    int RoarHighState;
    /// <summary>
    /// Set on each grab and cleared by runIdleAnim, so repeated releases, such as every frame
    /// outside the zone, play the roar only once.
    /// </summary>
    private bool RecentlyTouched = false;

    int AttackState;
    int EatState;
    int RoarThreatState;

    int animationHashID;

    private void Awake()
    {
        AttackState = Animator.StringToHash("Base Layer.attack2 0");
        RoarThreatState = Animator.StringToHash("Base Layer.roarThreat 0");
        RoarHighState = Animator.StringToHash("Base Layer.roarHigh");
        EatState = Animator.StringToHash("Base Layer.idleEating");
    }	
    void Start () 
	{
		mClickListener = player.GetComponent<ClickListeners>();
		joyTrans = this.transform;
		joystickOrigionalpos = this.transform.position;
        AnimationClipsIdle = new string[]{"idleEating", "roarHigh"};
        AnimationClipsWalk = new string[]{"walkBW", "walkFW", "runFW"};
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		controller = player.GetComponent<CharacterController>();
        trexAnimations = player.GetComponent<Animator>();
        
        ClickListenerAnimator = GameObject.Find("TRexPrefab").GetComponent<ClickListeners>().anim;
    }


	// Update is called once per frame
	void Update () 
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On phones the latch is rebuilt every frame, so it stays true only while some touch
            // lies within the texture's hit area; the !isJoyStickTouched test keeps the first hit.
            isJoyStickTouched = false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (this.GetComponent<GUITexture>() != null)
                {
                    if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position) && !isJoyStickTouched)
                    {
                        TouchPosition = Input.GetTouch(i).position;
                        isJoyStickTouched = true;
                        RecentlyTouched = true;
                        fingerId = Input.GetTouch(i).fingerId;
                    }
                }

                // Only the ending touch of the latched finger releases; other fingers lifting are
                // ignored.
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOrigionalpos;
                        fingerId = -1;
                        print("chunk 1");
                        runIdleAnim();

                        print("JoystickTouch");
                    }
                }
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            if (this.GetComponent<GUITexture>() != null)
            {
                if (this.GetComponent<GUITexture>().HitTest(Input.mousePosition))
                {
                    isJoyStickTouched = true;
                    RecentlyTouched = true;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Mouse release frees the stick wherever it happens and clears isDinoMoving.
            isJoyStickTouched = false;
            joyTrans.position = joystickOrigionalpos;
            // Because moveJoyStick calls runWalkAnim before moveDinoWithRotation sets isDinoMoving
            // again, no walk animation starts on the first frame of a new press, only from the
            // second.
            StaticVariables.isDinoMoving = false;
            runIdleAnim();
        }
        
		if(isJoyStickTouched)
		{
                // on a phone the joystick's own touch counts, as in moveJoyStick
                bool phone = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
                // Phones test the latched touch and other platforms the mouse, both in screen
                // pixels, against the left quarter (integer Screen.width / 4).
                if ((phone ? TouchPosition.x : Input.mousePosition.x) < Screen.width / 4)
                {
                    // During attack or roarThreat on the ClickListeners animator, the stick stays
                    // held but nothing moves.
                    if(!(ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == AttackState || ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == RoarThreatState)) //else do not move stick
                    {
                        joyTrans.position = moveJoyStick();
                        moveDinoWithRotation();
                    }
                }
                else 
                {
                    // Leaving the zone releases the stick and re-centres it like a lift.
                    isJoyStickTouched = false;
                    joyTrans.position = joystickOrigionalpos;
                    print("chunk3");
                    runIdleAnim();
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
	/// Same clamp and mapping as a fixed-radius stick: the offset from the origin, as a fraction of
	/// the screen, is clamped to maxJoyDelta. On phones TouchPosition replaces the mouse position.
	/// </summary>
	Vector3 moveJoyStick()
	{
		float newx = Input.mousePosition.x / Screen.width;
		float newy = Input.mousePosition.y / Screen.height;
        
        // Joytick movement for phone

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            newx = TouchPosition.x / Screen.width;
            newy = TouchPosition.y / Screen.height;
        }

        Vector3 newpos = new Vector3(newx - joystickOrigionalpos.x, newy - joystickOrigionalpos.y, 0.0f);
		Vector3 joyppos = Vector3.ClampMagnitude(newpos , maxJoyDelta) + joystickOrigionalpos;


		joyDelta = new Vector3(-1.0f * (joyppos.y - joystickOrigionalpos.y), 0f, joyppos.x - joystickOrigionalpos.x);
		distanceSpeed = Vector3.Distance(joyppos , joystickOrigionalpos);
			
		// Tests the knob position from the previous frame, since Update assigns the new one only
		// after this returns.
		if(joyTrans.position.y < 0.22)
		{
			isMovingBackWard = true;

		}
		else
		{
			isMovingBackWard = false;
		}

		if(isMovingBackWard == true)        //When back ward
		{
			speed = 0.5f;
            runWalkAnim(0);
			mAudioScript.playMusic(6);
		}
		else if(distanceSpeed >= 0.040 && distanceSpeed <= 0.07 && !isMovingBackWard)   // animate run
		{
            speed = 3.0f;
            runWalkAnim(2);
			mAudioScript.playMusic(7); 
		}
		else if(distanceSpeed < 0.040 && !isMovingBackWard)  // animate walk
		{
            speed = 1.5f;
            runWalkAnim(1);
			mAudioScript.playMusic(6);
		}
		return joyppos;
	}



    /// <summary>
    /// Runs only once after each grab; RecentlyTouched is cleared even when the attack or
    /// roarThreat state blocks the roar.
    /// </summary>
    public void runIdleAnim()
    {
        if (!StaticVariables.isDinoDead)
        {
            if (RecentlyTouched == true)
            {
                if(!(ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == AttackState || ClickListenerAnimator.GetCurrentAnimatorStateInfo(0).nameHash == RoarThreatState)) //else do not move stick
                {
                    trexAnimations.Play(RoarHighState, 0);
                }
                RecentlyTouched = false;
            }
        }
    }

    /// <summary>
    /// Plays only while isDinoMoving is true and the dino is alive, and also switches to MainCamera
    /// with FrontCamera off. Index 0 is walkBW, 1 is walkFW and 2 is runFW.
    /// </summary>
    public void runWalkAnim(int animIndexX)
	{
        if (StaticVariables.isDinoMoving == true)
        {
            if (!StaticVariables.isDinoDead)
            {
                MainCamera.SetActive(true);
                FrontCamera.SetActive(false);

                animationHashID = Animator.StringToHash(AnimationClipsWalk[animIndexX]);
                trexAnimations.Play(animationHashID, 0);
            }
        }
	}

	/// <summary>
	/// Only joyDelta.z is used here, for turning; whether the character goes forward or back comes
	/// from isMovingBackWard alone.
	/// </summary>
	public void moveDinoWithRotation()
	{
        if (!StaticVariables.isDinoDead)
        {
            // Turns joyDelta.z * speed * 10 degrees per frame, not scaled by deltaTime.
            player.Rotate(player.up * joyDelta.z * speed * 10.0f);

            if (isMovingBackWard == true)
            {
                // Backward moves at a fixed 20 units per second along the player's local back,
                // ignoring playerSpeed and speed.
                controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * 20.0f * -1));
            }
            else
            {
                // Forward speed is playerSpeed * speed units per second; with playerSpeed 0.5 that
                // is 0.75 walking and 1.5 running.
                controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
            }

            StaticVariables.isDinoMoving = true;
        }
    }
}
