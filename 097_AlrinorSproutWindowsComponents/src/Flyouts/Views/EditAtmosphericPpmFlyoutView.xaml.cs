using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class EditAtmosphericPpmFlyoutView : UserControl {
    }
}
