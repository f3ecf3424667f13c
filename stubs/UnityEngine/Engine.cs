// A stand-in for the Unity engine: the player loop that runs the scripts. The program that plays
// the engine's part registers the scenes, builds prefabs, sets the input and runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
   /// <summary>
   /// Runs frames: Start for new scripts, then FixedUpdate, Update and OnGUI of each live script in
   /// creation order, then pending destroys, then a pending level load.
   /// </summary>
   public static class Engine
   {
      /// <summary>
      /// The length of one frame: 60 frames a second.
      /// </summary>
      public const float FrameLength = 1f / 60f;

      internal const int BytesPerLevel = 1000000;

      internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
      internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
      internal static readonly List<Object> pendingDestroys = new List<Object>();
      internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
      internal static string pendingLevel;

      internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
      internal static readonly HashSet<int> mouseButtons = new HashSet<int>();
      internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
      internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
      internal static Vector3 mousePosition;
      internal static string pressedButton;

      private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
      private static List<string> drawing;
      private static readonly List<string> sounds = new List<string>();

      /// <summary>
      /// Seconds of real time over which all the scenes arrive; 0 when all have arrived.
      /// </summary>
      public static float DownloadTime;

      /// <summary>
      /// What the last frame's OnGUI pass drew, in order.
      /// </summary>
      public static IReadOnlyList<string> LastGui { get; private set; } = new List<string>();

      /// <summary>
      /// Clears scenes, objects, time and input, as a new start of the engine.
      /// </summary>
      public static void Reset()
      {
         sceneObjects.Clear();
         behaviours.Clear();
         pendingDestroys.Clear();
         scenes.Clear();
         pendingLevel = null;
         axes.Clear();
         mouseButtons.Clear();
         buttonsDown.Clear();
         keysDown.Clear();
         mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
         pressedButton = null;
         sounds.Clear();
         LastGui = new List<string>();
         DownloadTime = 0f;
         Time.timeScale = 1f;
         Time.deltaTime = 0f;
         Time.realtimeSinceStartup = 0f;
         Time.timeSinceLevelLoad = 0f;
         AudioListener.volume = 1f;
      }

      /// <summary>
      /// Registers a scene, in build order, with the code that builds it.
      /// </summary>
      public static void RegisterScene(string name, Action build)
      {
         scenes.Add(new KeyValuePair<string, Action>(name, build));
      }

      /// <summary>
      /// Makes an object outside the scene, for Instantiate to copy.
      /// </summary>
      public static GameObject CreatePrefab(string name)
      {
         return new GameObject(name, false);
      }

      /// <summary>
      /// Destroys every object that DontDestroyOnLoad did not keep and builds the named scene.
      /// </summary>
      public static void LoadLevelNow(string name)
      {
         int index = scenes.FindIndex(s => s.Key == name);
         if (index < 0)
            return;
         foreach (GameObject go in sceneObjects.ToArray())
            if (!go.keepOnLoad)
               DestroyNow(go);
         Time.timeSinceLevelLoad = 0f;
         Application.loadedLevelName = name;
         scenes[index].Value();
      }

      public static void SetAxis(string axisName, float value)
      {
         axes[axisName] = value;
      }

      /// <summary>
      /// Sets the mouse position and the mouse buttons held.
      /// </summary>
      public static void SetMouse(Vector3 position, params int[] heldButtons)
      {
         mousePosition = position;
         mouseButtons.Clear();
         mouseButtons.UnionWith(heldButtons);
      }

      /// <summary>
      /// Presses a key in the next frame only.
      /// </summary>
      public static void PressKey(KeyCode key)
      {
         keysDown.Add(key);
      }

      /// <summary>
      /// Presses a virtual button, such as Fire1, in the next frame only.
      /// </summary>
      public static void PressButton(string buttonName)
      {
         buttonsDown.Add(buttonName);
      }

      /// <summary>
      /// Presses the GUI button with this text in the next frame only.
      /// </summary>
      public static void ClickGui(string text)
      {
         pressedButton = text;
      }

      /// <summary>
      /// The names of the clips played since the last call.
      /// </summary>
      public static List<string> TakeSounds()
      {
         List<string> played = new List<string>(sounds);
         sounds.Clear();
         return played;
      }

      /// <summary>
      /// Runs one frame.
      /// </summary>
      public static void Frame()
      {
         Time.deltaTime = FrameLength * Time.timeScale;
         Time.realtimeSinceStartup += FrameLength;
         Time.timeSinceLevelLoad += Time.deltaTime;

         List<MonoBehaviour> starting;
         while ((starting = behaviours.FindAll(b => !b.started && !b.destroyed)).Count > 0)
         {
            foreach (MonoBehaviour b in starting)
            {
               b.started = true;
               Send(b, "Start");
            }
         }

         Pass("FixedUpdate");
         Pass("Update");
         drawing = new List<string>();
         Pass("OnGUI");
         LastGui = drawing;
         drawing = null;

         foreach (Object o in pendingDestroys.ToArray())
            DestroyNow(o);
         pendingDestroys.Clear();

         if (pendingLevel != null)
         {
            string level = pendingLevel;
            pendingLevel = null;
            LoadLevelNow(level);
         }

         keysDown.Clear();
         buttonsDown.Clear();
         pressedButton = null;
      }

      internal static void Added(Component component)
      {
         if (!component.owner.inScene)
            return;
         MonoBehaviour behaviour = component as MonoBehaviour;
         if (behaviour != null)
         {
            behaviour.started = false;
            behaviours.Add(behaviour);
            Send(behaviour, "Awake");
         }
      }

      internal static float StreamedShare()
      {
         return DownloadTime <= 0f ? 1f : Math.Min(1f, Time.realtimeSinceStartup / DownloadTime);
      }

      internal static void PlaySound(AudioClip clip)
      {
         if (clip != null)
            sounds.Add(clip.name);
      }

      internal static void Draw(string text)
      {
         if (!string.IsNullOrEmpty(text) && drawing != null)
            drawing.Add(text);
      }

      private static void Pass(string message)
      {
         foreach (MonoBehaviour b in behaviours.ToArray())
            if (b.started && !b.destroyed)
               Send(b, message);
      }

      private static void DestroyNow(Object o)
      {
         if (o.destroyed)
            return;
         o.destroyed = true;
         if (o is GameObject go)
         {
            sceneObjects.Remove(go);
            go.transform.destroyed = true;
            foreach (Component c in go.components.ToArray())
               DestroyNow(c);
            return;
         }
         Component component = (Component)o;
         component.owner.components.Remove(component);
         behaviours.Remove(component as MonoBehaviour);
      }

      private static void Send(MonoBehaviour behaviour, string message)
      {
         KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(behaviour.GetType(), message);
         MethodInfo method;
         if (!messages.TryGetValue(key, out method))
         {
            for (Type t = key.Key; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
               method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            messages[key] = method;
         }
         try
         {
            method?.Invoke(behaviour, null);
         }
         catch (TargetInvocationException e)
         {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
         }
      }
   }
}
