/*
 * Drives the player on the Playfield: walking and turning with axes, looking with mouse drags,
 * picking junk with fire, and the Keep, Trash, Sell and Give paths with their scores, money,
 * sounds and messages. Most tests start from Play.Field with seed 1 and use Play.Pick, which
 * stands the player one unit in front of a junk item and fires at it. Other tests check the HUD
 * goal, the win dialog, how junk is stacked and which cockroaches survive.
 */
using Object = UnityEngine.Object;
using Xunit;
using UnityEngine;

public class PlayfieldTests
{
   [Fact]
   public void AxesWalkAndTurnInsideTheRoomAndDragLooks()
   {
      PlayerController player = Play.Field();
      // One second of Vertical at 1 brings the player to z about -1, so forward at heading 0 runs
      // along -z at one unit per second.
      Assert.Contains("Score: 0", Play.Run("hold Vertical 1", "wait 1"));
      Assert.Equal(-1f, player.transform.position.z, 1);
      // One second of Horizontal at 1 turns the heading to 90.
      Play.Run("hold Vertical 0", "hold Horizontal 1", "wait 1", "hold Horizontal 0");
      Assert.Equal(90f, player.heading, 0);
      // Five seconds forward at heading 90 would cover five units, but x stops at 3.6, inside the
      // room.
      Play.Run("hold Vertical 1", "wait 5");
      Assert.Equal(3.6f, player.transform.position.x, 3);
      // A drag of 100 sets pitch to 18.75, while drags of 2000 and -8000 stop at the 70 and -70
      // limits.
      Play.Run("look 0 100");
      Assert.Equal(18.75f, player.pitch, 1);
      Play.Run("look 0 2000");
      Assert.Equal(70f, player.pitch);
      Play.Run("look 0 -8000");
      Assert.Equal(-70f, player.pitch);
   }

   [Fact]
   public void FireOpensTheJunkPanelAndKeepOrEscapeCloses()
   {
      PlayerController player = Play.Field();
      // The panel shows the Cup's icon and description, a feeling message taken from trashMessages
      // for this willingness, and the three choices. Escape and Keep each close it.
      Play.Pick("Cup");
      string panel = Play.Run("wait 0.02");
      Assert.Contains("[Cup Icon]", panel);
      Assert.Contains("A chipped mug from a diner that closed years ago.", panel);
      Assert.Contains(player.feelingMessage, player.trashMessages);
      Assert.Contains(player.feelingMessage, panel);
      Assert.Contains("[Keep]\n", panel);
      Assert.Contains("[Trash]\n", panel);
      Assert.Contains("[Sell]\n", panel);
      Assert.DoesNotContain("[Keep]", Play.Run("key Escape"));
      Play.Pick("Cup");
      Assert.DoesNotContain("[Keep]", Play.Run("click Keep"));
      // Looking up, nothing is within reach.
      player.pitch = -70f;
      Play.Run("fire");
      Assert.Null(player.selectedJunk);
   }

   [Fact]
   public void TrashWhenWillingScoresElseRefuses()
   {
      PlayerController player = Play.Field();
      Play.Pick("Cup");
      // At the starting willingness a Cup is trashed for 50 points, will rises by one and the
      // selection clears. A TV is refused with the Error sound, for both trash and sell, and the
      // score stays the same.
      string trashed = Play.Run("key Space");
      Assert.Contains("Score: 50", trashed);
      Assert.Contains("Will: 1", trashed);
      Assert.Contains("Cup: 50 points.", trashed);
      Assert.Contains("Sound: Trash", trashed);
      Assert.Null(player.selectedJunk);
      Play.Pick("TV");
      string refused = Play.Run("key Space");
      Assert.Contains("That's too important to me!", refused);
      Assert.Contains("Sound: Error", refused);
      Assert.Contains("Score: 50", refused);
      Assert.Contains("That's too important to me!", Play.Run("key E"));
   }

   [Fact]
   public void SoldJunkPaysLaterThroughItsUpdate()
   {
      PlayerController player = Play.Field();
      // At willingness 60 the TV can be listed: selling closes the panel and sets isSelling, and
      // picking it again shows the listing notice.
      player.willingness = 60;
      Junk tv = Play.Pick("TV").selectedJunk;
      Assert.DoesNotContain("[Keep]", Play.Run("key E"));
      Assert.True(tv.isSelling);
      Play.Pick("TV");
      Assert.Contains("This item is listed on eJunk.", Play.Run("wait 0.02"));
      Play.Run("key Escape");
      // Waits up to 120 seconds, one at a time, until the TV is destroyed. A destroyed object
      // reads false, so the loop stops on the sale, which pays $200 and 600 points.
      string sold = null;
      for (int second = 0; second < 120 && tv; second++)
         sold += Play.Run("wait 1");
      Assert.False(tv);
      Assert.Contains("TV sold for $200, 600 points.", sold);
      Assert.Contains("Sound: Money", sold);
      Assert.Equal(200, player.money);
      Assert.Equal(600, player.score);
   }

   [Fact]
   public void HudShowsGoalAndErrorAndGoalPaysOnceForItsOwnType()
   {
      PlayerController player = Play.Field();
      // Sets a goal by hand; one second later the HUD shows the count and 29.0 seconds left.
      player.goalJunkType = "Cup";
      player.goalCountRemaining = 2;
      player.goalTimeRemaining = 30f;
      string hud = Play.Run("wait 1");
      Assert.Contains("2 Cup", hud);
      Assert.Contains("29.0", hud);
      player.willingness = 100;
      // A Soda Bottle is not the goal type, yet the panel offers Give, and trashing it scores 75.
      // Each Cup then counts the goal down, and the second one completes it with a 250 bonus.
      Play.Pick("Soda Bottle");
      Assert.Contains("[Give]", Play.Run("wait 0.02"));
      Play.Run("key Space");
      Play.Pick("Cup");
      Play.Run("key Space");
      Assert.Equal(1, player.goalCountRemaining);
      Play.Pick("Cup");
      string done = Play.Run("key Space");
      Assert.Contains("Goal Completed! 250 bonus points awarded.", done);
      Assert.Contains("Sound: Bonus", done);
      Assert.Equal(75 + 50 + 50 + 250, player.score);
      // A further second adds nothing, so the bonus is paid only once. Afterwards a TV at
      // willingness 0 is refused again.
      Play.Run("wait 1");
      Assert.Equal(75 + 50 + 50 + 250, player.score);
      Play.Pick("TV");
      player.willingness = 0;
      Assert.Contains("That's too important to me!", Play.Run("key Space"));
   }

   [Fact]
   public void ReachingWinScoreShowsCongratulationsOnce()
   {
      PlayerController player = Play.Field();
      // A score of 10000 opens the win dialog with time stopped. Keep Playing resumes, and a later
      // 20000 does not show it again.
      player.score = 10000;
      string won = Play.Run("wait 0.02");
      Assert.Contains("Congratulations! You are well on your way to a", won);
      Assert.Equal(0f, Time.timeScale);
      Assert.DoesNotContain("Congratulations!", Play.Run("click Keep Playing"));
      Assert.Equal(1f, Time.timeScale);
      player.score = 20000;
      Assert.DoesNotContain("Congratulations!", Play.Run("wait 0.1"));

      // A fresh game that reaches the score and clicks Restart reloads Playfield with the score
      // back at 0.
      Play.Field().score = 10000;
      Play.Run("wait 0.02", "click Restart", "wait 2");
      Assert.Equal(0, Play.Find<PlayerController>().score);
      Assert.Equal("Playfield", Application.loadedLevelName);
   }

   [Fact]
   public void JunkStartsStackedOnTheFloor()
   {
      Play.Field();
      Object[] junk = Object.FindObjectsOfType(typeof(Junk));
      // Seed 1 gives 100 to 110 items, none above y 2. Each raised item has something within 0.02
      // below a point just above its base, so nothing floats.
      Assert.InRange(junk.Length, 100, 110);
      foreach (Junk item in junk)
      {
         Vector3 p = item.transform.position;
         RaycastHit hit;
         Assert.True(p.y <= 2f);
         if (p.y > 0f)
            Assert.True(Physics.Raycast(new Ray(p + new Vector3(0f, 0.01f, 0f), Vector3.down), out hit, 0.02f));
      }
   }

   [Fact]
   public void RoachesUnderJunkLiveAndUncoveredOnesDie()
   {
      Play.Field();
      // The field starts with 100 roaches. One copy stands 0.02 above a junk item and one on open
      // floor at the origin. The open one lasts past 4.9 seconds and is gone by 5.1, while the
      // covered one lives.
      Assert.Equal(100, Object.FindObjectsOfType(typeof(Cockroach)).Length);
      Junk junk = Play.Find<Junk>();
      Cockroach prefab = Play.Find<RoachSpawner>().roachPrefab;
      Cockroach covered = Object.Instantiate(prefab, junk.transform.position + new Vector3(0f, 0.02f, 0f), Quaternion.identity);
      Cockroach open = Object.Instantiate(prefab, new Vector3(0f, 0.02f, 0f), Quaternion.identity);
      Play.Run("wait 4.9");
      Assert.True(open);
      Play.Run("wait 0.2");
      Assert.False(open);
      Assert.True(covered);
      // Each remaining roach has an object on layer 8 within 0.25 straight above it.
      foreach (Cockroach roach in Object.FindObjectsOfType(typeof(Cockroach)))
      {
         RaycastHit hit;
         Assert.True(Physics.Raycast(new Ray(roach.transform.position, Vector3.up), out hit, 0.25f));
         Assert.Equal(8, hit.transform.gameObject.layer);
      }
   }
}
