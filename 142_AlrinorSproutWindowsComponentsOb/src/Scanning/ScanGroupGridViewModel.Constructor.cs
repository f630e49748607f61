using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
    /// <summary>
    /// The constructor the scanning tree calls: the row shows the group with its representation and copies its values.
    /// </summary>
    internal sealed partial class ScanGroupGridViewModel
    {
        public ScanGroupGridViewModel(DomainItemViewModelContext context, ScanGroup scanGroup)
            : base(context, scanGroup, scanGroup.Representation())
        {
            this.SetScanGroup(scanGroup);
        }
    }
}
