using UnityEngine;

/// <summary>
/// A class to display status information about the current scene and the total level load.
/// </summary>
public class LoadingStatusGUI : MonoBehaviour
{
   /// <summary>
   /// The estimated total number of bytes to download at design time.
   /// </summary>
   private const float _totalBytes = 20661774.0f;
   
   /// <summary>
   /// Whether overall load progress should be displayed.
   /// </summary>
   public bool showOverallStatus = true;
   
   /// <summary>
   /// A texture to display a loading bar. If unspecified, no bar will be displayed.
   /// </summary>
   public Texture2D barTexture;
   
   /// <summary>
   ///  Whether a scene-specific status should be shown in addition to the overall status.
   /// </summary>
   public bool showSceneStatus;
   
   /// <summary>
   /// The scene to display status for, if showSceneStatus is true.
   /// </summary>
   public string statusScene;
   
   public GUISkin skin;
   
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

      GUI.depth = -10;
      // Nothing is drawn until some bytes have been streamed.
      int bytes = Application.streamedBytes;
      
      if (bytes > 0)
      {
	 if (showOverallStatus)
	 {
	    // The last scene's stream progress is used for the whole download. The value runs from 0
	    // to 1, so 0.45 shows as 45%.
	    float percent = Application.GetStreamProgressForLevel(Application.levelCount - 1) * 100f;
   	 
	    if (percent < 100f)
	    {
	       // Cycles one to three dots once per second. At 4.5 seconds, 4.5 % 3 = 1.5, which
	       // truncates to 1, giving two dots.
	       string loadSpec = "Loading" + string.Empty.PadRight((int)(Time.timeSinceLevelLoad % 3) + 1, '.');

	       GUI.Label(new Rect(-865.0f, 400.0f, 320.0f, 80.0f), string.Empty, "textArea");
	       // Both labels share one rect, one aligned left and one right.
	       GUI.Label(new Rect(-850.0f, 415.0f, 290.0f,  40.0f), loadSpec, "ScoreLabel");
	       GUI.Label(new Rect(-850.0f, 415.0f, 290.0f,  40.0f), percent.ToString("#,##0") + "%", "RightLabel");

	       if (barTexture != null)
	       {
		  // The bar grows to 290 units at 100%; at 45% it is 130.5 units.
		  float length = 290.0f * percent / 100f;
		  GUI.DrawTexture(new Rect(-850.0f, 460.0f, length, 10.0f), barTexture);
	       }
	    }
	 }
	 
	 if (showSceneStatus)
	 {
	    // The scene bar works the same way but grows to 570 units.
	    float scenePercent = Application.GetStreamProgressForLevel(statusScene) * 100f;
	    
	    if (scenePercent < 100f)
	    {
	       GUI.Label(new Rect(-300.0f, -80.0f, 600.0f, 160.0f), string.Empty, "textArea");
	       GUI.Label(new Rect(-300.0f, -80.0f, 600.0f, 160.0f), string.Empty, "textArea");
	       GUI.Label(new Rect(-200.0f, -80.0f, 400.0f,  80.0f), "Loading...", "CenterLabel");
	       GUI.Label(new Rect(-300.0f,  10.0f, 600.0f,  40.0f), scenePercent.ToString("#,##0") + "%", "CenterLabel");

	       if (barTexture != null)
	       {
		  float length = 570.0f * scenePercent / 100f;
		  GUI.DrawTexture(new Rect(-285.0f, 55.0f, length, 10.0f), barTexture);
	       }
	    }
	 }
      }
   }
}
