using Alrinor.Sprout.Dom.CoordinateSystems;
using System.IO;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Geoid model extensions
    /// </summary>
    public static class GeoidModelExtensions
    {
        /// <summary>
        /// Returns true if GeoidModel instance has full filenames, false otherwise
        /// </summary>
        /// <param name="geoidModel">
        /// GeoidModel instance
        /// </param>
        /// <returns>
        /// True if has full filenames
        /// </returns>
        public static bool HasFullFileName(this IGeoidModel geoidModel)
        {
            const bool True = true;
            const bool False = false;

            // A null model gives false rather than throwing.
            if (geoidModel == null)
            {
                return False;
            }
            // The local file takes precedence; the plain file name is only checked when the local
            // one is empty or not on disk.
            if (!string.IsNullOrEmpty(geoidModel.LocalFileName) && File.Exists(geoidModel.LocalFileName))
            {
                return True;
            }
            if (!string.IsNullOrEmpty(geoidModel.FileName) && File.Exists(geoidModel.FileName))
            {
                return True;
            }
            // False also when names are set but neither file exists, since only presence on disk
            // counts.
            return False;
        }
    }
}
