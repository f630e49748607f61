namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
   using System.ComponentModel.Composition;
   using Alrinor.Sprout.Core.Modularity;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Dom.Windows;
   using Alrinor.Sprout.Windows.Components.Contracts;
   using Telerik.Windows.Controls;

   /// <summary>
   /// The ribbon tab ProcessingTraverse group Set view model.
   /// </summary>
   [SproutExport(typeof(RibbonGroupViewModel))]
   [RibbonGroupPosition(TabName = "Processing", GroupPosition = 20)]
   public class RibbonTabProcessingGroupTraverseViewModel : RibbonGroupViewModel
   {
      /// <summary>
      /// Universal/language-agnostic identifier for the group.
      /// </summary>
      internal const string Identifier = "Traverse";

      /// <summary>
      /// Initializes a new instance of the <see cref="RibbonTabProcessingGroupTraverseViewModel"/> class.
      /// </summary>
      [ImportingConstructor]
      public RibbonTabProcessingGroupTraverseViewModel()
      {
      }

      /// <inheritdoc/>
      public override bool IsLicenseAvailable()
      {
         // The Traverse group is always licensed, so it never depends on a license check. Its
         // GroupPosition of 20 puts it before the Sets group, which uses 30, on the Processing
         // tab; keep these values distinct to keep the order.
         return true;
      }
   }
}
