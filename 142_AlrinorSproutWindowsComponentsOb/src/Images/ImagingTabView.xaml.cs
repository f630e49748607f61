/*
 * Code-behind for the imaging tab view; its constructor only loads the XAML markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Images;
using Alrinor.Sprout.Utility.Extensions;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using OperationType = Alrinor.Sprout.Utility.OperationType;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Images
{
    public partial class ImagingTabView
    {
        public ImagingTabView()
        {
            InitializeComponent();
        }
    }
}
