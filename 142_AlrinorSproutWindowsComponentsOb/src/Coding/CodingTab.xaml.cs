using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    public partial class CodingTabView
    {
    }
}
