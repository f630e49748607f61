using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems.Native;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// The determinations that ran in the native engine's least-squares solver. The engine is a stand-in that
    /// refuses, so each one logs that and returns false.
    /// </summary>
    public sealed partial class TransformationDetermination
    {
        public bool TryDetermineAffine2D(IList<IControlPointPair> controlPointPairs, IAffine2D transformationParameters) => Solve("Affine2D");

        public bool TryDetermineClassical3D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IEllipsoid ellipsoid, IProjection projection, IGeoidModel geoidModel, ICscsModel cscsModel, IHelmert3D transformationParameters) => Solve("Classical3D");

        public bool TryDetermineHelmert2D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IHelmert2D transformationParameters) => Solve("Helmert2D");

        public bool TryDetermineLocalHelmert3D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IHelmert3D transformationParameters) => Solve("LocalHelmert3D");

        public bool TryDetermineOneStep(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, bool isHeightCalculationAveragePlane, IGeoidModel geoidModel, IOnestep transformationParameters) => Solve("OneStep");

        public bool TryDetermineOneStepOnePointLocalization(IList<IControlPointPair> controlPointPairs, RotationDeterminationParam rotationDeterminationParam, ScaleDeterminationParam scaleDeterminationParam, IGeoidModel geoidModel, IOnestep transformationParameters) => Solve("OneStepOnePointLocalization");

        public bool TryDetermineQuickGround(ScaleDeterminationParam scaleDeterminationParam, bool isScaleDeterminationPositionFixed, Vector2D offset, IGeoidModel geoidModel, ITwostep transformationParameters) => Solve("QuickGround");

        public bool TryDetermineTwoStep(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, bool isHeightCalculationAveragePlane, IGeoidModel geoidModel, ITwostep transformationParameters) => Solve("TwoStep");

        public bool TryDetermineTwoStepOnePointLocalization(IList<IControlPointPair> controlPointPairs, RotationDeterminationParam rotationDeterminationParam, ScaleDeterminationParam scaleDeterminationParam, IGeoidModel geoidModel, ITwostep transformationParameters) => Solve("TwoStepOnePointLocalization");

        private static bool Solve(string model)
        {
            if (NativeTransformationDetermination.Solve(model))
            {
                return true;
            }
            Logger.Error("The {0} determination needs the native coordinate engine, which is not available.", model);
            return false;
        }
    }
}
