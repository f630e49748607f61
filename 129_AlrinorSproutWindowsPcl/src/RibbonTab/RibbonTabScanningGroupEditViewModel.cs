/*
 * Ribbon group view model for the Scanning tab with no members beyond RibbonGroupViewModel; its
 * attributes carry all of its setup.
 */
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Interaction;
using Alrinor.Sprout.Media.Scanning;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Events;
using Alrinor.Sprout.Scanning;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Windows.Pcl.RibbonTab
{
   /// <summary>
   /// GroupPosition 20 sets this group apart from the scan groups group, which sits at 10 on the
   /// same tab.
   /// </summary>
   [SproutExport(typeof(RibbonGroupViewModel))]
   [RibbonGroupPosition(TabName = "Scanning", GroupPosition = 20)]
    public class RibbonTabScanningGroupEditViewModel : RibbonGroupViewModel
    {
    }
}
