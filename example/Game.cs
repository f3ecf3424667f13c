using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: registers the scenes, builds each one's objects from the scripts, runs
/// frames and feeds the typed commands as input.
/// </summary>
public static class Game
{
   /// <summary>
   /// The one GUI skin that every GUI script gets.
   /// </summary>
   private static GUISkin skin;

   /// <summary>
   /// Sets the screen and culture, registers the five scenes in build order and loads Splash.
   /// </summary>
   public static void Start()
   {
      Engine.Reset();
      Screen.SetResolution(1920, 1080, true);
      CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
      skin = new GUISkin { name = "Skin" };
      Engine.RegisterScene("Splash", BuildSplash);
      Engine.RegisterScene("Menu", () => AddSceneManager().gameObject.AddComponent<TitleGUI>().skin = skin);
      Engine.RegisterScene("Instruction", () => AddSceneManager().gameObject.AddComponent<InstructionGUI>().skin = skin);
      Engine.RegisterScene("PSA", () => AddSceneManager().gameObject.AddComponent<PSAGUI>().skin = skin);
      Engine.RegisterScene("Playfield", BuildPlayfield);
      Engine.LoadLevelNow("Splash");
   }

   /// <summary>
   /// Runs one command and returns the scene's name, the last frame's GUI and the sounds played.
   /// </summary>
   public static string Execute(string line)
   {
      string[] words = line.Trim().Split(' ', 2);
      string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
      string[] numbers = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
      Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
      switch (words[0])
      {
      case "wait":
         for (int frames = (int)Math.Round(Number(numbers[0]) / Engine.FrameLength); frames > 0; frames--)
            Engine.Frame();
         break;
      case "click":
         Engine.ClickGui(argument);
         PressedFrame();
         break;
      case "key":
         Engine.PressKey(Enum.Parse<KeyCode>(argument));
         PressedFrame();
         break;
      case "hold":
         Engine.SetAxis(numbers[0], Number(numbers[1]));
         break;
      case "look":
         Engine.SetMouse(centre + new Vector3(Number(numbers[0]), Number(numbers[1]), 0f), 1);
         Engine.Frame();
         Engine.SetMouse(centre);
         Engine.Frame();
         break;
      case "fire":
         Engine.PressButton("Fire1");
         PressedFrame();
         break;
      case "seed":
         UnityEngine.Random.seed = (int)Number(numbers[0]);
         break;
      case "stream":
         Engine.DownloadTime = Number(numbers[0]);
         break;
      default:
         return "Unknown command: " + line + Environment.NewLine;
      }
      StringBuilder report = new StringBuilder("Scene: " + Application.loadedLevelName + Environment.NewLine);
      foreach (string item in Engine.LastGui)
         report.AppendLine("  " + item);
      foreach (string sound in Engine.TakeSounds())
         report.AppendLine("Sound: " + sound);
      return report.ToString();
   }

   /// <summary>
   /// Runs the frame with the input pressed, then one without it, so that what is printed shows
   /// what the press did.
   /// </summary>
   private static void PressedFrame()
   {
      Engine.Frame();
      Engine.Frame();
   }

   private static float Number(string text)
   {
      return float.Parse(text, CultureInfo.InvariantCulture);
   }

   /// <summary>
   /// A blank placeholder for art.
   /// </summary>
   private static Texture2D Blank(string name)
   {
      return new Texture2D(1, 1) { name = name };
   }

   /// <summary>
   /// A blank placeholder for a sound.
   /// </summary>
   private static AudioClip Sound(string name)
   {
      return new AudioClip { name = name };
   }

   /// <summary>
   /// What every scene has: a SceneManager and a SceneTransition on one object, and a
   /// LoadingStatusGUI with a bar.
   /// </summary>
   private static SceneTransition AddSceneManager()
   {
      GameObject manager = new GameObject("SceneManager");
      manager.AddComponent<SceneManager>();
      SceneTransition transition = manager.AddComponent<SceneTransition>();
      transition.transitionTexture = Blank("Fade");
      LoadingStatusGUI loading = new GameObject("LoadingStatus").AddComponent<LoadingStatusGUI>();
      loading.barTexture = Blank("Loading Bar");
      loading.skin = skin;
      return transition;
   }

   private static void BuildSplash()
   {
      SceneTransition transition = AddSceneManager();
      transition.transitionType = TransitionType.FadeIn;
      transition.triggered = true;
      SplashGUI splash = transition.gameObject.AddComponent<SplashGUI>();
      splash.skin = skin;
      splash.logo = Blank("Logo");
      splash.splashTime = 3f;

      GameObject music = new GameObject("MenuMusic");
      music.AddComponent<AudioSource>();
      music.AddComponent<MenuMusic>().SetAudioClip(Sound("Menu Music"));

      VolumeControl volume = new GameObject("VolumeControl").AddComponent<VolumeControl>();
      volume.skin = skin;
      volume.barTexture = Blank("Volume Bar");
   }

   private static void BuildPlayfield()
   {
      AddSceneManager();

      // The floor lies under the whole room, its top at y 0.
      BoxCollider floor = new GameObject("Floor").AddComponent<BoxCollider>();
      floor.center = new Vector3(0f, -0.5f, 0f);
      floor.size = new Vector3(10f, 1f, 10f);

      GameObject playerObject = new GameObject("Player");
      playerObject.transform.position = new Vector3(0f, 1f, -3f);
      PlayerController player = playerObject.AddComponent<PlayerController>();
      playerObject.AddComponent<Camera>();
      player.walkSpeed = 2f;
      player.turnSpeed = 90f;
      player.skin = skin;
      player.trashSound = Sound("Trash");
      player.errorSound = Sound("Error");
      player.moneySound = Sound("Money");
      player.bonusSound = Sound("Bonus");

      JunkSpawner spawner = new GameObject("JunkSpawner").AddComponent<JunkSpawner>();
      spawner.transform.position = new Vector3(-3.5f, 3f, -4f);
      spawner.spawnSize = new Vector3(7f, 0f, 8f);
      spawner.junkPrefabs = new Junk[]
      {
         JunkPrefab("Cup", 0.15f, 1, false, 0, 50, 5, "A chipped mug from a diner that closed years ago."),
         JunkPrefab("Soda Bottle", 0.3f, 1, false, 4, 75, 4, "Empty, but the label is a collector's edition."),
         JunkPrefab("Newspaper", 0.05f, 1, false, 7, 100, 10, "Yellowed pages with a half-done crossword."),
         JunkPrefab("Faded Jeans", 0.1f, 30, true, 12, 150, 5, "They might fit again one day."),
         JunkPrefab("Radio", 0.3f, 60, false, 27, 300, 3, "It picks up one station, on a good day."),
         JunkPrefab("TV", 0.6f, 200, false, 52, 600, 2, "A heavy set with a wooden cabinet.")
      };

      // The sun: its Light, the clock and the special events, the last of which day 1 leaves out.
      GameObject sun = new GameObject("Sun");
      DayNightCycle day = sun.AddComponent<DayNightCycle>();
      day.sunLight = sun.AddComponent<Light>();
      day.skin = skin;
      day.player = player;
      day.spawner = spawner;
      day.dayDoneSound = Sound("Day Done");
      GameObject cleaning = Engine.CreatePrefab("CleaningServiceEvent");
      cleaning.AddComponent<CleaningServiceEvent>().eventSound = Sound("Cleaning Service Call");
      GameObject goal = Engine.CreatePrefab("GoalCollectionEvent");
      goal.AddComponent<GoalCollectionEvent>().eventSound = Sound("Neighbour Knock");
      GameObject inspection = Engine.CreatePrefab("InspectionEvent");
      inspection.AddComponent<InspectionEvent>().eventSound = Sound("Inspector Knock");
      day.specialEvents = new GameObject[] { cleaning, goal, inspection };

      RoachSpawner roaches = new GameObject("RoachSpawner").AddComponent<RoachSpawner>();
      roaches.transform.position = new Vector3(-3.85f, 0f, -4.35f);
      roaches.spawnSize = new Vector3(7.7f, 0f, 8.7f);
      roaches.roachPrefab = Engine.CreatePrefab("Cockroach").AddComponent<Cockroach>();
   }

   /// <summary>
   /// A Junk prefab on layer 8, with a box as high as its spacing.
   /// </summary>
   private static Junk JunkPrefab(string junkType, float height, int money, bool randomMoney, int sentiment, int clutter, int maxStackHeight, string flavorText)
   {
      GameObject prefab = Engine.CreatePrefab(junkType);
      prefab.layer = 8;
      BoxCollider box = prefab.AddComponent<BoxCollider>();
      box.center = new Vector3(0f, height / 2f, 0f);
      box.size = new Vector3(0.5f, height, 0.5f);
      Junk junk = prefab.AddComponent<Junk>();
      junk.junkType = junkType;
      junk.spacingHeight = height;
      junk.money = money;
      junk.randomMoney = randomMoney;
      junk.sentiment = sentiment;
      junk.clutter = clutter;
      junk.maxStackHeight = maxStackHeight;
      junk.icon = Blank(junkType + " Icon");
      junk.flavorText = flavorText;
      return junk;
   }
}
