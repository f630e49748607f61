/*
 * Points the control's Resources at a resource dictionary given by an absolute pack URI, then
 * loads the XAML.
 */
using Alrinor.Sprout.Windows.Components.Adjustment.ViewModels;

using System;
using System.Windows;
using System.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    public partial class GeneralVisualExaggerationFactorsSettingsView : UserControl
    {
        public GeneralVisualExaggerationFactorsSettingsView()
        {
#pragma warning disable S1075
#pragma warning disable S1075
			var resourcePath = @"Pack://application:,,,/Alrinor.Sprout.Windows.Components.Adjustment;component/General/Views/GeneralVisualExaggerationFactorsSettingsView.xml";
#pragma warning restore S1075
#pragma warning restore S1075

			Resources.Source = new Uri(resourcePath, UriKind.Absolute);

            // The resource source is set before InitializeComponent, so the XAML's resource
            // lookups can find entries from that dictionary.
            InitializeComponent();
        }
    }
}
