/*
 * Code-behind for the new project view; its constructor loads the view's XAML markup through
 * InitializeComponent.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.Views
{
    public partial class NewProjectView
    {
        public NewProjectView()
        {
            InitializeComponent();
        }
    }
}
