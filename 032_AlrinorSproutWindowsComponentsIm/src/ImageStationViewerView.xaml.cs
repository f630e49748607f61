/*
 * WPF user control code-behind; the constructor only loads the XAML-defined layout.
 */
namespace Alrinor.Sprout.Windows.Components.Imaging
{
   using System.Windows.Controls;

   public partial class ImageStationViewerView : UserControl
   {
      public ImageStationViewerView()
      {
         InitializeComponent();
      }
   }
}
