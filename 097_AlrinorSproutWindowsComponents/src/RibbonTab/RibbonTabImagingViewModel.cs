/*
 * Declares the Imaging ribbon tab, exported as a RibbonTabViewModel with tab position 40 and named
 * by its internal Identifier.
 */
using System.ComponentModel.Composition;

// Imaging

using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    [RibbonTabPosition(40)]
    [Name(RibbonTabImagingViewModel.Identifier)]
    [SproutExport(typeof(RibbonTabViewModel))]
    public class RibbonTabImagingViewModel : RibbonTabViewModel
    {
        internal const string Identifier = "Imaging";

        [ImportingConstructor]
        public RibbonTabImagingViewModel()
        {
        }
    }
}
