using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

using NLog;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
    /// <summary>
    /// I manage the scanning data tab.
    /// </summary>
    internal sealed class ScanningTabViewModel : TabViewModelBase
    {
        #region Data members
        /// <summary>
        /// my deviator for creating grids.
        /// </summary>
        private readonly ScanningTreeBuilder scanningTreeBuilder;

        /// <summary>
        /// I am a logging object to aid with debugging
        /// </summary>
        private static readonly Logger Log = LogHelper.GetLogger<ScanningTabViewModel>();
        #endregion

        #region TabViewModelBase implementation
        /// <summary>
        /// I am always true, because I am the scanning tab, and I know that I have 
        /// scan data somewhere.
        /// </summary>
        public override bool HasItems
        {
            // The scanning tab is never reported as empty, so it is always offered whether or not
            // the document holds scan data.
            get
            {
                return true;
            }
        }

        #endregion

        #region Public Members
        /// <summary>
        /// Gets the scan groups grid.
        /// </summary>
        public RootContainerViewModel ScanGroupsGrid
        {
            // Always null, so a grid bound to this shows no scan groups.
            get
            {
                return null;
            }
        }
        
        /// <summary>
        /// Gets the scans grid.
        /// </summary>
        public RootContainerViewModel ScansGrid
        {
            // Always null, like ScanGroupsGrid, so the scans grid is empty as well.
            get
            {
                return null;
            }
        }
        #endregion
    }
}
