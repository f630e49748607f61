using System;
using NLog;

namespace Alrinor.Sprout.Geomatics.Mvs.Host
{
    /// <summary>
    /// Entry point of the MVS host: runs the host bootstrapper, whose main module serves the job
    /// and asset services until a line is read from the console. Returns -1 on failure.
    /// </summary>
    internal static class Program
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static int Main()
        {
            try
            {
                using (var bootstrapper = new MvsHostBootstrapper())
                {
                    bootstrapper.Run();
                }
            }
            catch (Exception exc)
            {
                Logger.Fatal(exc);
                Console.Error.WriteLine(exc.Message);
                return -1;
            }

            return 0;
        }
    }
}
