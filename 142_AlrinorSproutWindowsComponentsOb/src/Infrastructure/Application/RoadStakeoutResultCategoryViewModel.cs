/*
 * Decides which fields of a road stakeout result are hidden, based on the check stake-out method
 * passed in at construction. Each Hide property returns one of the method-type flags inherited
 * from ApplicationResultBaseViewModel, either directly or negated. A field is therefore shown only
 * when the method belongs to the group that flag names. Nothing is cached here: every value is
 * read from the base on each get.
 */
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    /// <summary>
    /// Purely derived and sealed. Adding a field means adding a Hide property that picks an
    /// existing inherited flag, since any new method combination must be defined in the base before
    /// it can be used here.
    /// </summary>
    sealed class RoadStakeoutResultCategoryViewModel : ApplicationResultBaseViewModel
    {
        /// <summary>
        /// Hands the method straight to the base constructor. This class keeps no state of its own,
        /// so every flag below comes from the base.
        /// </summary>
        internal RoadStakeoutResultCategoryViewModel(CheckStakeOutMethod method)
            : base(method)
        {
        }

        /// <summary>
        /// Crown-only fields. They are hidden whenever the method is not crown, so they appear
        /// together only for crown results.
        /// </summary>
        public bool HideActiveSurfaceGrade => IsNotCrown;
        public bool HideActiveSurfaceGradeRatio => IsNotCrown;
        public bool HideAdditionalLine => IsNotLineOrLocalLineOrSurfaceGradeOrCrown;
        /// <summary>
        /// The manual slope, local manual slope and slope methods share one flag, so these fields
        /// show and hide as a group.
        /// </summary>
        public bool HideAdditionalLineDeltaHeight => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideAdditionalLineName => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideAdditionalLineOffset => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        /// <summary>
        /// Negated, so additional values are hidden exactly when the slope-family additional-line
        /// fields above are shown, and shown for every other method.
        /// </summary>
        public bool HideAdditionalValues => !IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideCamber => IsNotSurfaceGrade;
        public bool HideCentreline => IsNotLayer;
        public bool HideChainageOfSlope => IsNotLocalManualSlope;
        public bool HideCLStakeOffset => IsNotLayer;
        public bool HideCrownLine => IsNotCrown;
        public bool HideCrownTask => IsNotCrown;
        public bool HideCurrentSlopeRatio => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideCutSlope => IsNotManualSlopeOrLocalManualSlope;
        /// <summary>
        /// Opposite of HideDeltaHeightCrown. For a crown method the generic delta height is hidden
        /// and the crown one is shown; for any other method it is the reverse.
        /// </summary>
        public bool HideDeltaHeight => IsCrown;
        public bool HideDeltaHeightCrown => IsNotCrown;
        public bool HideDeltaHeightRail => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideDeltaHeightToLSurface => IsNotCrown;
        public bool HideDeltaHeightToRSurface => IsNotCrown;
        /// <summary>
        /// Inverse cases. These fields stay visible for every method except layer, and the
        /// layer-specific fields below appear only in that case.
        /// </summary>
        public bool HideDeltaOffset => IsLayer;
        public bool HideDirectionToPt => IsLayer;
        public bool HideDistanceToPt => IsLayer;
        public bool HideExtendEndSlopes => IsNotLayer;
        public bool HideFillSlope => IsNotManualSlopeOrLocalManualSlope;
        public bool HideHgtOffsetType => IsNotManualSlopeOrLocalManualSlope;
        public bool HideHingeDeltaHeight => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideHingeLine => IsNotManualSlopeOrLocalManualSlope;
        public bool HideHingeName => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideHingeOffset => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        /// <summary>
        /// All four horizontal-shift fields hide together, and only for layer.
        /// </summary>
        public bool HideHzShift => IsLayer;
        public bool HideHzShiftEndChainage => IsLayer;
        public bool HideHzShiftStartChainage => IsLayer;
        public bool HideHzShiftType => IsLayer;
        public bool HideLayerDeltaHeight => IsNotLayer;
        public bool HideLayerName => IsNotLayer;
        public bool HideLayerOffset => IsNotLayer;
        public bool HideLayerTask => IsNotLayer;
        /// <summary>
        /// Mirrors the right-side fields. RightDeltaHeight, RightName and RightOffset use the same
        /// flag, so both sides show and hide together.
        /// </summary>
        public bool HideLeftDeltaHeight => IsNotSurfaceGradeOrCrownOrLayer;
        public bool HideLeftLine => IsNotSurfaceGradeOrSlopeOrCrown;
        public bool HideLeftName => IsNotSurfaceGradeOrCrownOrLayer;
        public bool HideLeftOffset => IsNotSurfaceGradeOrCrownOrLayer;
        public bool HideLeftSurfaceGradeDeltaHeight => IsNotCrown;
        public bool HideLeftSurfaceGradeRatio => IsNotCrown;
        public bool HideLeftWidth => IsNotCrown;
        public bool HideLine => IsNotLineOrLocalLine;
        public bool HideLineDeltaHeight => IsNotLineOrLocalLine;
        public bool HideLineName => IsNotLineOrLocalLine;
        public bool HideLineOffset => IsNotLineOrLocalLine;
        public bool HideLineTask => IsNotLineOrLocalLine;
        public bool HideMidDeltaHeight => IsNotCrown;
        public bool HideMidName => IsNotCrown;
        public bool HideMidOffset => IsNotCrown;
        /// <summary>
        /// Visible for line, local line, manual slope and local manual slope. Plain slope hides it,
        /// unlike most slope-family fields.
        /// </summary>
        public bool HideOffsetAngle => IsNotLineOrLocalLineOrManualSlopeOrLocalManualSlope;
        public bool HideOutsideOfEnteredHzShift => IsLayer;
        public bool HideRefDeltaHeight => IsNotSurfaceGrade;
        public bool HideReferenceLine => IsNotSurfaceGradeOrSlopeOrCrown;
        public bool HideRefLine => IsNotSurfaceGrade;
        public bool HideRefOffset => IsNotSurfaceGrade;
        public bool HideRightDeltaHeight => IsNotSurfaceGradeOrCrownOrLayer;
        public bool HideRightLine => IsNotSurfaceGradeOrSlopeOrCrown;
        public bool HideRightName => IsNotSurfaceGradeOrCrownOrLayer;
        public bool HideRightOffset => IsNotSurfaceGradeOrCrownOrLayer;
        public bool HideRightSurfaceGradeDeltaHeight => IsNotCrown;
        public bool HideRightSurfaceGradeRatio => IsNotCrown;
        public bool HideRightWidth => IsNotCrown;
        public bool HideSlopeDeltaHeight => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        /// <summary>
        /// The broadest combinations. Square offset, for example, stays visible for surface grade,
        /// the three slope methods and layer, and hides for any other method.
        /// </summary>
        public bool HideSlopeDesignRatio => IsNotManualSlopeOrLocalManualSlopeOrSlopeOrLayer;
        public bool HideSlopeDistHinge => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideSlopeLocation => IsNotLocalManualSlope;
        public bool HideSlopeOffset => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideSlopeTask => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideSquareOffset => IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlopeOrLayer;
        public bool HideSquareSlopeDist => IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideSurfaceGradeDeltaHeight => IsNotSurfaceGrade;
        public bool HideSurfaceGradeOffset => IsNotSurfaceGrade;
        public bool HideSurfaceGradeRatio => IsNotSurfaceGradeOrLayer;
        public bool HideSurfaceGradeTask => IsNotSurfaceGradeOrLayer;
        public bool HideTravellerHeight => IsNotManualSlopeOrLocalManualSlopeOrSlope;
        public bool HideUseCut => IsNotManualSlopeOrLocalManualSlope;
        public bool HideUseFill => IsNotManualSlopeOrLocalManualSlope;
        public bool HideUserHingeOffset => IsNotManualSlopeOrLocalManualSlope;
        public bool HideWidth => IsNotSurfaceGrade;
        /// <summary>
        /// Plain line is in the visible set, but local line and local manual slope are not, so
        /// working chainage hides for those two.
        /// </summary>
        public bool HideWorkingChainage => IsNotLineOrSurfaceGradeOrManualSlopeOrSlopeOrCrown;
    }
}
