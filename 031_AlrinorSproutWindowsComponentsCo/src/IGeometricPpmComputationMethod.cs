/*
 * Flyout view model contract for a named geometric PPM computation that callers apply.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IGeometricPpmComputationMethod : IFlyoutViewModel
    {
        string Name { get; }

        void Apply();
    }
}
