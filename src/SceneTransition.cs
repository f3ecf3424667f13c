using UnityEngine;

/// <summary>
/// FadeIn draws the texture fading from opaque to clear, and FadeOut from clear to opaque.
/// </summary>
public enum TransitionType
{
   FadeIn,
   FadeOut
}

/// <summary>
/// Scene transition. Used to create FadeIn and FadeOut transitions.
/// </summary>
public class SceneTransition : MonoBehaviour
{
   /// <summary>
   /// The texture to use when drawing the transition.
   /// </summary>
   public Texture2D transitionTexture;
   
   /// <summary>
   /// The type of transition.
   /// </summary>
   public TransitionType transitionType;
   
   /// <summary>
   /// The speed of the transition.
   /// </summary>
   public float speed = 1f;
   
   /// <summary>
   /// Whether the transition has been triggered.
   /// </summary>
   public bool triggered;
   
   /// <summary>
   /// Whether the transition should run when the game is paused.
   /// </summary>
   public bool runWhenPaused;
   
   /// <summary>
   /// Whether the transition completed.
   /// </summary>
   internal bool completed;
   
   /// <summary>
   /// The normalized position of the transition.
   /// </summary>
   internal float position;
   
   /// <summary>
   /// The time the triggered flag was first set to true.
   /// </summary>
   private float triggerTime;
   
   /// <summary>
   /// Draw the transition.
   /// </summary>
   void OnGUI()
   {
      if (triggered)
      {
	 switch (transitionType)
	 {
	 case TransitionType.FadeIn:
	    {
	       // A finished fade-in stops drawing. A finished fade-out keeps covering the screen at
	       // full opacity.
	       if (completed)
		  break;
	       
	       // A lower GUI.depth draws on top, so the fade covers GUI drawn at depth 0.
	       GUI.depth = -2;
	       GUI.color = new Color(1f, 1f, 1f, 1f - position);
	       GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), transitionTexture);
	    }
	    break;
	    
	 case TransitionType.FadeOut:
	    {
	       GUI.depth = -2;
	       GUI.color = new Color(1f, 1f, 1f, position);
	       GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), transitionTexture);
	    }
	    break;
	 }
      }
   }
   
   /// <summary>
   /// Update the transition position. Set completed = true when the transition ends.
   /// </summary>
   void Update()
   {
      if (triggered && !completed)
      {
	 // A triggerTime of 0 means the start has not been recorded yet; Clear sets it back to 0.
	 if (triggerTime == 0f)
	    triggerTime = Time.realtimeSinceStartup;
	 
	 // When running, position advances with scaled time. When paused, it comes from real time
	 // since the trigger, so speed 1 finishes in one real second.
	 if (Time.timeScale > 0f)
	    position += speed * Time.deltaTime;
	 else if (runWhenPaused && triggerTime > 0)
	    position = speed * (Time.realtimeSinceStartup - triggerTime);
	 
	 // Position is held at 1 and the transition is marked done.
	 if (position >= 1f)
	 {
	    position = 1f;
	    completed = true;
	 }
      }
   }
   
   /// <summary>
   /// Function to call if you want to restart the transition and run it again.
   /// </summary>
   public void Clear()
   {
      position = 0f;
      triggered = false;
      completed = false;
      triggerTime = 0f;
   }
}
