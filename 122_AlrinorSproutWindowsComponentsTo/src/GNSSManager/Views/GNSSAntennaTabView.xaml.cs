/*
 * Code-behind for a XAML view. Its constructor only loads the markup, so all the content is
 * declared there.
 */
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    ///     Interaction logic for GNSSAntennaTabView.xaml
    /// </summary>
    public partial class GNSSAntennaTabView
    {
        #region Constructors

        public GNSSAntennaTabView()
        {
            // Elements named in the XAML stay null until this call runs.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
