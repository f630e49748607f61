/*
 * Declares the Home ribbon tab, exported as a RibbonTabViewModel with tab position 0, the lowest
 * of the tab positions shown.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.Components.Converter;


namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    [SproutExport(typeof(RibbonTabViewModel))]
    [RibbonTabPosition(0)]
    [Name(RibbonTabHomeViewModel.Identifier)]
    public class RibbonTabHomeViewModel: RibbonTabViewModel
    {
        /// <summary>
        /// The tab identifier.
        /// </summary>
        public const string Identifier = "Home";

        public RibbonTabHomeViewModel()
        {
        }
    }
}
