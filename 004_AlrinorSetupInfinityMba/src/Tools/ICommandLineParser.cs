/*
 * Exposes the install path and restart request taken from the command line.
 */
namespace Alrinor.Setup.Infinity.Mba.Tools
{
    public interface ICommandLineParser
    {
        string RequestedInstallPath { get; }

        bool RequestedRestartAfterInstallation { get; }
    }
}
