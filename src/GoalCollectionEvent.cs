using UnityEngine;

/// <summary>
/// Visitor that sets a timed collection goal on the player from the current willingness.
/// </summary>
public class GoalCollectionEvent : MonoBehaviour {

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

		// The goal is written to the player in Start, so it is already set when OnGUI first shows
		// the count.
		SetGoal();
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
		GUI.TextArea(new Rect(-(500+10),-110, 1000+20, 200),"");

		// instructions
		GUI.Label (new Rect (-500, -100, 1000, 60), @"Hello, I need " + player.goalCountRemaining + " " + player.goalJunkType + "s", "CenterLabel");		
		GUI.Label (new Rect (-500, -40, 1000, 60), @"for a project, and I heard you might be able to help.", "CenterLabel");
		GUI.Label (new Rect (-500, 20, 1000, 60), @"Can you spare some? (Timed, awards 250 bonus points)", "CenterLabel");

		if (GUI.Button (new Rect (-150, 200, 300, 100), "I'll Check")) {
			Time.timeScale = 1;
			Destroy (gameObject);
		}
		
	}

	/// <summary>
	/// Each willingness band asks only for a type the player is assumed willing to part with. The
	/// bands are checked in rising order, so the order matters.
	/// </summary>
	void SetGoal()
	{
		// goal of what type of junk and how many of it
		// make the type weigh against the player's willingness to part with the goods, we don't want the player
		// to get stuck unable to complete a goal.
		if (player.willingness < 20)
		{
			player.goalJunkType = "Cup";
			player.goalCountRemaining = 20;
			player.goalTimeRemaining = 30;
		}
		else if (player.willingness < 35)
		{
			player.goalJunkType = "Soda Bottle";
			player.goalCountRemaining = 15;
			player.goalTimeRemaining = 30;
		}
		else if (player.willingness < 60)
		{
			player.goalJunkType = "Newspaper";
			player.goalCountRemaining = 25;
			player.goalTimeRemaining = 30;
		}
		else if (player.willingness < 135)
		{
			player.goalJunkType = "Faded Jeans";
			player.goalCountRemaining = 10;
			player.goalTimeRemaining = 30;
		}
		else if (player.willingness < 260)
		{
			player.goalJunkType = "Radio";
			player.goalCountRemaining = 10;
			player.goalTimeRemaining = 30;
		}
		else
		{
			// power to get rid of everything
			player.goalJunkType = "TV";
			player.goalCountRemaining = 5;
			player.goalTimeRemaining = 20;
		}
	}

}
