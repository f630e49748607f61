using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// converts geoid field files
    /// </summary>
    public sealed partial class GeoidFieldFileConverter : IGeoidFieldFileConverter
    {
        /// <summary>
        /// the minimum number of nodes in gridded data
        /// </summary>
        public static int MinExtend => 5;

        /// <summary>
        /// the maximum supported number of nodes
        /// </summary>
        public static int MaxNumberOfNodes => 1024 * 1024 * 512;

        /// <summary>
        /// NLog logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
