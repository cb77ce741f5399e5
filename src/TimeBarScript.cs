/*
 * Shrinks a countdown bar. Each frame while StaticVariables.time is above 0 and RunTimer is set,
 * it scales the first child's x by the remaining fraction and slides this object left, in world
 * space, by up to half of GreenbarObj_Length. The fraction is measured against the time read in
 * Start.
 */
using UnityEngine;

public class TimeBarScript : MonoBehaviour
{
    private float TotalTime;
    private float TimeReduced;
    private Transform Greenbar_transform;
    private Transform GreenbarObj_transform;
    /// <summary>
    /// The child's x scale when no time remains.
    /// </summary>
    private double Bar_StartLength = 5.974398E-03;
    private double BarLength;
    private double GreenbarObj_Length = 2.26;
    private double toIncrementSize;
    private double Bar_CurrentLength;
    private double BarLength2;
    private double GreenbarObj_CurrentPos;
    private double GreenBarObj_NewPos_x;
    private double GreenBarObj_OriginalPos_x;

    void Awake()
    {
        Greenbar_transform = transform.GetChild(0).GetComponent<Transform>();
        GreenbarObj_transform = transform;
    }    
        // Use this for initialization
    void Start()
    {
        TotalTime = StaticVariables.time;
        GreenBarObj_OriginalPos_x = GreenbarObj_transform.position.x;
        // Absolute span between the child's initial x scale and the empty length, which is the
        // part that shrinks.
        BarLength2 = (Greenbar_transform.localScale.x - Bar_StartLength);
        if(BarLength2 < 0)
        {
            BarLength2 *= -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (StaticVariables.time > 0 && StaticVariables.RunTimer == true)
        {
            // Example: with 240 total and 120 left, TimeReduced is 50. The scale becomes the empty
            // length plus half the span, and the shift is 2.26 * (50 * 0.5) / 100 = 0.565.
            TimeReduced = (StaticVariables.time / TotalTime) * 100.0f;
            toIncrementSize = (BarLength2 * TimeReduced) / 100;
            GreenBarObj_NewPos_x = (GreenbarObj_Length * ((100 - TimeReduced) * 0.50f)) / 100.0f;
            Bar_CurrentLength = Bar_StartLength + toIncrementSize;
            Greenbar_transform.localScale = new Vector3((float)Bar_CurrentLength, 1.0f, 1.0f);
            // y and z are fixed values, so only x follows the countdown.
            GreenbarObj_transform.position = new Vector3((float)(GreenBarObj_OriginalPos_x - GreenBarObj_NewPos_x), -12.5799f, 1.2f);
        }
    }
}
