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
}
