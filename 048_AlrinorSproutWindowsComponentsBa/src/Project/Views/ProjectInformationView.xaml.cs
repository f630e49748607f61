/*
 * Code-behind for the project information view, whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.Views
{
    public partial class ProjectInformationView
    {
        public ProjectInformationView()
        {
            InitializeComponent();
        }
        
    }
}
