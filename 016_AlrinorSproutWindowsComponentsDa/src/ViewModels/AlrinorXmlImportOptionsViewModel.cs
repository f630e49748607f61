/*
 * Always reports general import options as visible, and yields null rather than an options object
 * when options are created.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class AlrinorXmlImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        public bool CanShowGeneralImportOptions
        {
            get { return true; }
        }

        public override IDataOptions CreateOptions()
        {
            // Null on every call, since this class keeps no option values.
            return null;
        }
    }
}
