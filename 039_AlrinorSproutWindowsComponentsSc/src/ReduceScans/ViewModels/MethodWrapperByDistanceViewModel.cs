/*
 * Wraps a by-distance method view model in the common wrapper base, passing the document context
 * manager and validation context straight through to it.
 */
namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    internal class MethodWrapperByDistanceViewModel : MethodWrapperBaseViewModel
    {
        public MethodWrapperByDistanceViewModel(Contracts.IDocumentContextManager documentContextManager, ComponentModel.Validation.ValidationContext validationContext)
            : base(new MethodByDistanceViewModel(documentContextManager, validationContext))
        {
        }
    }
}
