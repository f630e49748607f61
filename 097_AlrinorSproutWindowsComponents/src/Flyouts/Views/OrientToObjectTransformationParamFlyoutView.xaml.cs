namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// OrientToObjectTransformationParamFlyoutView
    /// </summary>
    public partial class OrientToObjectTransformationParamFlyoutView : UserControl
    {
    }
}
