/*
 * Keeps a master volume that lasts across scene loads: M toggles mute, the bracket keys step
 * volume by 0.1 within 0 to 1, and each change goes through SetVolume, which writes
 * AudioListener.volume and shows a volume panel for five seconds.
 */
using UnityEngine;

public class VolumeControl : MonoBehaviour
{
   public float volume = 1;
   
   public bool muted = false;
   
   public Texture2D barTexture;
   
   public GUISkin skin;
   
   private float showVolumeTimer = 0;
   
   void Start()
   {
      // Starting from the listener's level carries over a volume that was set before this object
      // started.
      volume = AudioListener.volume;
      DontDestroyOnLoad(this);
   }
   
   void Update()
   {
      showVolumeTimer -= Time.deltaTime;
      
      if (Input.GetKeyDown(KeyCode.M))
      {
	 muted = !muted;
	 SetVolume();
      }
      
      // Decrease volume
      if (Input.GetKeyDown(KeyCode.LeftBracket))
      {
	 volume -= 0.1f;
	 
	 if (volume < 0f)
	    volume = 0f;
	 
	 SetVolume();
      }
      
      // Increase volume
      if (Input.GetKeyDown(KeyCode.RightBracket))
      {
	 volume += 0.1f;
	 
	 if (volume > 1f)
	    volume = 1f;
	 
	 SetVolume();
      }
   }
   
   void OnGUI()
   {
      float scale = Screen.height / 1000.0f;
      
      GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width / 2.0f, Screen.height / 2.0f, 0), Quaternion.identity, new Vector3(scale, scale, 1.0f));

      if (skin)
         GUI.skin = skin;
      else
         Debug.Log("GUI skin object missing.");

      GUI.depth = -10;
      
      if (showVolumeTimer > 0f)
      {
	 // Scales 0 to 1 into 0 to 10 for the label, so 0.7 shows as 7.
	 float amount = volume * 10f;
	 
	 GUI.Label(new Rect(-160.0f, 400.0f, 320.0f, 80.0f), string.Empty, "textArea");
	 
	 if (muted)
	    GUI.Label(new Rect(-145.0f, 415.0f, 290.0f, 40.0f), "-Muted-", "CenterLabel");
	 else
	 {
	    GUI.Label(new Rect(-145.0f, 415.0f, 290.0f,  40.0f), "Volume", "ScoreLabel");
	    GUI.Label(new Rect(-145.0f, 415.0f, 290.0f,  40.0f), amount.ToString("#,##0"), "RightLabel");
	 }

	 if (barTexture != null)
	 {
	    // The bar ignores muted, so a muted volume of 0.5 still draws 145 units.
	    float length = 290.0f * volume;
	    GUI.DrawTexture(new Rect(-145.0f, 460.0f, length, 10.0f), barTexture);
	 }
      }
   }
   
   private void SetVolume()
   {
      // Muting writes 0 only to the listener and leaves volume unchanged, so unmuting restores the
      // earlier level.
      if (muted)
	 AudioListener.volume = 0f;
      else
	 AudioListener.volume = volume;
      
      showVolumeTimer = 5.0f;
   }
}
