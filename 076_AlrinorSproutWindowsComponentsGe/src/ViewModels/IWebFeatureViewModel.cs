using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>
    /// Interface for displaying web feature binder list view.
    /// </summary>
    internal interface IWebFeatureViewModel
    {
        /// <summary>
        /// Gets a value indicating whether a download can start.
        /// </summary>
        bool CanDownload { get; }

        /// <summary>
        /// Gets the web feature download queue item.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="selectionSouthWest">The south west.</param>
        /// <param name="selectionNorthEast">The north east.</param>
        /// <param name="maxNumberOfFeatures">The maximum number of features.</param>
        /// <returns>The download item.</returns>
        DownloadItemBaseViewModel GetDownloadItem(IDocumentContext documentContext, IPosition selectionSouthWest, IPosition selectionNorthEast, int maxNumberOfFeatures);
    }
}
