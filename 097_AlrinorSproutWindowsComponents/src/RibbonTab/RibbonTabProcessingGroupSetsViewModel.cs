namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
   using System.ComponentModel.Composition;
   using Caliburn.Micro;
   using Alrinor.Sprout.Core.Modularity;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Dom.Windows;
   using Alrinor.Sprout.Interactivity;
   using Telerik.Windows.Controls;

   /// <summary>
   /// The ribbon tab ProcessingSets group Set view model.
   /// </summary>
   [SproutExport(typeof(RibbonGroupViewModel))]
   [RibbonGroupPosition(TabName = "Processing", GroupPosition = 30)]
   public class RibbonTabProcessingGroupSetsViewModel : RibbonGroupViewModel
   {
      /// <summary>
      /// Universal/language-agnostic identifier for the group.
      /// </summary>
      internal const string Identifier = "Sets";

      /// <summary>
      /// Initializes a new instance of the <see cref="RibbonTabProcessingGroupSetsViewModel"/> class.
      /// </summary>
      [ImportingConstructor]
      public RibbonTabProcessingGroupSetsViewModel()
      {
      }

      /// <inheritdoc/>
      public override bool IsLicenseAvailable()
      {
         // The Sets group is always licensed, so it is shown on the Processing tab whatever
         // license is installed. Its GroupPosition of 30 places it after the Traverse group, which
         // uses 20, when groups are ordered on that tab.
         return true;
      }
   }
}
