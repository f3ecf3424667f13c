using UnityEngine;

/// <summary>
/// Main script for the Title screen.
/// </summary>
public class TitleGUI : MonoBehaviour
{
   /// <summary>
   /// A GUI skin to apply.
   /// </summary>
   public GUISkin skin;
   
   /// <summary>
   /// The amount of time to display the Splash.
   /// </summary>
   public float splashTime;
   
   /// <summary>
   /// The background texture.
   /// </summary>
   public Texture2D backdrop;
   
   /// <summary>
   /// Whether activation is in progress.
   /// </summary>
   private bool activating;
   
   /// <summary>
   /// Whether activation is complete.
   /// </summary>
   private bool activated;
   
   /// <summary>
   /// An error message to display.
   /// </summary>
   private string errorMsg;
   
   /// <summary>
   /// Whether to switch activation modes.
   /// </summary>
   private bool switchModes;

   /// <summary>
   /// Draw the GUI.
   /// </summary>
   void OnGUI()
   {
      float scale = Screen.height / 1000.0f;
      
      GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width / 2.0f, Screen.height / 2.0f, 0), Quaternion.identity, new Vector3(scale, scale, 1.0f));

      if (skin)
         GUI.skin = skin;
      else
         Debug.Log("GUI skin object missing.");
      
      // A fresh GUIStyle has none of the skin's padding or borders, so the backdrop stretches to
      // fill the whole rect.
      GUIStyle backStyle = new GUIStyle();
      backStyle.normal.background = backdrop;
      // 1777.8 by 1000 units covers a 16:9 screen: 1000 × 16 / 9 = 1777.8. A wider screen leaves
      // its side edges uncovered.
      GUI.Label(new Rect(-888.9f, -500.0f, 1777.8f, 1000.0f), string.Empty, backStyle);
      
      GUI.Label(new Rect(-500.0f, -250.0f, 1000.0f, 120.0f), "Dehoarder", "Title");
      
      // Play opens the instruction scene first, not the playfield.
      if (GUI.Button(new Rect(-200.0f, 70.0f, 400.0f, 200.0f), "Play"))
      {
	 SceneManager.LoadScene("Instruction");
      }
      
      // Scene names must match built scenes exactly, because unknown names are skipped silently.
      if (GUI.Button(new Rect(475.0f, 240.0f, 300.0f, 60.0f), "More Info"))
      {
	 SceneManager.LoadScene("PSA");
      }
      

      GUI.Label(new Rect(-785.0f, 360.0f, 770.0f, 200.0f), string.Empty, "textArea");

      GUI.Label(new Rect(-775.0f, 370.0f, 750.0f, 60.0f), "(C) 2013 Brightfield Games LTD", "ScoreLabel");
      GUI.Label(new Rect(-775.0f, 430.0f, 750.0f, 60.0f), "All Rights Reserved", "ScoreLabel");
      
      GUI.Label(new Rect(465.0f, 360.0f, 320.0f, 140.0f), string.Empty, "textArea");
      GUI.Label(new Rect(475.0f, 370.0f, 300.0f, 60.0f), "Version 1.0.0.3", "RightLabel");
      GUI.Label(new Rect(475.0f, 430.0f, 300.0f, 60.0f), "Ludum Dare 26", "RightLabel");
   }
}
