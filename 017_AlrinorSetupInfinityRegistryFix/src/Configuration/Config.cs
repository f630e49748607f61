using System;
using System.IO;

namespace Alrinor.Setup.Infinity.RegistryFix.Configuration
{
    /// <summary>
    /// Argument holder with handling of all available cli parameters
    /// </summary>
    internal sealed class Config
    {
        #region Constructors

        /// <summary>
        /// Construct an instance
        /// </summary>
        /// <param name="args"></param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when args is null
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Thrown when invalid arguments are provided.
        /// </exception>
        public Config(string[] args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            // Default log path in the temp folder with a seconds timestamp, replaced when "/log"
            // is given.
            LogFilePath = Path.Combine(Path.GetTempPath(), $"InfinityRegistryFix_{DateTime.Now:yyyyMMddHHmmss}.log");

            ParseArgs(ref args);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Path of the log file
        /// </summary>
        public string LogFilePath { get; private set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Read all program arguments and setup this instance accordingly
        /// </summary>
        /// <param name="args"></param>
        private void ParseArgs(ref string[] args)
        {
            for (var i = 0; i < args.Length; i++)
            {
                // Any argument not starting with "/" is rejected, including a value given without
                // its switch.
                if (!args[i].StartsWith("/"))
                {
                    throw new ArgumentException("Argument not recognized");
                }

                var offset = ReadArgument(i, ref args);
                // Skips the values consumed by the switch, so "/log path" moves past the path.
                i += offset;
            }
        }

        /// <summary>
        /// Read current argument at index , and return the number of extra arguments read.
        /// </summary>
        /// <param name="index">Index of current argument</param>
        /// <param name="args">All arguments</param>
        /// <returns>Number of arguments read. 0 for command without argument</returns>
        private int ReadArgument(int index, ref string[] args)
        {
            switch (args[index])
            {
                case "/log":
                    // "/log" needs a following value; as the last argument it throws.
                    if (index + 1 >= args.Length)
                        throw new ArgumentException("Missing logfile path");
                    LogFilePath = args[index + 1];
                    return 1;
                // Unknown switches that start with "/" are silently ignored and take no value.
                default:
                    return 0;
            }
        }
        #endregion
    }
}
