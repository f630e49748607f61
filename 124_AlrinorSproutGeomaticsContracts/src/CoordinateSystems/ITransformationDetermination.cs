using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000036 RID: 54
	public interface ITransformationDetermination
	{
		// Token: 0x060001C6 RID: 454
		bool TryDetermineAffine2D(IList<IControlPointPair> controlPointPairs, IAffine2D transformationParameters);

		// Token: 0x060001C7 RID: 455
		bool TryDetermineClassical3D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IEllipsoid ellipsoid, IProjection projection, IGeoidModel geoidModel, ICscsModel cscsModel, IHelmert3D transformationParameters);

		// Token: 0x060001C9 RID: 457
		bool TryDetermineClassical3DOnePointLocalization(IList<IControlPointPair> controlPointPairs, IEllipsoid ellipsoid, IProjection projection, IGeoidModel geoidModel, ICscsModel cscsModel, IHelmert3D transformationParameters);

		// Token: 0x060001C0 RID: 448
		bool TryDetermineHelmert2D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IHelmert2D transformationParameters);

		// Token: 0x060001C1 RID: 449
		bool TryDetermineLocalHelmert3D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IHelmert3D transformationParameters);

		// Token: 0x060001C2 RID: 450
		bool TryDetermineOneStep(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, bool isHeightCalculationAveragePlane, IGeoidModel geoidModel, IOnestep transformationParameters);

		// Token: 0x060001C4 RID: 452
		bool TryDetermineOneStepOnePointLocalization(IList<IControlPointPair> controlPointPairs, RotationDeterminationParam rotationDeterminationParam, ScaleDeterminationParam scaleDeterminationParam, IGeoidModel geoidModel, IOnestep transformationParameters);

		// Token: 0x060001BE RID: 446
		bool TryDetermineQuickGround(ScaleDeterminationParam scaleDeterminationParam, bool isScaleDeterminationPositionFixed, Vector2D offset, IGeoidModel geoidModel, ITwostep transformationParameters);

		// Token: 0x060001CA RID: 458
		bool TryDetermineTwoStep(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, bool isHeightCalculationAveragePlane, IGeoidModel geoidModel, ITwostep transformationParameters);

		// Token: 0x060001CC RID: 460
		bool TryDetermineTwoStepOnePointLocalization(IList<IControlPointPair> controlPointPairs, RotationDeterminationParam rotationDeterminationParam, ScaleDeterminationParam scaleDeterminationParam, IGeoidModel geoidModel, ITwostep transformationParameters);
	}
}
