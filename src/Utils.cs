/*
 * Static helpers that scale values from an 800x480 layout to the real screen and correct widths
 * for aspect against a 960x640 reference, plus back-key and network checks.
 */
using UnityEngine;


public class Utils
{
    /// <summary>
    /// Maps an x on an 800-wide layout to screen pixels; 400 on a 1280-wide screen gives 640. percX
    /// computes the same value.
    /// </summary>
    public static float getX(float valX)
    {
        float perc = (valX / 800) * 100; //Change here if orientation Changies
        return(perc / 100) * Screen.width;
    }

    /// <summary>
    /// Maps a y on a 480-high layout; 240 on a 720-high screen gives 360.
    /// </summary>
    public static float getY(float valY)
    {

        float perc = (valY / 480) * 100; //Change here if orientation Changies
        return (perc / 100) *  Screen.height;
    }

	/// <summary>
	/// Unlike the others this is an instance method; Escape also reports the Android back button.
	/// </summary>
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

    public static float percX(float valX)
    {
        float perc = (valX / 800) * 100; //Change here if orientation Changies
        return (perc / 100) * Screen.width;
    }

    public static float percY(float valY)
    {
        float perc = (valY / 480) * 100; //Change here if orientation Changies
        return (perc / 100) * Screen.height;
    }

    public static Vector3 getVector3(Vector3 vect)
    {
        // Multiplies x by 480/800 times the screen's aspect ratio; on an 800x480 screen the factor
        // is 1.
        vect.x = (vect.x * 480) / 800 * Screen.width / Screen.height;
        return vect;
    }

    /// <summary>
    /// Scales localScale.x and localPosition.x by (640/960) * width/height; a 960x640 screen gives
    /// 1 and 1280x720 gives about 1.185.
    /// </summary>
    public static void makeMultiresObject(Transform obj)
    {
        float scaleX = obj.localScale.x;

        float newX = scaleX * 640f / 960f * Screen.width / Screen.height;

        obj.localScale = new Vector3(newX, obj.localScale.y, obj.localScale.z);

        float xPos = obj.localPosition.x * 640f / 960f * Screen.width / Screen.height;

        obj.localPosition = new Vector3(xPos, obj.localPosition.y, obj.localPosition.z);

    }
    public static float getMultiObjectX(Transform obj)
    {
        float scaleX = obj.localScale.x;

        return scaleX * 640f / 960f * Screen.width / Screen.height;
    }
    /// <summary>
    /// Uses the inverse ratio 960/640 but still multiplies by width/height.
    /// </summary>
    public static float getMultiObjectY(Transform obj)
    {
        float scaleY = obj.localScale.y;
        return scaleY * 960f / 640f * Screen.width / Screen.height;
    }

    public static float getMultiObjPosX(float x)
    {

        return x * 640f / 960f * Screen.width / Screen.height;
    }

    /// <summary>
    /// Reports only whether a LAN or carrier network is reachable, not that a server answers.
    /// </summary>
    public static bool isInternetConnected()
    {
        return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
    }


}
