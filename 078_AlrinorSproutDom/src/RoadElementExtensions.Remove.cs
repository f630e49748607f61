using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    public static partial class RoadElementExtensions
    {
        /// <summary>
        /// Removes the components of the road element that hold the given feature (by identity).
        /// </summary>
        /// <returns>true when a component was removed.</returns>
        public static bool Remove(this IRoadElement roadElement, IFeature feature)
        {
            return roadElement.Components.RemoveAll(c => c.Feature != null && c.Feature.IsIdentical(feature)) > 0;
        }
    }
}
