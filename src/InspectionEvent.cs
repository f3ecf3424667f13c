using UnityEngine;

/// <summary>
/// Visitor that demands a $250 fine or a 1000-point score loss. The game stays paused until one is
/// chosen.
/// </summary>
public class InspectionEvent : MonoBehaviour {

	public GUISkin skin;

	public PlayerController player;

	public AudioClip eventSound;

	// Use this for initialization
	void Start () {
	
		player = FindObjectOfType (typeof(PlayerController)) as PlayerController;
		if (player == null) {
			// cannot run without access to player controller
			Destroy(gameObject);
			return;   
		}

		// play sound associated with event
		if (eventSound!=null)
			AudioSource.PlayClipAtPoint (eventSound, Vector3.zero, .5f);

		// take skin from player
		skin = player.skin;

	}

	void OnGUI () {

		// pause game
		Time.timeScale = 0;
		
		// advanced guiTools matrix for managing different aspect ratios
		float scale = Screen.height / 1000f;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (Screen.width/2, Screen.height/2, 0), Quaternion.identity, new Vector3 (scale, scale, 1));
		
		// box guis
		if (skin) {
			GUI.skin = skin;
		} else {
			Debug.Log ("GUI skin object missing.");
		}

		// background
		GUI.TextArea(new Rect(-(600+10),-110, 1200+20, 200),"");

		// instructions
		GUI.Label (new Rect (-500, -100, 1000, 60), @"Hello, this is the city building inspector. We've received", "CenterLabel");		
		GUI.Label (new Rect (-500, -40, 1000, 60), @"numerous complaints about your property. You can pay a fine", "CenterLabel");
		GUI.Label (new Rect (-500, 20, 1000, 60), @"of $250, or have your score reduced by 1,000.", "CenterLabel");

		if (GUI.Button (new Rect (-350, 200, 300, 100), "Pay Fine")) {
			if (player.money>=250)
			{
				player.money-=250;
				player.PlayMoneySound(); // default action uses money sound
				
				Time.timeScale = 1;
				
				Destroy(gameObject);		
			}
			else
			{
				player.SetErrorMessage("I don't have enough money to pay the fine.");
			}
		}	
		// This option is always available, even with no money, and score can go negative.
		if (GUI.Button (new Rect (50, 200, 300, 100), "- Score")) {
			player.score -= 1000;
			Time.timeScale = 1;
			Destroy (gameObject);
		}
		
	}
}
