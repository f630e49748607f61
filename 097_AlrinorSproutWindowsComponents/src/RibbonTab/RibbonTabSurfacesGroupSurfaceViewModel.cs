namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
   using System.ComponentModel.Composition;
   using Alrinor.Sprout.Core.Modularity;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Dom.Windows;

   /// <summary>
   /// The ribbon tab surfaces group surface edit view model.
   /// </summary>
   [SproutExport(typeof(RibbonGroupViewModel))]
   [RibbonGroupPosition(TabName = "Surfaces", GroupPosition = 10)]
   public class RibbonTabSurfacesGroupSurfaceViewModel : RibbonGroupViewModel
   {
      /// <summary>
      /// Universal/language-agnostic identifier for the group.
      /// </summary>
      internal const string Identifier = "Surface";

      /// <summary>
      /// Initializes a new instance of the <see cref="RibbonTabSurfacesGroupSurfaceViewModel"/> class.
      /// </summary>
      [ImportingConstructor]
      public RibbonTabSurfacesGroupSurfaceViewModel()
      {
      }
   }
}
