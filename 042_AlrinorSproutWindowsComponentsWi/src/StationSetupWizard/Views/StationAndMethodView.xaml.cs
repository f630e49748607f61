/*
 * Code-behind for a WPF user control whose layout lives in its XAML file; the class adds nothing
 * beyond loading that markup.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.Views
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Primitives;

    /// <summary>
    /// Interaction logic for StationAndMethodView.xaml
    /// </summary>
    public partial class StationAndMethodView : UserControl
    {
        public StationAndMethodView()
        {
            // The generated InitializeComponent loads the XAML and wires named elements, so it
            // must run before any of them is used.
            this.InitializeComponent();
        }

       
    }
}
