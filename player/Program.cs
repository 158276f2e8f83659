// The console host: starts the game at its Main scene, then takes one command a line from standard
// input (click NAME, wait SECONDS, show, # comment) until the input ends.
using System;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            GameHost.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    GameHost.Execute(line, Console.Out);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("error: " + e);
                }
            }
        }
    }
}
