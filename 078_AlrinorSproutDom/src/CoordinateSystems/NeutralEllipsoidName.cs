/*
 * An ellipsoid name whose IsNeutral always reports true; everything else is inherited.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    public sealed class NeutralEllipsoidName : EllipsoidName
    {
        public override bool IsNeutral
        {
            get { return true; }
        }
    }
}
