/*
 * Shows a paid offer that keeps the game paused while it is drawn. Start finds the player or
 * destroys the object; OnGUI charges player.money and calls RemoveJunk, and either button restores
 * timeScale and destroys the event.
 */
using UnityEngine;

public class CleaningServiceEvent : MonoBehaviour {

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
		// Puts the GUI origin at the screen centre, scaled so 1000 units span the screen height;
		// at 1080 pixels high the scale is 1.08.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (Screen.width/2, Screen.height/2, 0), Quaternion.identity, new Vector3 (scale, scale, 1));
		
		// box guis
		if (skin) {
			GUI.skin = skin;
		} else {
			Debug.Log ("GUI skin object missing.");
		}

		// background
		GUI.TextArea(new Rect(-(500+10),-110, 1000+20, 200),"");

		// instructions
		GUI.Label(new Rect(-500,-100,1000,60), @"Hello, this is General Cleaning Service. For a $200 fee,", "CenterLabel");		
		GUI.Label(new Rect(-500, -40,1000,60), @"we can remove up to 20 low-value junk items.", "CenterLabel");
		GUI.Label(new Rect(-500, 20, 1000,60), @"would you like to use our services?", "CenterLabel");
		if (GUI.Button (new Rect (-250, 200, 200, 100), "Yes")) {
			if (player.money>=200)
			{
				player.money-=200;
				player.PlayMoneySound(); // default action uses money sound
				
				RemoveJunk();

				Time.timeScale = 1;
				
				Destroy(gameObject);		
			}
			else
			{
				// The offer stays open and the game stays paused, so the player can still choose
				// No.
				player.SetErrorMessage("I can't afford to pay for cleaning service.");
			}
		}	
		if (GUI.Button (new Rect (50, 200, 200, 100), "No")) {
			Time.timeScale = 1;
			Destroy (gameObject);
		}
		
	}

	private void RemoveJunk()
	{
		int removedCount = 0;
		int score = player.score;
		Object[] junkObjects = FindObjectsOfType(typeof(Junk));
		foreach (Object junkObject in junkObjects)
		{
			Junk junk = junkObject as Junk;
			if (junk.money <= 1)
			{
				junk.CleaningServiceGetRidOfIt();
				// Only items worth 1 or less count, and the loop stops at 20; with 30 such items
				// on the floor, 10 remain.
				if (++removedCount >= 20)
					break;
			}
		}
		// The gain is measured as a difference because each CleaningServiceGetRidOfIt adds the
		// item's clutter to player.score directly.
		player.SetGameMessage("Cleaning service increases score by " + (player.score - score));
	}

}
