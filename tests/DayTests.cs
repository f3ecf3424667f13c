/*
 * Exercises the day-night cycle on the Playfield through the Play driver. Each test reaches the
 * field with a fixed seed, sets DayNightCycle or PlayerController fields directly, advances time
 * with typed commands and checks the printed output. Special events are spawned by instantiating
 * entries of day.specialEvents, and their dialog buttons are pressed with click commands. Several
 * checks read Time.timeScale, which is static engine state, so a test whose dialog stops time
 * expects it back at 1 afterwards.
 */
using Xunit;
using UnityEngine;
using Object = UnityEngine.Object;

public class DayTests
{
   /// <summary>
   /// Reaches the Playfield with seed 1 so junk layout and random rolls repeat between runs. It
   /// then sets specialEventChance to zero, so no midday event interrupts a test unless the test
   /// raises the chance itself.
   /// </summary>
   private static DayNightCycle Day()
   {
      Play.Field();
      DayNightCycle day = Play.Find<DayNightCycle>();
      day.specialEventChance = 0f;
      return day;
   }

   /// <summary>
   /// Compares per component to three decimal places, since rotations rebuilt from Euler angles
   /// carry float rounding.
   /// </summary>
   private static void Near(Vector3 expected, Vector3 actual)
   {
      Assert.Equal(expected.x, actual.x, 3);
      Assert.Equal(expected.y, actual.y, 3);
      Assert.Equal(expected.z, actual.z, 3);
   }

   [Fact]
   public void DayRunsFromSevenToItsEndAndNextDay()
   {
      DayNightCycle day = Day();
      // The checks fit 15 units of timeOfDay per hour from 7am: 0 reads 7am, 75 reads 12pm and 90
      // reads 1pm.
      day.timeOfDay = 0f;
      Assert.Contains("Day 1, 7am", Play.Run("wait 0.02"));
      // At 7am the sun is pitched 20 degrees under a 330-degree yaw, with light green at 0.75 and
      // ambient red at 0.0625. By 1pm it stands at 90 degrees, with green 1 and ambient red 0.25.
      Near(Quaternion.Euler(20f, 330f, 0f) * Vector3.forward, day.sunLight.transform.localRotation * Vector3.forward);
      Assert.Equal(0.75f, day.sunLight.color.g, 2);
      Assert.Equal(0.0625f, RenderSettings.ambientLight.r, 2);
      day.timeOfDay = 75f;
      Assert.Contains("Day 1, 12pm", Play.Run("wait 0.02"));
      day.timeOfDay = 90f;
      Assert.Contains("Day 1, 1pm", Play.Run("wait 0.02"));
      Near(Quaternion.Euler(90f, 330f, 0f) * Vector3.forward, day.sunLight.transform.localRotation * Vector3.forward);
      Assert.Equal(1f, day.sunLight.color.g, 2);
      Assert.Equal(0.25f, RenderSettings.ambientLight.r, 2);

      // 179.99 plus a 0.1-second wait crosses the day's end. With no money the night buys no junk,
      // pays the $100 wage, plays Day Done and stops time.
      day.timeOfDay = 179.99f;
      string night = Play.Run("wait 0.1");
      Assert.Contains("You have no money to buy new junk tonight.", night);
      Assert.Contains("You earned $100 from work today.", night);
      Assert.Contains("Money: $100", night);
      Assert.Contains("Sound: Day Done", night);
      Assert.Equal(0f, Time.timeScale);
      // Next Day starts day 2 at 7am, restores timeScale and clears specialEventCheckDone so the
      // new day can roll again.
      Assert.Contains("Day 2, 7am", Play.Run("click Next Day"));
      Assert.Equal(1f, Time.timeScale);
      Assert.False(day.specialEventCheckDone);
   }

   [Fact]
   public void NightSpendsAShareOfTheMoneyOnJunk()
   {
      DayNightCycle day = Day();
      PlayerController player = day.player;
      // With $1000 the night spends between $100 and $900 on junk. The balance afterwards is what
      // was left plus the $100 wage, and the new clutter adds Junk objects and drives the score
      // below zero.
      player.money = 1000;
      int junk = Object.FindObjectsOfType(typeof(Junk)).Length;
      day.timeOfDay = 179.99f;
      string night = Play.Run("wait 0.1");
      Assert.InRange(day.moneySpend, 100, 900);
      Assert.Contains("You spent $" + day.moneySpend + " on more junk.", night);
      Assert.Equal(1000 - day.moneySpend + 100, player.money);
      Assert.True(player.score < 0);
      Assert.Contains("New clutter reduces score by " + -player.score, night);
      Assert.True(Object.FindObjectsOfType(typeof(Junk)).Length > junk);
   }

   [Fact]
   public void OneEventRollAtMiddayAndDayOneLeavesOutTheLast()
   {
      DayNightCycle day = Day();
      // A chance of 1 makes the roll always fire. A "[" marks a dialog button in the output, so
      // none shows at 89.9 and one appears once timeOfDay passes 90.
      day.specialEventChance = 1f;
      day.timeOfDay = 89f;
      Assert.DoesNotContain("[", Play.Run("wait 0.9"));
      Assert.Contains("[", Play.Run("wait 0.2"));
      // Answers the dialogs in turn, then checks that no second event fires the same day, because
      // the roll is made once.
      Play.Run("click I'll Check", "click Yes", "click - Score", "wait 1");
      Assert.Equal(1f, Time.timeScale);
      Assert.DoesNotContain("[", Play.Run("wait 1"));

      // Each pass clears specialEventCheckDone to force a fresh roll. On day 1 no InspectionEvent
      // may appear, while over 30 day-2 rolls at least one must.
      bool inspected = false;
      for (int roll = 0; roll < 60; roll++)
      {
         day.dayNumber = roll < 30 ? 1 : 2;
         day.specialEventCheckDone = false;
         Play.Run("wait 0.02");
         InspectionEvent inspection = Play.Find<InspectionEvent>();
         Assert.True(day.dayNumber == 2 || inspection == null);
         inspected |= inspection != null;
         // Clicks the buttons that close the event dialogs used here, so whatever the roll
         // produced is dismissed before the next pass.
         Play.Run("click - Score", "click I'll Check", "click No");
      }
      Assert.True(inspected);
   }

   [Fact]
   public void CleaningServiceTakesTwoHundredAndUpToTwentyCheapJunk()
   {
      DayNightCycle day = Day();
      PlayerController player = day.player;
      // $199 is one short of the $200 fee, so both Yes and No end with the cannot-afford message,
      // and time resumes after the wait.
      player.money = 199;
      Object.Instantiate(day.specialEvents[0]);
      Assert.Contains("Sound: Cleaning Service Call", Play.Run("wait 0.1"));
      Assert.Contains("I can't afford to pay for cleaning service.", Play.Run("click Yes"));
      Assert.Contains("I can't afford to pay for cleaning service.", Play.Run("click No", "wait 2.5"));
      Assert.Equal(1f, Time.timeScale);

      player.money = 200;
      // Cheap counts junk worth at most $1. Paid with exactly $200, the service removes 20 of them
      // and nothing else, leaves money at 0, raises the score and closes its dialog.
      int cheap = Cheap(), all = Object.FindObjectsOfType(typeof(Junk)).Length;
      Assert.True(cheap > 20);
      Object.Instantiate(day.specialEvents[0]);
      string done = Play.Run("wait 0.1", "click Yes");
      Assert.Equal(0, player.money);
      Assert.Equal(cheap - 20, Cheap());
      Assert.Equal(all - 20, Object.FindObjectsOfType(typeof(Junk)).Length);
      Assert.Contains("Cleaning service increases score by " + player.score, done);
      Assert.True(player.score > 0);
      Assert.DoesNotContain("[Yes]", done);
   }

   private static int Cheap()
   {
      int cheap = 0;
      foreach (Junk junk in Object.FindObjectsOfType(typeof(Junk)))
         if (junk.money <= 1)
            cheap++;
      return cheap;
   }

   [Fact]
   public void InspectionTakesTheFineOrThousandPoints()
   {
      DayNightCycle day = Day();
      PlayerController player = day.player;
      // $249 is one short of the $250 fine, so Pay Fine only refuses. Choosing "- Score" closes
      // the dialog at a cost of 1,000 points.
      player.money = 249;
      Object.Instantiate(day.specialEvents[2]);
      Assert.Contains("of $250, or have your score reduced by 1,000.", Play.Run("wait 0.1"));
      Assert.Contains("I don't have enough money to pay the fine.", Play.Run("click Pay Fine"));
      string scored = Play.Run("click - Score");
      Assert.Contains("Score: -1,000", scored);
      Assert.Contains("I don't have enough money to pay the fine.", scored);
      Assert.DoesNotContain("[Pay Fine]", scored);

      // At exactly $250 the fine is paid: money drops to 0 with the Money sound, and the score
      // keeps the -1,000 from the first inspection.
      player.money = 250;
      Object.Instantiate(day.specialEvents[2]);
      string paid = Play.Run("wait 0.1", "click Pay Fine");
      Assert.Contains("Money: $0", paid);
      Assert.Contains("Sound: Money", paid);
      Assert.Equal(-1000, player.score);
      Assert.Equal(1f, Time.timeScale);
   }

   [Fact]
   public void GoalCollectionAsksForTheTypeOfTheWillingnessBand()
   {
      DayNightCycle day = Day();
      PlayerController player = day.player;
      // At the starting willingness the collector asks for 20 Cups in 30 seconds, and the HUD
      // shows both once the request is accepted.
      Object.Instantiate(day.specialEvents[1]);
      Assert.Contains("Hello, I need 20 Cups", Play.Run("wait 0.1"));
      string hud = Play.Run("click I'll Check");
      Assert.Contains("20 Cup", hud);
      Assert.Contains("30.0", hud);
      Assert.Equal(1f, Time.timeScale);

      // Each row holds willingness, expected type, count and seconds. The adjoining values 19 and
      // 20, and 134 and 135, pin where one band ends and the next begins.
      object[][] bands =
      {
         new object[] { 19, "Cup", 20, 30f }, new object[] { 20, "Soda Bottle", 15, 30f },
         new object[] { 35, "Newspaper", 25, 30f }, new object[] { 134, "Faded Jeans", 10, 30f },
         new object[] { 135, "Radio", 10, 30f }, new object[] { 260, "TV", 5, 20f }
      };
      foreach (object[] band in bands)
      {
         player.willingness = (int)band[0];
         Object.Instantiate(day.specialEvents[1]);
         Play.Run("wait 0.02");
         Assert.Equal(band[1], player.goalJunkType);
         Assert.Equal(band[2], player.goalCountRemaining);
         // Compares to whole seconds, so a timer that runs during the short wait still matches.
         Assert.Equal((float)band[3], player.goalTimeRemaining, 0);
         Play.Run("click I'll Check");
      }
   }
}
