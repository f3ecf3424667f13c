/*
 * Checks the front-end flow from a fresh start: the splash fades to the menu, menu buttons load
 * the Instruction and PSA scenes, loading waits for streamed scenes, menu music persists across
 * loads, and volume keys and the fade behave as set. Each test begins with Play.Start so engine
 * state starts anew. A scene change shows as a "Scene:" line, and bracketed names mark UI elements
 * on screen.
 */
using Xunit;
using UnityEngine;

public class MenuTests
{
   [Fact]
   public void SplashFadesInThenFadesOutToMenu()
   {
      // The splash shows fade and logo in its first second and clears the fade by three seconds.
      // It fades again by 3.5 and is on the Menu by five.
      string shown = Play.Start("wait 1");
      Assert.Contains("Scene: Splash", shown);
      Assert.Contains("[Fade]", shown);
      Assert.Contains("[Logo]", shown);
      Assert.Contains("Presents", shown);
      Assert.DoesNotContain("[Fade]", Play.Run("wait 2"));
      Assert.Contains("[Fade]", Play.Run("wait 0.5"));
      Assert.Contains("Scene: Menu", Play.Run("wait 1.5"));
   }

   [Fact]
   public void TitleLeadsToInstructionAndPsa()
   {
      // Five seconds reach the menu, and each button then needs two seconds of fade before its
      // scene shows.
      string title = Play.Start("wait 5");
      Assert.Contains("[Play]", title);
      Assert.Contains("[More Info]", title);
      Assert.Contains("Scene: Instruction", Play.Run("click Play", "wait 2"));
      Assert.Contains("Scene: PSA", Play.Start("wait 5", "click More Info", "wait 2"));
   }

   [Fact]
   public void InstructionShowsRulesAndStartsPlayfield()
   {
      string rules = Play.Start("wait 5", "click Play", "wait 2");
      Assert.Contains("- The goal is to reach 10,000 points as quickly as possible.", rules);
      Assert.Contains("Scene: Playfield", Play.Run("click Start", "wait 2"));
   }

   [Fact]
   public void PsaGoesBackToMenu()
   {
      Assert.Contains("Hoarding is a Disorder", Play.Start("wait 5", "click More Info", "wait 2"));
      Assert.Contains("Scene: Menu", Play.Run("click Back", "wait 2"));
   }

   [Fact]
   public void LoadWaitsForStreamingThenFades()
   {
      // Menu is the second of five scenes: it arrives after 2/5 of 20 seconds.
      string waiting = Play.Start("stream 20", "wait 5");
      Assert.Contains("Scene: Splash", waiting);
      Assert.Contains("Loading...", waiting);
      // After 5 of 20 seconds a quarter has streamed, shown as 25%. For the Menu at index 1,
      // GetStreamProgressForLevel gives 0.25 × 5 / 2 = 0.625, shown as 63%.
      Assert.Contains("63%", waiting);
      Assert.Contains("25%", waiting);
      // At 8.5 seconds the Menu has arrived but the fade is still running, so the scene changes
      // only within the next second.
      Assert.Contains("Scene: Splash", Play.Run("wait 3.5"));
      Assert.Contains("Scene: Menu", Play.Run("wait 1"));
   }

   [Fact]
   public void LoadWithoutSceneManagerIsImmediateAndCanDropMusic()
   {
      Play.Start("wait 5");
      // With the SceneManager object gone, the static LoadScene swaps scenes at once. Passing true
      // also removes the menu music and its AudioSource.
      Object.Destroy(Play.Find<SceneManager>().gameObject);
      Play.Run("wait 0.1");
      SceneManager.LoadScene("PSA", true);
      Assert.Contains("Scene: PSA", Play.Run("wait 0.02"));
      Assert.Null(Play.Find<MenuMusic>());
      Assert.Null(Play.Find<AudioSource>());
   }

   [Fact]
   public void LoadWithDestroyMusicDropsMusicAfterFade()
   {
      Play.Start("wait 5");
      // With a SceneManager present the load waits for its fade. Half a second in the music still
      // exists, and after the switch it is gone.
      SceneManager.LoadScene("PSA", true);
      Play.Run("wait 0.5");
      Assert.NotNull(Play.Find<MenuMusic>());
      Assert.Contains("Scene: PSA", Play.Run("wait 1"));
      Assert.Null(Play.Find<MenuMusic>());
      Assert.Null(Play.Find<AudioSource>());
   }

   [Fact]
   public void MenuMusicOutlivesLoadsAndRestartsOnlyForAnotherClip()
   {
      Play.Start();
      MenuMusic music = Play.Find<MenuMusic>();
      Assert.Contains("Sound: Menu Music", Play.Run("wait 0.1"));
      Play.Run("wait 5", "click Play", "wait 2");
      // The same music object survives three scene loads.
      Assert.Same(music, Play.Find<MenuMusic>());
      // Setting the clip already playing adds no Sound line, while a different clip starts
      // playback.
      music.SetAudioClip(new AudioClip { name = "Menu Music" });
      Assert.DoesNotContain("Sound:", Play.Run("wait 0.1"));
      music.SetAudioClip(new AudioClip { name = "Other Music" });
      Assert.Contains("Sound: Other Music", Play.Run("wait 0.1"));
   }

   [Fact]
   public void VolumeMutesStepsAndShowsFiveSeconds()
   {
      // M mutes to volume 0 and shows -Muted-. A second M restores the level, shown as 10 on a
      // ten-step scale, and each bracket key moves one tenth.
      Assert.Contains("-Muted-", Play.Start("wait 1", "key M"));
      Assert.Equal(0f, AudioListener.volume);
      Assert.Contains("10", Play.Run("key M"));
      Assert.Contains("9", Play.Run("key LeftBracket"));
      Assert.Equal(0.9f, AudioListener.volume, 3);
      // The readout stays five seconds after the last key: present at 4.9, gone by 5.1.
      Assert.Contains("Volume", Play.Run("wait 4.9"));
      Assert.DoesNotContain("Volume", Play.Run("wait 0.2"));
   }

   [Fact]
   public void VolumeStaysWithinBoundsAndChangesWhileMuted()
   {
      // RightBracket at full volume stays at 1, and twelve LeftBracket presses stop at 0. While
      // muted, RightBracket still raises the stored level, which shows as 0.1 on unmuting.
      Play.Start("wait 1", "key RightBracket");
      Assert.Equal(1f, AudioListener.volume);
      for (int i = 0; i < 12; i++)
         Play.Run("key LeftBracket");
      Assert.Equal(0f, AudioListener.volume);
      Play.Run("key M", "key RightBracket");
      Assert.Equal(0f, AudioListener.volume);
      Play.Run("key M");
      Assert.Equal(0.1f, AudioListener.volume, 3);
   }

   [Fact]
   public void TransitionRunsOnRealTimeWhenPausedAndClearRestartsIt()
   {
      Play.Start("wait 5");
      SceneTransition fade = Play.Find<SceneTransition>();
      fade.transitionType = TransitionType.FadeIn;
      fade.triggered = true;
      // With time stopped, a fade that does not run when paused is still on screen after two
      // seconds.
      Time.timeScale = 0f;
      Assert.Contains("[Fade]", Play.Run("wait 2"));
      fade.Clear();
      Assert.DoesNotContain("[Fade]", Play.Run("wait 0.1"));
      // After Clear, the same fade with runWhenPaused finishes within 0.9 to 1.1 seconds of real
      // time.
      fade.runWhenPaused = true;
      fade.triggered = true;
      Assert.Contains("[Fade]", Play.Run("wait 0.9"));
      Assert.DoesNotContain("[Fade]", Play.Run("wait 0.2"));
   }
}
