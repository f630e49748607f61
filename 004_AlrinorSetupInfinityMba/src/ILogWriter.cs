using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Alrinor.Setup.Infinity.Mba
{
    /// <summary>
    /// Lets shared code write to the engine log without depending on the engine.
    /// </summary>
    public interface ILogWriter
    {
        /// <summary>
        /// Writes in external log. E.g. to the log of the engine.
        /// </summary>
        /// <param name="logLevel">Loglevel</param>
        /// <param name="message">Message to write</param>
        void WriteLogEntry(LogLevel logLevel, string message);
    }
}
