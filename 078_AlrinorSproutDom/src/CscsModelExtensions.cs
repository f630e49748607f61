using Alrinor.Sprout.Dom.CoordinateSystems;
using System.IO;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Contains extension methods for ICscsModel instances
    /// </summary>
    public static class CscsModelExtensions
    {
        /// <summary>
        /// Indicates whether the CSCS model's names contain full file names
        /// </summary>
        /// <param name="cscsModel">The <see cref="ICscsModel"/></param>
        /// <returns>True if the CSCS model's name contain full file names</returns>
        public static bool HasFullFileName(this ICscsModel cscsModel)
        {
            // True if either file is found on disk, the local file name checked first; a name that
            // is set but points to a missing file counts as absent. Null model gives false.
            return cscsModel != null
                && ((!string.IsNullOrEmpty(cscsModel.LocalFileName) && File.Exists(cscsModel.LocalFileName))
                    || (!string.IsNullOrEmpty(cscsModel.FileName) && File.Exists(cscsModel.FileName)));
        }
    }
}
