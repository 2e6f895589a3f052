using System;

namespace Example
{
    /// <summary>The start: reads one command a line from standard input until quit or the end of input.</summary>
    public static class Program
    {
        public static void Main()
        {
            var host = new ConsoleHost(Console.Out);
            string line;
            while (host.Running && (line = Console.ReadLine()) != null)
            {
                host.Execute(line);
            }
        }
    }
}
