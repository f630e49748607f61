/*
 * Code-behind for a XAML view with no logic of its own. The constructor only builds the element
 * tree that the markup declares.
 */
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    ///     Interaction logic for GNSSManagerObjectInspectorView.xaml
    /// </summary>
    public partial class GNSSManagerObjectInspectorView
    {
        #region Constructors

        public GNSSManagerObjectInspectorView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
