/*
 * Defines the Scanning ribbon tab, exported to MEF as a RibbonTabViewModel at tab position 30, and
 * makes its availability depend on a scanning license.
 */
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Interaction;
using Alrinor.Sprout.Model;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Dom.Operations;
using Alrinor.Sprout.Modules.Acquisition;
using Alrinor.Sprout.Windows.Pcl.Units;

namespace Alrinor.Sprout.Windows.Pcl.RibbonTab
{
    /// <summary>
    /// Ribbon tab for scanning.
    /// </summary>
    [SproutExport(typeof(RibbonTabViewModel))]
    [Name("Scanning")]
    [RibbonTabPosition(30)]
    public class RibbonTabScanningViewModel : RibbonTabViewModel
    {
        [ImportingConstructor]
        public RibbonTabScanningViewModel()
        {
        }

        public override bool IsLicenseAvailable()
        {
            // Asks the base class helper whether a ScanningLicense is available through the
            // locator; the result is returned unchanged as the tab's license check.
            var result = CheckForLicenseOnLocator<ScanningLicense>();
            return result;
        }
    }
}
