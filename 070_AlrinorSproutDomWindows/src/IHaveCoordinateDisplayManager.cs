/*
 * Exposes a CoordinateDisplayManager to types that implement this read-only contract.
 */
namespace Alrinor.Sprout.Dom.Windows 
{
    public interface IHaveCoordinateDisplayManager
    {
        CoordinateDisplayManager CoordinateDisplayManager { get; }
    }
}
