using UnityEngine;

/// <summary>
/// Display the company logo.
/// </summary>
public class SplashGUI : MonoBehaviour
{
   /// <summary>
   /// A GUI skin to apply.
   /// </summary>
   public GUISkin skin;
   
   /// <summary>
   /// The logo to display.
   /// </summary>
   public Texture2D logo;
   
   /// <summary>
   /// The amount of time to display the Splash.
   /// </summary>
   public float splashTime;
   
   /// <summary>
   /// The amount of time remaining to display the splash.
   /// </summary>
   private float splashTimer;
   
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
   
   void Start()
   {
      splashTimer = splashTime;
   }
   
   /// <summary>
   /// Update state.
   /// </summary>
   void Update()
   {
      // The same object must carry a SceneTransition, because it is read every frame.
      SceneTransition trans = (SceneTransition)GetComponent(typeof(SceneTransition));
      
      splashTimer -= Time.deltaTime;
      
      // Once time runs out, this is called every frame. With a SceneManager present, the repeats
      // only set the same pending scene again.
      if (splashTimer < 0f)
	 SceneManager.LoadScene("Menu");
      else
      {
	 // A finished transition is reset to untriggered, so it must be triggered again to run.
	 if (trans.completed)
	    trans.Clear();
      }
   }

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
      
      // The logo is 600 by 600 virtual units, centred horizontally.
      GUI.DrawTexture(new Rect(-300.0f, -340.0f, 600.0f, 600.0f), logo);

      GUI.Label(new Rect(-300.0f, 260.0f, 600.0f, 80.0f), "Presents", "CenterLabel");
   }
}
