/*
 * Returns a selection extension typed as object, so a caller must cast it before using its
 * members.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface ISelectionExtensionProvider
    {
        object GetSelectionExtension();
    }
}
