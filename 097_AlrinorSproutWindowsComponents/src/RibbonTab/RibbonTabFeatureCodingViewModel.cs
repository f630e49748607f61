/*
 * Declares the FeatureCoding ribbon tab, exported as a RibbonTabViewModel with tab position 60,
 * higher than the Imaging tab's 40 and the Home tab's 0.
 */
using System.ComponentModel.Composition;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    [Name(RibbonTabFeatureCodingViewModel.Identifier)]
    [RibbonTabPosition(60)]
    [SproutExport(typeof(RibbonTabViewModel))]
    public class RibbonTabFeatureCodingViewModel : RibbonTabViewModel
    {
        internal const string Identifier = "FeatureCoding";

        [ImportingConstructor]
        public RibbonTabFeatureCodingViewModel()
        {
        }
    }
}
