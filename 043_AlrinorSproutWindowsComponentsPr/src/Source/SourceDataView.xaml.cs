// File: SourceDataView.xaml.cs
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
// File: SourceDataView.xaml.cs

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Source;

/// <summary>
/// Interaction logic for SourceDataView.xaml
/// </summary>
public partial class SourceDataView : UserControl
{
    /// <summary>
    /// Holds the source items tree shown in the navigator.
    /// </summary>
    public SourceDataView()
    {
        InitializeComponent();
    }
}
