/*
 * Frequency band display choices; L1 is 0 and the default.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public enum FrequencyBandDisplayEnum
    {
        L1,
        All,
        Selection
    }
}
