using Xunit;
using UnityEngine;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example as a user does: typed commands, and what they print.
/// </summary>
public static class Play
{
   /// <summary>
   /// Starts the game afresh and runs the commands; returns what the last one printed.
   /// </summary>
   public static string Start(params string[] commands)
   {
      Game.Start();
      return Run(commands);
   }

   public static string Run(params string[] commands)
   {
      string output = null;
      foreach (string command in commands)
         output = Game.Execute(command);
      return output;
   }

   public static T Find<T>() where T : Object
   {
      return (T)Object.FindObjectOfType(typeof(T));
   }

   /// <summary>
   /// Starts the game and goes through the menus to the Playfield.
   /// </summary>
   public static PlayerController Field()
   {
      Start("seed 1", "wait 5", "click Play", "wait 2", "click Start", "wait 2");
      return Find<PlayerController>();
   }

   /// <summary>
   /// Stands the player one unit in front of a junk of the type, looks down at it and fires.
   /// </summary>
   public static PlayerController Pick(string junkType)
   {
      PlayerController player = Find<PlayerController>();
      foreach (Junk junk in Object.FindObjectsOfType(typeof(Junk)))
      {
         if (junk.junkType == junkType && junk.transform.position.z > -3f && !junk.isDestroyed)
         {
            player.transform.position = junk.transform.position + new Vector3(0f, 1f, -1f);
            player.heading = 0f;
            player.pitch = 45f;
            Run("fire");
            Assert.Equal(junkType, player.selectedJunk.junkType);
            return player;
         }
      }
      throw new System.InvalidOperationException("No " + junkType + " in the room.");
   }
}
