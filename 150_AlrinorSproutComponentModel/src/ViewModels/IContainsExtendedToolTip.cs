/*
 * Contract to extend a tooltip with new text or clear that extension.
 */
namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    public interface IContainsExtendedToolTip
    {
        void ClearToolTipExtension();

        void ExtendToolTip(string newToolTip);
    }
}
