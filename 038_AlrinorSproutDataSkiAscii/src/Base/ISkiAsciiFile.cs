using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.SkiAscii.Base
{
    /// <summary>
    /// Base interface for writing / reading SiteScan data to / from SKI ASCII files
    /// </summary>
    internal interface ISkiAsciiFile
    {
        /// <summary>
        /// Export a sprout context to a SKI asci file
        /// </summary>
        /// <param name="context">The sprout context to be exported</param>
        /// <returns>Export result</returns>
        ExportResult Export(DataContext context);

        /// <summary>
        /// Imports a SKI asci file into a sprout context
        /// </summary>
        /// <param name="context">Context to be filled with SiteScan data</param>
        void Import(DataContext context);
    }
}
