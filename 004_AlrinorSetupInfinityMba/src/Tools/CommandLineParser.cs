/*
 * Scans the command-line arguments once, at construction, for an install path and a restart
 * request; other arguments are ignored, and a null array leaves both properties at their defaults.
 */
namespace Alrinor.Setup.Infinity.Mba.Tools
{
    public class CommandLineParser : ICommandLineParser
    {
        public CommandLineParser(string[] commandLineArguments)
        {
            if (commandLineArguments == null)
            {
                return;
            }

            // process command line
            foreach (var arg in commandLineArguments)
            {
                // Splitting into at most two parts keeps later '=' signs in the value:
                // INSTALLPATH=C:\a=b yields C:\a=b.
                var segments = arg.Split(new[] { '=' }, 2);
                // This key must be upper case, while RESTART matches in any case; a later
                // INSTALLPATH replaces an earlier one.
                if (segments.Length == 2 && segments[0] == "INSTALLPATH")
                {
                    this.RequestedInstallPath = segments[1];
                }

                if (segments.Length == 1 && segments[0].ToUpper() == "RESTART")
                {
                    this.RequestedRestartAfterInstallation = true;
                }
            }
        }

        public string RequestedInstallPath { get; internal set; }

        public bool RequestedRestartAfterInstallation { get; internal set; }
    }
}
