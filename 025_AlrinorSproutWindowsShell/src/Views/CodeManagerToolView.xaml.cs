using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.UserControls;
using NLog;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Dom.Extensions;
using Binding = System.Windows.Data.Binding;

namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>
    /// Interaction logic for CodeManagerToolView.xaml
    /// </summary>
    public partial class CodeManagerToolView
    {
        /// <summary>
        /// Guard flag for a refresh of the data control; it is only declared in this file.
        /// </summary>
        private bool isRefreshingDataControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeManagerToolView"/> class.
        /// </summary>
        public CodeManagerToolView()
        {
            // Builds the toolbar buttons and the code table grid declared in the XAML.
            InitializeComponent();
        }
    }
}
