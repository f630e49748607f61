using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Caliburn.Micro;

using Alrinor.Sprout.Windows.Shell.ViewModels;

namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>
    /// Class InfoAndSettingView.
    /// </summary>
    public partial class InfoAndSettingView : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoAndSettingView"/> class.
        /// </summary>
        public InfoAndSettingView()
        {
            // Builds the controls declared in InfoAndSettingView.xaml before any binding applies.
            InitializeComponent();
        }

    }

}
