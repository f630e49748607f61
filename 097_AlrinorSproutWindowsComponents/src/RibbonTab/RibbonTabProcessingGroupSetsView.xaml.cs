namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
   using System.ComponentModel.Composition;
   using System.Windows;
   using Caliburn.Micro;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Features;
   using Telerik.Windows.Controls;

   /// <summary>
   /// Interaction logic for RibbonTabProcessingGroupSetsView.xaml
   /// </summary>
   public partial class RibbonTabProcessingGroupSetsView
   {
      /// <summary>
      /// Initializes a new instance of the RibbonTabProcessingGroupSetsView class.
      /// </summary>
      public RibbonTabProcessingGroupSetsView()
      {
         InitializeComponent();
      }
   }
}
