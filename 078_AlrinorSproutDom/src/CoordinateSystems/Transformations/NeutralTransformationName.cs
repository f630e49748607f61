/*
 * Marks a transformation name as neutral by always reporting IsNeutral true.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    public sealed class NeutralTransformationName : TransformationName
    {
        public override bool IsNeutral { get { return true; } }
    }
}
