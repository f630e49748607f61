namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    using System.ComponentModel.Composition;

    using Alrinor.Sprout.Configuration;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Controls;

    using NLog;

    /// <summary>
    /// Represents the tab surfaces ribbon.
    /// </summary>
    [RibbonTabPosition(20)]
    [SproutExport(typeof(RibbonTabViewModel))]
    [Name(Identifier)]
    public class RibbonTabSurfacesViewModel : RibbonTabViewModel
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        internal const string Identifier = "Surfaces";

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabSurfacesViewModel" /> class.
        /// </summary>
        [ImportingConstructor]
        public RibbonTabSurfacesViewModel()
            : base(Identifier)
        {
            // The logger is named after this class explicitly instead of using the current class
            // name, so log filtering rules that match this string keep working even if the type is
            // moved or renamed.
            this.Logger = LogManager.GetLogger("RibbonTabSurfacesViewModel");
        }

        /// <summary>
        /// Returns true if the license needed for this tab is available.
        /// </summary>
        /// <returns><c>true</c> if the license is available; otherwise, <c>false</c>.</returns>
        public override bool IsLicenseAvailable()
        {
            // This tab needs no license, so it is always offered regardless of which licenses are
            // installed.
            return true;
        }
    }
}
