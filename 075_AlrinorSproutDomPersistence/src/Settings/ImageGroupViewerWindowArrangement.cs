/*
 * Explicit int values pin each member; SingleWindow, at 0, is the default.
 */
namespace Alrinor.Sprout.Dom.Persistence.Settings {
  public enum ImageGroupViewerWindowArrangement : int {
    SingleWindow = 0,
    SplitVertically = 1,
    Quarter = 2
  }
}
