/*
 * Shows an IMGUI dialog while the static show flag is true, which Open sets. Main Menu loads the
 * MainMenu3D scene and Not Now just hides the dialog.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour
{
    private Rect windowRect;
    public static bool show = false;
    private float guiRatio;
    private float sWidth;
    Vector3 GUIsF;
    float x;
    float y;
    void OnGUI()
    {
        if (show)
            windowRect = GUI.Window(0, windowRect, DialogWindow, "Back to Main Menu?");
    }
    void DialogWindow(int windowID)
    {
        if (GUI.Button(new Rect(getX(5), getY(40), windowRect.width - getX(10), getY(30)), "Main Menu"))
        {
            Application.LoadLevel("MainMenu3D");
            show = false;
        }
        if (GUI.Button(new Rect(getX(5), getY(80), windowRect.width - getX(10), getY(30)), "Not Now"))
        {
            show = false;
        }
    }

    public void Open()
    {
        show = true;
    }

    void Awake()
    {
        windowRect = new Rect((Screen.width - getX(200)) / 2,(Screen.height - getY(150))/ 2 , getX(200), getY(150));
    }
    /// <summary>
    /// Scales a value from a 960-wide reference to the current screen, so getX(200) on a 1920-wide
    /// screen gives 400; getY does the same from a 540-high reference.
    /// </summary>
    public float getX(float value)
    {
        x = value / 960f * 100f;
        return (x / 100) * Screen.width;
    }
    public float getY(float value)
    {
        y = value / 540f * 100;
        return (y / 100) * Screen.height;
    }
}
