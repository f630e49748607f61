/*
 * Band combination display choices; Automatic is 0 and the default.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public enum FrequencyBandIonoFreeDisplayEnum
    {
        Automatic,
        L1L2,
        L1L5,
        L1L2L5
    }
}
