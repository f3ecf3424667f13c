/*
 * Checks willingness rules on the Playfield's seeded junk: the thresholds at which trash and sell
 * succeed, which message list supplies the feeling text, how GetEffectOnWillingness depends on its
 * two inputs, and that fire does nothing while timeScale is 0.
 */
using Xunit;
using UnityEngine;

public class RulesTests
{
   [Fact]
   public void TrashAndSellNeedWillingnessAtTheirBounds()
   {
      // A Soda Bottle has sentiment 4 and money 1: trashing needs will 20, selling 19.
      PlayerController player = Play.Field();
      // At 18 selling fails. At 19 trashing keeps the selection, but selling lists the bottle and
      // clears it. At 20 trashing succeeds.
      player.willingness = 18;
      Junk bottle = Play.Pick("Soda Bottle").selectedJunk;
      Play.Run("key E");
      Assert.False(bottle.isSelling);
      player.willingness = 19;
      Play.Run("key Space");
      Assert.Same(bottle, player.selectedJunk);
      Play.Run("key E");
      Assert.True(bottle.isSelling);
      Assert.Null(player.selectedJunk);
      player.willingness = 20;
      Play.Pick("Soda Bottle");
      Assert.Contains("Sound: Trash", Play.Run("key Space"));
      Assert.Null(player.selectedJunk);
   }

   [Fact]
   public void FeelingMessageFitsWhatThePlayerWouldDo()
   {
      PlayerController player = Play.Field();
      // Willingness 0, 19 and 30 on a Soda Bottle, and 60 on a TV, pick the need, will-down, trash
      // and sell lists. Feeling closes each panel with Escape, so the next Pick starts clear.
      Assert.Contains(Feeling(player, 0, "Soda Bottle"), player.needMessages);
      Assert.Contains(Feeling(player, 19, "Soda Bottle"), player.willDownMessages);
      Assert.Contains(Feeling(player, 30, "Soda Bottle"), player.trashMessages);
      Assert.Contains(Feeling(player, 60, "TV"), player.sellMessages);
   }

   private static string Feeling(PlayerController player, int willingness, string junkType)
   {
      player.willingness = willingness;
      string feeling = Play.Pick(junkType).feelingMessage;
      Play.Run("key Escape");
      return feeling;
   }

   [Fact]
   public void WillingnessGrowsOnlyForItemsWithinReach()
   {
      Play.Field();
      Junk junk = Play.Find<Junk>();
      junk.sentiment = 3;
      // With sentiment 3 and the first input at 0, the second must reach 3 to give 1. With the
      // second at 0, the first must reach 25.
      Assert.Equal(1, junk.GetEffectOnWillingness(0, 3));
      Assert.Equal(0, junk.GetEffectOnWillingness(0, 2));
      Assert.Equal(1, junk.GetEffectOnWillingness(25, 0));
      Assert.Equal(0, junk.GetEffectOnWillingness(24, 0));
   }

   [Fact]
   public void FireIsIgnoredWhileTimeIsStopped()
   {
      PlayerController player = Play.Field();
      Play.Pick("Cup");
      Play.Run("key Escape");
      // A stopped clock makes fire select nothing. Restoring timeScale to 1 lets the same aim
      // select the Cup again.
      Time.timeScale = 0f;
      Play.Run("fire");
      Assert.Null(player.selectedJunk);
      Time.timeScale = 1f;
      Play.Run("fire");
      Assert.NotNull(player.selectedJunk);
   }
}
