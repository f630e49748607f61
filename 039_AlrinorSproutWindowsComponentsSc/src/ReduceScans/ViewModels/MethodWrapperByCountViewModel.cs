/*
 * Wraps a by-count method view model, created from the given document context manager, in the
 * common wrapper base.
 */
namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    internal class MethodWrapperByCountViewModel : MethodWrapperBaseViewModel
    {
        public MethodWrapperByCountViewModel(Contracts.IDocumentContextManager documentContextManager)
            : base(new MethodByCountViewModel(documentContextManager))
        {
        }
    }
}
