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
         try
         {
            Console.Write(Game.Execute(line));
         }
         catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
         {
            Console.WriteLine("Cannot read the command: " + e.Message);
         }
      }
   }
}
