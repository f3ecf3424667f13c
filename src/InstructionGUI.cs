/*
 * Draws a static instructions screen over a backdrop image and loads the scene named Playfield
 * when Start is pressed. Everything is laid out in a virtual space 1000 units high centred on the
 * screen, so it scales with window height.
 */
using UnityEngine; 

using UnityEngine.SceneManagement;

public class InstructionGUI : MonoBehaviour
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
		GUI.matrix = Matrix4x4.TRS (new Vector3 (Screen.width/2, Screen.height/2, 0), Quaternion.identity, new Vector3 (scale, scale, 1));
		
		// box guis
		if (skin) {
			GUI.skin = skin;
		} else {
			Debug.Log ("GUI skin object missing.");
		}
		
		// backdrop
		GUIStyle backGroundStyle = new GUIStyle();
		backGroundStyle.normal.background = backdrop;
		// 1777.8 by 1000 is a 16:9 rectangle centred at the origin covering the full height; on
		// narrower screens its sides fall off screen.
		GUI.Label(new Rect(-888.9f, -500, 1777.8f,1000), "", backGroundStyle);

		// border
		GUI.TextArea(new Rect(-610, -460, 1220, 620),"");
		
		// instructions
		GUI.Label (new Rect (-550, -450, 1100, 60), @"Instructions for a Minimalist Lifestyle", "CenterLabel");		
		// Each line sits 60 units below the previous one, matching the 60-unit label height so
		// rows touch without overlapping.
		GUI.Label (new Rect (-550, -350, 1000, 60), @"- Use WASD to move.", "ScoreLabel");
		GUI.Label (new Rect (-550, -290, 1000, 60), @"- Left mouse button selects junk items strewn about.", "ScoreLabel");
		GUI.Label (new Rect (-550, -230, 1000, 60), @"- Right mouse button controls camera.", "ScoreLabel");
		GUI.Label (new Rect (-550, -170, 1000, 60), @"- The goal is to reach 10,000 points as quickly as possible.", "ScoreLabel");
		GUI.Label (new Rect (-550, -110, 1000, 60), @"- Sell or trash items to earn points.", "ScoreLabel");
		GUI.Label (new Rect (-550, -50, 1000, 60), @"- At first, your character will only be willing to part with garbage.", "ScoreLabel");
		GUI.Label (new Rect (-550, 10, 1000, 60), @"- Build your character's will by disposing of lesser items.", "ScoreLabel");
		GUI.Label (new Rect (-550, 70, 1000, 60), @"- Random events may present opportunities and/or cost money.", "ScoreLabel");
		
		if (GUI.Button (new Rect (-150, 200, 300, 150), "Start"))
		{
			// The name must match a scene in the build settings, otherwise loading fails at
			// runtime.
			SceneManager.LoadScene("Playfield");
		}
	}
}
