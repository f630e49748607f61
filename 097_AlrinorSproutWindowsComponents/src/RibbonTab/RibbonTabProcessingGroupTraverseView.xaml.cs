namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
   using System.ComponentModel.Composition;
   using System.Windows;
   using Caliburn.Micro;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Windows.Controls;
   using Telerik.Windows.Controls;

   /// <summary>
   /// Interaction logic for RibbonTabProcessingGroupTraverseView.xaml
   /// </summary>
   public partial class RibbonTabProcessingGroupTraverseView
   {
      /// <summary>
      /// Initializes a new instance of the RibbonTabProcessingGroupTraverseView class.
      /// </summary>
      public RibbonTabProcessingGroupTraverseView()
      {
         this.InitializeComponent();
      }
   }
}
