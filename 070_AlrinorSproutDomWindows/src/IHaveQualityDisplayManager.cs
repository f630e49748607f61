/*
 * Exposes a QualityDisplayManager to types that implement this read-only contract.
 */
namespace Alrinor.Sprout.Dom.Windows 
{
    public interface IHaveQualityDisplayManager
    {
        QualityDisplayManager QualityDisplayManager { get; }
    }
}
