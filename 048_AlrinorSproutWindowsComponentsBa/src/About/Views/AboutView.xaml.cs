using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.About.Views;

/// <summary>
/// AboutView
/// </summary>
public partial class AboutView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AboutView"/> class.
    /// </summary>
    public AboutView()
    {
        // Loads the XAML-defined layout; named elements stay null until this call has run.
        this.InitializeComponent();
    }
}
