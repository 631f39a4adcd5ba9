using System;

namespace Example
{
    /// <summary>Starts the game at the main menu and reads commands, one a line, until quit or end of input.</summary>
    public static class Program
    {
        public static void Main()
        {
            Console.Write(Host.Start());
            string line;
            while (!Host.Quitting && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                Console.Write(Host.Do(line));
            }
            if (!Host.Quitting) Console.Write(Host.Do("quit"));
        }
    }
}
