using UnityEngine;

/// <summary>
/// Scene manager. Loads scenes with fading. Drives the loading screen.
/// </summary>
public class SceneManager : MonoBehaviour
{
   /// <summary>
   /// Whether a scene is being loaded.
   /// </summary>
   private bool isLoading;
   
   /// <summary>
   /// Whether the old scene is fading out.
   /// </summary>
   private bool fading;
   
   /// <summary>
   /// The name of the next scene to load.
   /// </summary>
   private string nextScene;
   
   /// <summary>
   /// Whether the menu music should be destroyed.
   /// </summary>
   private bool destroyMusic;
   
   /// <summary>
   /// The speed used to fade out a scene.
   /// </summary>
   public float faderSpeed = 1f;

   /// <summary>
   /// Load the scene.
   /// </summary>
   /// <param name="scene"> The name of the next scene to display.</param>
   public static void LoadScene(string scene)
   {
      LoadScene(scene, false);
   }
   
   /// <summary>
   /// Load the scene.
   /// </summary>
   /// <param name="scene"> The name of the next scene to display.</param>
   /// <param name="destroyMusic">Whether to destroy the menu music.</param>
   public static void LoadScene(string scene, bool destroyMusic)
   {
      // Without a SceneManager in the scene, the load happens at once, with no fade and no wait
      // for streaming.
      SceneManager manager = (SceneManager)FindObjectOfType(typeof(SceneManager));
      
      if (manager != null)
	 manager.LoadSceneInternal(scene, destroyMusic);
      else
      {
	 if (destroyMusic)
	 {
	    MenuMusic music = (MenuMusic)FindObjectOfType(typeof(MenuMusic));
	    if (music != null)
	       GameObject.Destroy(music.gameObject);
	 }
	 
	 LoadLevel(scene);
      }
   }

   /// <summary>
   /// Called when the script starts.
   /// </summary>
   void Start()
   {
   }
   
   /// <summary>
   /// Called each frame.
   /// </summary>
   void Update()
   {
      // Loading runs in three steps: wait until the scene can load, fade out, then load once the
      // fade completes.
      if (isLoading)
      {
	 if (!fading && IsLevelReady(nextScene))
	 {
	    FadeOut();
	 }
	 else
	 {
	    // While waiting, the loading screen is told which scene to track.
	    LoadingStatusGUI loadGUI = (LoadingStatusGUI)FindObjectOfType(typeof(LoadingStatusGUI));
	    
	    if (loadGUI != null)
	    {
	       loadGUI.statusScene = nextScene;
	       loadGUI.showSceneStatus = true;
	    }
	 }
	 
	 if (fading)
	 {
	    SceneTransition trans = (SceneTransition)GetComponent(typeof(SceneTransition));
	    
	    // Without a SceneTransition, the load happens as soon as the scene is ready.
	    if (trans == null || trans.completed)
	    {
	       if (destroyMusic)
	       {
		  MenuMusic music = (MenuMusic)FindObjectOfType(typeof(MenuMusic));
		  if (music != null)
		     GameObject.Destroy(music.gameObject);
	       }
	       
	       LoadLevel(nextScene);
	    }
	 }
      }
   }
   
   /// <summary>
   /// Internal scene load.
   /// </summary>
   /// <param name="scene"> The name of the next scene to display.</param>
   /// <param name="destroyMusic">Whether to destroy the menu music.</param>
   private void LoadSceneInternal (string scene, bool destroyMusic)
   {
      nextScene = scene;
      this.destroyMusic = destroyMusic;
      isLoading = true;
   }
   
   /// <summary>
   /// Do a fade-out.
   /// </summary>
   private void FadeOut()
   {
      fading = true;
      // Clear resets triggered to false, so it must run before triggered is set.
      SceneTransition trans = (SceneTransition)GetComponent(typeof(SceneTransition));
      
      if (trans)
      {
	 trans.transitionType = TransitionType.FadeOut;
	 trans.speed = faderSpeed;
	 trans.Clear();
	 trans.triggered = true;
      }
   }
   
   /// <summary>
   /// Load the level.
   /// </summary>
   /// <param name="sceneName">The name of the scene to load.</param>
   private static void LoadLevel(string sceneName)
   {
      // A scene that is unknown or not yet streamed is skipped without any error.
      if (Application.CanStreamedLevelBeLoaded(sceneName))
      {
	 Application.LoadLevel(sceneName);
      }
   }
   
   /// <summary>
   /// Determine whether a scene is ready to be loaded.
   /// </summary>
   /// <param name="sceneName">The name of the scene to load.</param>
   public static bool IsLevelReady(string sceneName)
   {
      return Application.CanStreamedLevelBeLoaded(sceneName);
   }
}
