/*
 * Code-behind for a user control that only loads its XAML-defined layout and holds no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    ///     Interaction logic for Autodesk_working_smartnet.xaml
    /// </summary>
    public partial class SmartNetOnPremiseView : UserControl
    {
        public SmartNetOnPremiseView()
        {
            this.InitializeComponent();
        }
    }
}
