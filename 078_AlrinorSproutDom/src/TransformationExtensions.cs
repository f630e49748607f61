/*
 * Reads a transformation's height kind from its parameters and falls back to HeightKind.Undefined
 * when the transformation itself is null.
 */
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
namespace Alrinor.Sprout.Dom
{
    public static class TransformationExtensions
    {
        public static HeightKind GetHeightKind(this ITransformation transformation)
        {
            return transformation?.TransformationParam.GetHeightKind() ?? HeightKind.Undefined;
        }
    }
}
