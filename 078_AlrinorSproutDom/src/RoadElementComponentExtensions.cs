/*
 * Tests whether a road element component's flags contain the ExcludeFromSurface bit; a null
 * component throws ArgumentNullException.
 */
using Alrinor.Sprout.Dom.Infrastructure.Road;

namespace Alrinor.Sprout.Dom
{
    public static class RoadElementComponentExtensions
    {
        #region Public Methods and Operators

        public static bool ExcludeFromSurface(this IRoadElementComponent roadElementComponent)
        {
            if (roadElementComponent == null)
            {
                throw new System.ArgumentNullException(nameof(roadElementComponent));
            }

            // The result is true whenever the masked bit is set, whatever other flags are present.
            return (roadElementComponent.RoadElementComponentFlags
                    & RoadElementComponentFlags.ExcludeFromSurface) > 0;
        }

        #endregion
    }
}
