/*
 * Code-behind for the survey layer tab's user control; the constructor only runs
 * InitializeComponent, leaving its content to the paired XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.Views
{
    /// <summary>
    /// Interaction logic for SurveyLayerTabItemView.xaml
    /// </summary>
    public partial class SurveyLayerTabItemView : UserControl
    {
        #region Public Methods

        #region SurveyLayerTabItemView()

        public SurveyLayerTabItemView()
        {
            this.InitializeComponent();
        }

        #endregion

        #endregion
    }
}
