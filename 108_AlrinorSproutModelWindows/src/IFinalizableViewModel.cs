/*
 * Declares an internal view-model contract that adds two finalization steps to change notification
 * and error reporting.
 */
using System.ComponentModel;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Model.Windows
{
    internal interface IFinalizableViewModel : ISproutDomainViewModel, IMetadataProvider, INotifyPropertyChanged, IDataErrorInfo
    {
        void FinalizeBoxing();

        void FinalizeCommitting();
    }
}
