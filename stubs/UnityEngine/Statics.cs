// A stand-in for the Unity engine: random numbers, time, input, screen, log, lighting and levels.
using System;

namespace UnityEngine
{
   /// <summary>
   /// One seeded generator.
   /// </summary>
   public static class Random
   {
      private static System.Random generator = new System.Random();

      /// <summary>
      /// Sets the generator's seed.
      /// </summary>
      public static int seed
      {
         set { generator = new System.Random(value); }
      }

      /// <summary>
      /// A number from min up to max, max left out; min when max is not above min.
      /// </summary>
      public static int Range(int min, int max)
      {
         return max <= min ? min : generator.Next(min, max);
      }

      public static float Range(float min, float max)
      {
         return min + (max - min) * (float)generator.NextDouble();
      }

      /// <summary>
      /// A number from 0 to 1.
      /// </summary>
      public static float value { get { return (float)generator.NextDouble(); } }
   }

   public static class Time
   {
      /// <summary>
      /// The frame's length times timeScale.
      /// </summary>
      public static float deltaTime { get; internal set; }

      public static float timeScale = 1f;

      /// <summary>
      /// Unscaled time since the engine started.
      /// </summary>
      public static float realtimeSinceStartup { get; internal set; }

      /// <summary>
      /// Scaled time since the last level load.
      /// </summary>
      public static float timeSinceLevelLoad { get; internal set; }
   }

   public enum KeyCode
   {
      Space,
      E,
      M,
      LeftBracket,
      RightBracket,
      Escape
   }

   /// <summary>
   /// The input of the current frame, as the engine's driver sets it.
   /// </summary>
   public static class Input
   {
      public static float GetAxis(string axisName)
      {
         float value;
         return Engine.axes.TryGetValue(axisName, out value) ? value : 0f;
      }

      public static bool GetMouseButton(int button)
      {
         return Engine.mouseButtons.Contains(button);
      }

      public static bool GetButtonDown(string buttonName)
      {
         return Engine.buttonsDown.Contains(buttonName);
      }

      public static bool GetKeyDown(KeyCode key)
      {
         return Engine.keysDown.Contains(key);
      }

      public static Vector3 mousePosition { get { return Engine.mousePosition; } }
   }

   public static class Screen
   {
      public static int width { get; private set; } = 1920;

      public static int height { get; private set; } = 1080;

      public static void SetResolution(int width, int height, bool fullscreen)
      {
         Screen.width = width;
         Screen.height = height;
      }
   }

   public static class Debug
   {
      public static void Log(object message)
      {
         Console.WriteLine(message);
      }
   }

   public static class RenderSettings
   {
      public static Color ambientLight;
   }

   /// <summary>
   /// Levels, as the engine's driver registers them, and their streaming.
   /// </summary>
   public static class Application
   {
      /// <summary>
      /// The name of the level last loaded.
      /// </summary>
      public static string loadedLevelName { get; internal set; }

      public static int levelCount { get { return Engine.scenes.Count; } }

      /// <summary>
      /// Loads the level at the end of the frame.
      /// </summary>
      public static void LoadLevel(string name)
      {
         Engine.pendingLevel = name;
      }

      public static int streamedBytes { get { return (int)(Engine.StreamedShare() * levelCount * Engine.BytesPerLevel); } }

      /// <summary>
      /// The share of levels 0 to levelIndex that has arrived.
      /// </summary>
      public static float GetStreamProgressForLevel(int levelIndex)
      {
         return Math.Min(1f, Engine.StreamedShare() * levelCount / (levelIndex + 1));
      }

      public static float GetStreamProgressForLevel(string levelName)
      {
         int index = Engine.scenes.FindIndex(s => s.Key == levelName);
         return index < 0 ? 0f : GetStreamProgressForLevel(index);
      }

      public static bool CanStreamedLevelBeLoaded(string levelName)
      {
         return GetStreamProgressForLevel(levelName) >= 1f;
      }
   }
}
