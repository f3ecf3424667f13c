/*
 * Draws an informational screen about compulsive hoarding over a backdrop, using a centred layout
 * 1000 units high, and returns to the scene named Menu when Back is pressed. OnGUI rebuilds the
 * whole screen on each call.
 */
using UnityEngine; 

using UnityEngine.SceneManagement;

public class PSAGUI : MonoBehaviour
{

    public GUISkin skin;

    public float splashTime = 0;

    public Texture2D backdrop;

    private bool activating = false;
    private bool activated = false;
    private string errorMsg = null;

    private bool switchModes = false;

    void OnGUI()
    {
        // advanced guiTools matrix for managing different aspect ratios
        float scale = Screen.height / 1000f;
        // At 720 pixels high the scale is 0.72, so the 800-unit border becomes 576 pixels tall.
        GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width / 2, Screen.height / 2, 0), Quaternion.identity, new Vector3(scale, scale, 1));

        // box guis
        if (skin)
        {
            GUI.skin = skin;
        }
        else
        {
            Debug.Log("GUI skin object missing.");
        }

        // backdrop
        GUIStyle backGroundStyle = new GUIStyle();
        backGroundStyle.normal.background = backdrop;
        GUI.Label(new Rect(-888.9f, -500, 1777.8f, 1000), "", backGroundStyle);

        // border
        GUI.TextArea(new Rect(-610, -460, 1220, 800), "");

        // instructions
        GUI.Label(new Rect(-550, -450, 1000, 60), @"Hoarding is a Disorder", "CenterLabel");
        // Paragraph boxes are 240 units tall and rely on the skin's PSAText style to wrap the long
        // text within 1000 units of width.
        GUI.Label(new Rect(-550, -350, 1000, 240), @"Compulsive hoarding is a pattern of behavior that is characterized by the excessive acquisition of and inability or unwillingness to discard large quantities of objects that cover the living areas of the home and cause significant distress or impairment. Compulsive hoarding behavior has been associated with health risks, impaired functioning, economic burden, and adverse effects on friends and family members.", "PSAText");
        GUI.Label(new Rect(-550, -120, 1000, 240), @"This game is intended to shed light on and promote discussion of this unhealthy behavior, though it cannot even begin to capture some of the horrors that can be caused by this illness.", "PSAText");
        GUI.Label(new Rect(-550, 10, 1000, 240), @"If you know someone who is a compulsive hoarder, please, make sure that they seek out the help that they need.", "PSAText");
        GUI.Label(new Rect(-550, 130, 1000, 240), @"For more information, please visit the IOCDF foundation at http://www.ocfoundation.org/hoarding/.  Thank you.", "PSAText");

        // The button spans y 360 to 480, just inside the bottom edge at 500.
        if (GUI.Button(new Rect(-150, 360, 300, 120), "Back"))
        {
            // Loading a scene this way replaces the current one, so this object goes with it.
            SceneManager.LoadScene("Menu");
        }
    }
}
