using System;

/// <summary>
/// Starts the game and runs the commands typed on standard input, one a line.
/// </summary>
public static class Program
{
   public static void Main()
   {
      Game.Start();
      string line;
      while ((line = Console.ReadLine()) != null)
      {
         line = line.Trim();
         if (line.Length == 0 || line.StartsWith("#"))
            continue;
         Console.WriteLine("> " + line);
         Console.Write(Game.Execute(line));
      }
   }
}
