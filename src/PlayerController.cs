using UnityEngine;

/// <summary>
/// Main controller for player input. Used to manage player movement, mouse view, and collecting/discarding junk.
/// </summary>
public class PlayerController : MonoBehaviour
{
   /// <summary>
   /// The walk speed.
   /// </summary>
   public float walkSpeed;
   
   /// <summary>
   /// The turn speed.
   /// </summary>
   public float turnSpeed;
   
   /// <summary>
   /// The GUI skin.
   /// </summary>
   public GUISkin skin;
   
   /// <summary>
   /// The sound made when trashing an object.
   /// </summary>
   public AudioClip trashSound;
   
   /// <summary>
   /// The sound made on an unpermitted input.
   /// </summary>
   public AudioClip errorSound;
   
   /// <summary>
   /// The sound made when gaining money.
   /// </summary>
   public AudioClip moneySound;
   
   /// <summary>
   /// The sound made when a goal is completed.
   /// </summary>
   public AudioClip bonusSound;
   
   /// <summary>
   /// The amount of stuff the player is willing to lose.
   /// </summary>
   public int willingness;
   
   /// <summary>
   /// The amount of money the player has earned.
   /// </summary>
   public int money;
   
   /// <summary>
   /// The player's current game score.
   /// </summary>
   public int score;
   
   /// <summary>
   /// The score the player must reach before winning.
   /// </summary>
   public int winScore = 10000;
   
   /// <summary>
   /// Whether this is the first frame this script has run.
   /// </summary>
   private bool firstFrame = true;
   
   /// <summary>
   /// The amount of time that has elapsed since the player reached winScore.
   /// </summary>
   public float winTime;

   /// <summary>
   /// The junk (if any) that the player is currently examining.
   /// </summary>
   public Junk selectedJunk;
   
   /// <summary>
   /// The current error message being displayed (if any).
   /// </summary>
   public string errorMessage;
   
   /// <summary>
   /// The amount of time that the current error message should continue to be displayed.
   /// </summary>
   public float errorTimer;
   
   /// <summary>
   /// The messages to possibly display if the player is unwilling to destroy a selected junk.
   /// </summary>
   public string[] needMessages = new string[]{"I think I'll need this later.", "I really don't want to get rid of this.", "I'm going to use that for a project.", "I don't think I can do without that."};
   
   /// <summary>
   /// The messages to possibly display if the player is willing to sell a selected junk.
   /// </summary>
   public string[] sellMessages = new string[]{"For the right price, I can part with that.", "Maybe this can go on eJunk.", "I don't really want to lose this, but I could use the money.", "Hmm. Maybe I should sell this."};

   /// <summary>
   /// The messages to possibly display if the player is willing to destroy a selected junk.
   /// </summary>
   public string[] trashMessages = new string[]{"I'm ready to part with this.", "Let's go ahead and throw this away.", "What purpose was this serving again?", "Maybe this should go in the trash."};
   
   /// <summary>
   /// The messages to display if destroying junk would decrease the player's willingness.
   /// </summary>
   public string[] willDownMessages = new string[]{"I think I need to think about this one more.", "I'd like to keep this. For now.", "If I still haven't used this in a bit, maybe I'll get rid of it.", "I'm really torn about getting rid of this."};
   
   /// <summary>
   /// The feeling message (if any) that the player is currently displaying.
   /// </summary>
   public string feelingMessage;

   /// <summary>
   /// The amount of clockwise rotation about the Y axis.
   /// </summary>
   public float heading;
   
   /// <summary>
   /// The amount of clockwise rotation about the X axis.
   /// </summary>
   public float pitch;

   /// <summary>
   /// The type of junk that is the current goal. Player earns a small bonus if enough accumulated before time runs out.
   /// </summary>
   public string goalJunkType;

   /// <summary>
   /// The amount of time remaining to gather the goal amount. Also used to determine whether a goal is active. 0 means not active.
   /// </summary>
   public float goalTimeRemaining;
   
   /// <summary>
   /// The amount of junk needed to complete the goal.
   /// </summary>
   public int goalCountRemaining;
   
   /// <summary>
   /// A message currently displaying a message about the game. Typically this is about reaching a goal.
   /// </summary>
   public string gameMessage;
   
   /// <summary>
   /// The time remaining to display gameMessage (if it is set).
   /// </summary>
   public float gameMessageTimer;
   
   /// <summary>
   /// The mouse position during the previous frame.
   /// </summary>
   private Vector2 lastMousePosition;

   /// <summary>
   /// Performs initialization before Update().
   /// </summary>
   void Start()
   {
   }
   
   /// <summary>
   /// Called once per physics step.
   /// </summary>
   void FixedUpdate()
   {
      // While time is stopped, firstFrame is set again, so the next Update ignores a Fire1 press.
      if (Time.timeScale == 0f)
         firstFrame = true;
   }
   
   /// <summary>
   /// Called when objects should be updated.
   /// </summary>
   void Update()
   {
      // The timers run below zero freely, because they are only ever compared with "greater than
      // 0".
      errorTimer -= Time.deltaTime;
      gameMessageTimer -= Time.deltaTime;
      
      // A goal is active only while time remains. It may expire with nothing shown; only
      // completion gives a message and bonus.
      if (goalTimeRemaining > 0f)
      {
	 goalTimeRemaining -= Time.deltaTime;
	 
	 if (goalCountRemaining <= 0)
	 {
	    SetGameMessage("Goal Completed! 250 bonus points awarded.");
	    PlayBonusSound();
	    // Zeroing the time ends the goal, so the 250-point bonus is paid once per goal.
	    goalTimeRemaining = 0f;
	    score += 250;
	 }
      }
      
      // Movement and picking happen only while no junk panel is open.
      if (selectedJunk == null)
      {
	 float accelerate = Input.GetAxis("Vertical");
	 float steerAxis = Input.GetAxis("Horizontal");
	 
	 float pitchAxis = 0f;
	 float steerMouse = 0f;
	 
	 // Mouse look needs the right or middle button held. A drag of 40 pixels gives a steer value
	 // of 5.
	 if (Input.GetMouseButton(1) || Input.GetMouseButton(2))
	 {
	    steerMouse += (Input.mousePosition.x - lastMousePosition.x) / 8f;
	    pitchAxis += (Input.mousePosition.y - lastMousePosition.y) / 8f;
	 }
	 // The last position updates every frame, even without dragging, so pressing a button later
	 // gives no sudden jump.
	 lastMousePosition = Input.mousePosition;
	 
	 // Axis values within 0.3 of zero are ignored. Keys turn at a steady turnSpeed degrees per
	 // second using only the sign, while mouse turning scales with the drag.
	 if (Mathf.Abs(steerAxis) > 0.3f)
	    heading += turnSpeed * Time.deltaTime * Mathf.Sign(steerAxis);
	 
	 if (Mathf.Abs(steerMouse) > 0.3f)
	    heading += turnSpeed * Time.deltaTime * steerMouse;
	    
	 if (Mathf.Abs(accelerate) > 0.3f)
	    transform.position += Quaternion.Euler(0, heading, 0) * Vector3.forward * walkSpeed * Time.deltaTime * Mathf.Sign(accelerate);
	 
	 // Keeps the player inside the room: x within ±3.6 and z within ±4.1.
	 if (transform.position.x < -3.6f) transform.position = new Vector3(-3.6f, transform.position.y, transform.position.z);
	 if (transform.position.x > 3.6f) transform.position = new Vector3(3.6f, transform.position.y, transform.position.z);
	 if (transform.position.z < -4.1f) transform.position = new Vector3(transform.position.x, transform.position.y, -4.1f);
	 if (transform.position.z > 4.1f) transform.position = new Vector3(transform.position.x, transform.position.y, 4.1f);

	 if (Mathf.Abs(pitchAxis) > 0.3f)
	    pitch += turnSpeed * Time.deltaTime * pitchAxis;
	    
	 // Pitch is held within ±70 degrees.
	 if (pitch > 70f) pitch = 70f;
	 if (pitch < -70f) pitch = -70f;
	 
	 // The rotation is rebuilt each frame from the stored angles rather than added to the current
	 // one.
	 transform.localRotation = Quaternion.Euler(pitch, heading, 0);
	 
	 // Skips a click on the first frame, or after a pause, so the click that closed a panel does
	 // not pick up junk.
	 if (Input.GetButtonDown ("Fire1") && !firstFrame)
	 {
	    GameObject clickedObject = GetClickedObject();
	    
	    if (clickedObject != null)
	    {
	       Junk junk = clickedObject.GetComponent<Junk>();
	       
	       if (junk != null)
	       {
		  selectedJunk = junk;
	       }
	    }
	 }
      }
      firstFrame = false;
   }
   
   /// <summary>
   /// Draw the GUI.
   /// </summary>
   void OnGUI()
   {
      // IMGUI is laid out in a virtual space 1000 units tall with the origin at the screen centre.
      // At 1920x1080 the scale is 1.08 and x spans about ±889 units, so rects with negative x sit
      // left of centre.
      float scale = Screen.height / 1000.0f;
      
      GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width / 2.0f, Screen.height / 2.0f, 0), Quaternion.identity, new Vector3(scale, scale, 1.0f));
      
      if (skin)
         GUI.skin = skin;
      else
         Debug.Log("GUI skin object missing.");

      // Junk flagged as destroyed elsewhere drops out of the selection before anything reads it.
      if (selectedJunk != null && selectedJunk.isDestroyed)
	 selectedJunk = null;

      // An empty label in the "textArea" style is the background panel. It is drawn before the
      // text so the text lands on top.
      GUI.Label(new Rect(-785.0f, -485.0f, 320.0f, 200.0f), string.Empty, "textArea");

      GUI.Label(new Rect(-775.0f, -475.0f, 300.0f, 60.0f), "Score: " + score.ToString("#,##0"), "ScoreLabel");
      GUI.Label(new Rect(-775.0f, -415.0f, 300.0f, 60.0f), "Will: " + willingness.ToString("#,##0"), "ScoreLabel");
      GUI.Label(new Rect(-775.0f, -355.0f, 300.0f, 60.0f), "Money: " + money.ToString("C0"), "ScoreLabel");
      
      if (gameMessageTimer > 0f)
      {
	 GUI.Label(new Rect(-465.0f, -405.0f, 930.0f, 80.0f), string.Empty, "textArea");
	 GUI.Label(new Rect(-450.0f, -395.0f, 910.0f, 60.0f), gameMessage, "CenterLabel");
      }

      if (goalTimeRemaining > 0f)
      {
	 GUI.Label(new Rect(465.0f, -405.0f, 320.0f, 140.0f), string.Empty, "textArea");
	 GUI.Label(new Rect(475.0f, -395.0f, 300.0f, 60.0f), goalCountRemaining + " " + goalJunkType, "RightLabel");
	 GUI.Label(new Rect(475.0f, -335.0f, 300.0f, 60.0f), goalTimeRemaining.ToString("0.0"), "RightLabel");
      }

      if (errorTimer > 0f)
      {
	 GUI.Label(new Rect(-510.0f, 390.0f, 1020.0f, 80.0f), string.Empty, "textArea");
	 GUI.Label(new Rect(-500.0f, 400.0f, 1020.0f, 60.0f), errorMessage, "ErrorLabel");
      }
      
      // Winning needs a score of at least winScore, and a winScore of 0 turns the check off.
      // Both buttons set it to 0, so the win panel appears only once.
      if (score >= winScore && winScore != 0)
      {
	 // Stopping time freezes goal timers and movement. It also hides the junk panel, which is
	 // drawn only while timeScale is above 0.
	 Time.timeScale = 0f;
	 
	 GUI.Label(new Rect(-510.0f, -130.0f, 1020.0f, 140.0f), string.Empty, "textArea");
	 GUI.Label(new Rect(-500.0f, -120.0f, 1000.0f, 60.0f), "Congratulations! You are well on your way to a", "CenterLabel");
	 GUI.Label(new Rect(-500.0f, -60.0f, 1000.0f, 60.0f), "minimalist lifestyle. Enjoy your newfound freedom!", "CenterLabel");
	 
	 if (GUI.Button(new Rect(-400.0f, 100.0f, 350.0f, 100.0f), "Restart"))
	 {
	    winScore = 0;
	    // Time.timeScale is global and carries over to the loaded scene, so it is restored before
	    // loading.
	    Time.timeScale = 1f;
	    SceneManager.LoadScene("Playfield");
	 }

	 if (GUI.Button(new Rect(50.0f, 100.0f, 350.0f, 100.0f), "Keep Playing"))
	 {
	    Time.timeScale = 1f;
	    winScore = 0;
	 }
      }
      
      // Clearing the feeling message on deselection makes the next selection roll a new random
      // message.
      if (selectedJunk == null)
	 feelingMessage = null;

      if (selectedJunk != null && Time.timeScale > 0f)
      {
	 // OnGUI runs several times per frame, so the random message is picked once per selection
	 // rather than on every call.
	 if (feelingMessage == null)
	    feelingMessage = EvaluateFeeling(selectedJunk);

	 GUI.Label(new Rect(-260.0f, -430.0f, 520.0f, 560.0f), string.Empty, "textArea");
	 GUI.Label(new Rect(-200.0f, -420.0f, 400.0f, 60.0f), selectedJunk.junkType, "CenterLabel");

	 if (selectedJunk.icon != null)
	    GUI.DrawTexture(new Rect(-200.0f, -360.0f, 400.0f, 400.0f), selectedJunk.icon);

	 GUI.Label(new Rect(-250.0f, 40.0f, 500.0f, 60.0f), selectedJunk.flavorText, "FlavorText");
	 
	 GUI.Label(new Rect(-510.0f, 140.0f, 1020.0f, 80.0f), string.Empty, "textArea");
	 
	 if (selectedJunk.isSelling)
	 {
	    GUI.Label(new Rect(-500.0f, 150.0f, 1000.0f, 60.0f), "This item is listed on eJunk.", "CenterLabel");
	 }
	 else
	 {
	    GUI.Label(new Rect(-500.0f, 150.0f, 1000.0f, 60.0f), feelingMessage, "CenterLabel");
	 }

	 if (GUI.Button(new Rect(-350.0f, 230.0f, 200.0f, 100.0f), "Keep") || Input.GetKeyDown(KeyCode.Escape))
	 {
	    selectedJunk = null;
	 }
	 GUI.Label(new Rect(-350.0f, 310.0f, 200.0f, 100.0f), "[ESC]", "CenterLabel");
	 
	 // While a goal runs, the same action is labelled "Give"; its effect is the same.
	 string trashButtonText = goalTimeRemaining > 0f ? "Give" : "Trash";
	 
	 if (GUI.Button(new Rect(-100.0f, 230.0f, 200.0f, 100.0f), trashButtonText) || Input.GetKeyDown(KeyCode.Space))
	 {
	    if (CanTrash(selectedJunk))
	    {
	       // Only junk of the goal type counts toward the goal, but other junk can still be
	       // trashed.
	       if (goalTimeRemaining > 0f && selectedJunk.junkType == goalJunkType)
		  goalCountRemaining--;
	       
	       selectedJunk.GetRidOfIt(0);
	       AudioSource.PlayClipAtPoint(trashSound, Vector3.zero, 0.5f);
	       selectedJunk = null;
	    }
	    else
	    {
	       errorMessage = "That's too important to me!";
	       errorTimer = 3f;
	       AudioSource.PlayClipAtPoint(errorSound, Vector3.zero, 0.25f);
	    }
	 }
	 GUI.Label(new Rect(-100.0f, 310.0f, 200.0f, 100.0f), "[Space]", "CenterLabel");

	 if (GUI.Button(new Rect(150.0f, 230.0f, 200.0f, 100.0f), "Sell") || Input.GetKeyDown(KeyCode.E))
	 {
	    if (CanSell(selectedJunk))
	    {
	       // Selling only marks the junk as listed and closes the panel; the junk stays in place.
	       selectedJunk.isSelling = true;
	       selectedJunk = null;
	    }
	    else
	    {
	       errorMessage = "That's too important to me!";
	       errorTimer = 3f;
	       AudioSource.PlayClipAtPoint(errorSound, Vector3.zero, 0.25f);
	    }
	 }
	 GUI.Label(new Rect(150.0f, 310.0f, 200.0f, 100.0f), "[E]", "CenterLabel");
      }
   }
   
   /// <summary>
   /// Play the sound made when money is earned.
   /// </summary>
   public void PlayMoneySound()
   {
      AudioSource.PlayClipAtPoint(moneySound, Vector3.zero, 1f);
   }

   /// <summary>
   /// Play the sound made when a goal is completed.
   /// </summary>
   public void PlayBonusSound()
   {
      AudioSource.PlayClipAtPoint(bonusSound, Vector3.zero, 1f);
   }

   /// <summary>
   /// Shows a game message for 3 seconds.
   /// </summary>
   public void SetGameMessage(string message)
   {
      gameMessage = message;
      gameMessageTimer = 3f;
   }
   
   /// <summary>
   /// Shows an error for 3 seconds with a sound.
   /// </summary>
   public void SetErrorMessage(string message)
   {
      errorMessage = message;
      errorTimer = 3f;
      AudioSource.PlayClipAtPoint(errorSound, Vector3.zero, 0.25f);
   }
   
   /// <summary>
   /// Determines whether trashing a specific junk would be in character for the player.
   /// </summary>
   private bool CanTrash(Junk junk)
   {
      // Trashing needs willingness of at least five times the sentiment. With sentiment 4,
      // willingness must be 20 or more.
      return willingness >= junk.sentiment * 5;
   }
   
   /// <summary>
   /// Determines whether selling a specific junk would be in character for the player.
   /// </summary>
   private bool CanSell(Junk junk)
   {
      // The junk's money lowers the bar for selling. With sentiment 4 and money 15, willingness of
      // 5 is enough.
      return willingness >= junk.sentiment * 5 - junk.money;
   }
   
   /// <summary>
   /// Determines the message describing the player's feelings about trashing/selling a specific junk.
   /// </summary>
   private string EvaluateFeeling(Junk junk)
   {
      // With money of 0 or more, junk that cannot be sold cannot be trashed either, so that case
      // is checked first.
      if (!CanSell(junk))
	 return needMessages[Random.Range(0, needMessages.Length)];
      
      if (!CanTrash(junk))
      {
	 // A positive effect leads to the sell or trash message; zero or below leads to a hesitant
	 // message.
	 int effect = junk.GetEffectOnWillingness(willingness, junk.money);
	 
	 if (effect > 0)
	    return sellMessages[Random.Range(0, sellMessages.Length)];
	 else
	    return willDownMessages[Random.Range(0, willDownMessages.Length)];
      }
      else
      {
	    int effect = junk.GetEffectOnWillingness(willingness, 0);
	    
	    if (effect > 0)
	       return trashMessages[Random.Range(0, trashMessages.Length)];
	    else
	       return willDownMessages[Random.Range(0, willDownMessages.Length)];
      }
   }
   
   /// <summary>
   /// Determine the game object (if any) the user clicked on.
   /// </summary>
   private GameObject GetClickedObject()
   {
      RaycastHit hit;
      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
      
      // The reach is 2 units, and only the first collider hit counts, so anything in front of junk
      // blocks it.
      if (Physics.Raycast(ray, out hit, 2.0f))
      {
	 return hit.transform.gameObject;
      }
      else
      {
	 return null;
      }
   }
}
