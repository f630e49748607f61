/*
 * Contract that accepts a selection state through a SetIsSelected method.
 */
namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    public interface INodeAttachable
    {
        void SetIsSelected(bool value);
    }
}
