/*
 * Resolves a transformation parameter's height kind by testing it against a fixed sequence of
 * interfaces and returning the first match's HeightKind. Null or unmatched input yields Undefined,
 * and a hybrid whose own kind is Undefined defers to its nested height transformation.
 */
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Extension methods for <see cref="ITransformationParam"/>.
    /// </summary>
    public static class TransformationParamExtensions
    {
        /// <summary>
        /// Gets the HeightKind of a transformation
        /// </summary>
        public static HeightKind GetHeightKind(this ITransformationParam transformationParam)
        {
            if (transformationParam == null)
            {
                return HeightKind.Undefined;
            }
            // The checks run in order, so an object implementing several of these interfaces
            // reports the kind of the earliest one tested.
            if (transformationParam is IAffineCollocation3D)
            {
                return ((IAffineCollocation3D)transformationParam).HeightKind;
            }
            if (transformationParam is IApprox1D)
            {
                return ((IApprox1D)transformationParam).HeightKind;
            }
            if (transformationParam is IHelmert3D)
            {
                return ((IHelmert3D)transformationParam).HeightKind;
            }
            if (transformationParam is IHybrid3D)
            {
                var heightKind = ((IHybrid3D)transformationParam).HeightKind;
                // If a hybrid reports Undefined and its HeightTransformation is null, the
                // recursive call hits the null check and returns Undefined.
                return heightKind == HeightKind.Undefined ? ((ITransformationParam)((IHybrid3D)transformationParam).HeightTransformation).GetHeightKind() : heightKind;
            }
            if (transformationParam is IOnestep)
            {
                return ((IOnestep)transformationParam).HeightKind;
            }
            if (transformationParam is ITwostep)
            {
                return ((ITwostep)transformationParam).HeightKind;
            }

            // Reached by any parameter type not tested above.
            return HeightKind.Undefined;
        }
    }
}
