using Caliburn.Micro;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Cogo.ViewModels
{
    public interface ICogoMethodViewModel : IScreen, IHaveImageKey
    {
        /// <summary>
        /// Reset all results and start from the beginning
        /// </summary>
        void Reset();

        /// <summary>
        /// Removes a specific result
        /// </summary>
        void RemoveResult(ICogoResultViewModel result);

        /// <summary>
        /// Create a new cogo application with all results
        /// </summary>
        ICogoApplication Save();

        bool CanPickItem(IIntersectionResult item);

        /// <summary>
        /// The ray and world position come from the same pick as item, so both describe where that
        /// hit occurred.
        /// </summary>
        void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos);

        /// <summary>
        /// A null position means there is no current mouse location to draw indicators for.
        /// </summary>
        void UpdateVisualIndicators(Vector3D? mousePosition);

        /// <summary>
        /// This is separate from Save, which returns the application itself.
        /// </summary>
        bool CanCreateCogoApplication { get; }

        /// <summary>
        /// Indicates whether the method can show a report
        /// </summary>
        bool CanShowReport { get; }
    }
}
