// Stands in for the start of the CAD host program: it loads the CloudWorx plug-in and hands it each
// command line typed at the host's command line, here the program's arguments (one command line
// each) or, when there are none, the lines of standard input.
namespace SelviZa.CloudWorx.Host
{
    using System;
    using System.Collections.Generic;

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var host = new CadHost(new string[0]);
            foreach (string line in args.Length > 0 ? args : ReadLines())
            {
                Console.WriteLine("Command: " + line);
                host.CommandLine(line);
            }
        }

        private static IEnumerable<string> ReadLines()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                yield return line;
        }
    }
}
