/*
 * Turns a sprite with a collider into a press/release button for touch and mouse. Start can
 * rescale the x scale and x position for the current aspect ratio, then caches the SpriteRenderer.
 * Each frame while listeners are active, Update raycasts from the camera. A press on this object's
 * collider records it as selected, shows texture2 and raises TouchDown_Click_Event, and the
 * following release restores texture1 and raises TouchUp_Click_Event. A disabled button still
 * tracks the press but skips the sprite change and both events.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour
{
    public event System.Action<GameObject> TouchDown_Click_Event;
    public event System.Action<GameObject> TouchUp_Click_Event;
    public Sprite texture1;
    public Sprite texture2;
    private bool isTouchDown;
    public bool hasTexture;
    private bool disabled;
    private SpriteRenderer render;
    public Camera cam;
    private Transform selected;
    private float px;
    private float py;

    public int Tagging;
    private bool isActive = true; // true == enabled listeners
    public float offsetX = 0.5f;
    public float offsetY = 0.5f;
    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    public int DefaultScreenHeight = 640;
    public int DefaultScreenWidth = 960;

    // Use this for initialization

    void Start()
    {
        // Forces landscape-left orientation whenever any button starts.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (cam == null)
        {
            // Without an assigned camera, uses the one on the object tagged HUDCamera; Update
            // raycasts through it.
            cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
        }

        // With neither flag set, scale and position stay untouched.
        if (MultiresScale && MultiresPosition)
        {
            makeMultiresolution(true, true);
        }
        else if (MultiresPosition)
        {
            makeMultiresolution(false, true);
        }
        else if (MultiresScale)
        {
            makeMultiresolution(true, false);
        }

        // Read after the resolution adjustment, so these hold the adjusted scale.
        px = this.transform.localScale.x;
        py = this.transform.localScale.y;
        render = this.gameObject.GetComponent<SpriteRenderer>();
    }
    public void SetActive(bool s)
    {
        isActive = s;
    }

    public bool GetActive()
    {
        return isActive;
    }

    public void SetDisable(bool s)
    {
        disabled = s;
    }

    public bool isDisabled()
    {
        return disabled;
    }

    /// <summary>
    /// render is assigned in Start, so Normal and Selected rely on Start having run.
    /// </summary>
    public void Normal()
    {
        if (hasTexture)
            render.sprite = texture1;
    }
    public void Selected()
    {
        if (hasTexture)
            render.sprite = texture2;
    }
    // Update is called once per frame
    void Update()
    {
        if (isActive)
        {
            // Mouse ray by default; the Android branch replaces it with one ray per touch.
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit pt;
            if (Application.platform == RuntimePlatform.Android)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    ray = cam.ScreenPointToRay(touch.position);
                    // changes here for mobile
                    if (touch.phase == TouchPhase.Began)
                    {
                        // Hits are checked within 100 units; on Android the collider must also be
                        // tagged Button and belong to this object.
                        if (Physics.Raycast(ray, out pt, 100) && pt.collider.tag == "Button"
                            && pt.collider.transform == transform)
                        {
                            selected = transform;
                            isTouchDown = true;
                            if (!disabled)
                            {
                                if (hasTexture)
                                {
                                    render.sprite = texture2;
                                }
                                if (TouchDown_Click_Event != null)
                                {
                                    TouchDown_Click_Event(transform.gameObject);
                                }
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {

                        // Any touch ending while pressed counts as the release, whichever touch it
                        // was and wherever it lifts.
                        if (isTouchDown)
                        {
                            isTouchDown = false;
                            if (!disabled)
                            {
                                if (hasTexture)
                                {
                                    render.sprite = texture1;
                                }
                                if (TouchUp_Click_Event != null)
                                {
                                    TouchUp_Click_Event(transform.gameObject);
                                }
                            }
                        }
                        selected = null;
                    }
                }
            }
            else
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (Physics.Raycast(ray, out pt, 100) && pt.collider.transform == transform)
                    {
                        selected = transform;
                        isTouchDown = true;
                        if (!disabled)
                        {
                            if (hasTexture)
                            {
                                render.sprite = texture2;
                            }
                            if (TouchDown_Click_Event != null)
                            {
                                TouchDown_Click_Event(transform.gameObject);
                            }
                        }
                    }

                }
                // While held, texture2 is reapplied only when the ray still hits the selected
                // transform; dragging off does not revert it.
                if (Input.GetMouseButton(0) && selected && !disabled)
                {
                    if (Physics.Raycast(ray, out pt, 100))
                    {
                        if (selected == pt.collider.transform && isTouchDown)
                        {
                            if (hasTexture)
                            {
                                render.sprite = texture2;
                            }
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0) && selected)
                {

                    // Release raises the up event wherever the cursor is, as long as this button
                    // was selected by the press.
                    if (isTouchDown)
                    {
                        isTouchDown = false;
                        if (!disabled)
                        {
                            if (hasTexture)
                            {
                                render.sprite = texture1;
                            }
                            if (TouchUp_Click_Event != null)
                            {
                                TouchUp_Click_Event(transform.gameObject);
                            }
                        }
                    }
                    selected = null;
                }
            }
        }
    }
    /// <summary>
    /// Builds a GUI-space rect centered on the button's screen position; y is flipped with
    /// Screen.height - pos.y because GUI space grows downward, and Utils.getX/getY convert the
    /// sprite's pixel sizes.
    /// </summary>
    Rect createRect()
    {
        Sprite sprite = render.sprite;

        Vector3 pos = cam.WorldToScreenPoint(transform.position);

        return new Rect(pos.x - Utils.getX(sprite.rect.width) / 2,
            Screen.height - pos.y - Utils.getY(sprite.rect.height) / 2,
            Utils.getX(sprite.textureRect.width),
            Utils.getY(sprite.textureRect.height));
    }

    /// <summary>
    /// Multiplies the current x scale and x position by
    /// (DefaultScreenHeight/DefaultScreenWidth)·(w/h), leaving y and z alone. For the defaults on a
    /// 1920x1080 screen this is 640/960·1920/1080 ≈ 0.667·1.778 ≈ 1.185, so a scale of 1 becomes
    /// about 1.185; on a 960x640 screen the factor is exactly 1. Each call works from the current
    /// values, so a second call applies the factor again.
    /// </summary>
    public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
    {
        float w = Screen.width;
        float h = Screen.height;

        float normalX = this.transform.localScale.x;
        float normalY = this.transform.localScale.y;

        float x = normalX * DefaultScreenHeight / DefaultScreenWidth * w / h;
        if (MultiresScale)
        {
            this.transform.localScale = new Vector3(x, this.transform.localScale.y, this.transform.localScale.z);
        }
        if (MultiresPosition)
        {
            float a = this.transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * w / h;
            this.transform.localPosition = new Vector3(a, this.transform.localPosition.y, this.transform.localPosition.z);
        }
    }
}
