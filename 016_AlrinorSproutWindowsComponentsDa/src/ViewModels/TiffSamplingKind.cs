/*
 * Enumerates sampling levels numbered 0 to 3, with UserDefined set apart at 100.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  public enum TiffSamplingKind
  {
    Full = 0,
    Half = 1,
    Quarter = 2,
    Eighth = 3,
    UserDefined = 100
  }
}
