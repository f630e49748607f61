/*
 * Contract exposing a settable IsCurrent flag; implementers decide any notification.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
    public interface ICurrentNodeViewModel
    {
        bool IsCurrent { get; set; }
    }
}
