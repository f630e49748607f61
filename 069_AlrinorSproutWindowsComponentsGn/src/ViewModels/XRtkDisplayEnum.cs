/*
 * Two display choices; Automatic is 0 and so the default.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public enum XRtkDisplayEnum
    {
        Automatic,
        NotUsed
    }
}
