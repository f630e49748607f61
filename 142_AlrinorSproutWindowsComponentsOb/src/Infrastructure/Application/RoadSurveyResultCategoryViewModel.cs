using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Windows.Stakeout;
using Alrinor.Sprout.Properties;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application;

/// <summary>
/// ViewModel for the result category of road surveys.
/// </summary>
internal sealed class RoadSurveyResultCategoryViewModel : ApplicationResultBaseViewModel
{
    /// <summary>
    /// Initializes a new RoadSurveyResultCategoryViewModel.
    /// </summary>
    /// <param name="method">The check stake out method.</param>
    internal RoadSurveyResultCategoryViewModel(CheckStakeOutMethod method) :
        base(method)
    {
    }

    /// <summary>
    /// Gets a value indicating whether the item for the active surface grade should be hidden or not.
    /// </summary>
    public bool HideActiveSurfaceGrade
    {
        // This flag is shared with the other crown-only items (grade, grade ratio, crown line,
        // crown task, left and right widths and so on), so they all appear and disappear together;
        // changing IsNotCrown changes every one of them.
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the active surface grade ratio should be hidden or not.
    /// </summary>
    public bool HideActiveSurfaceGradeRatio
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the additional line item should be hidden or not.
    /// </summary>
    public bool HideAdditionalLine
    {
        get
        {
            // This uses a wider predicate than HideLine, so the additional line item can stay
            // visible for methods where the plain line items are hidden. Keep the two in step if a
            // method is added.
            return IsNotLineOrLocalLineOrSurfaceGradeOrCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the additional line delta height item should be hidden or not.
    /// </summary>
    public bool HideAdditionalLineDeltaHeight
    {
        get
        {
            // The additional line height, name and offset, and the hinge, slope and traveller
            // items, all use the same slope predicate, so the whole slope block switches as one.
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the additional line name item should be hidden or not.
    /// </summary>
    public bool HideAdditionalLineName
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the additional line offset item should be hidden or not.
    /// </summary>
    public bool HideAdditionalLineOffset
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the additional heights tab item should be hidden or not.
    /// </summary>
    public bool HideAdditionalValues
    {
        get
        {
            // This is inverted: the additional values tab is hidden exactly when the slope items
            // above are shown. The two groups are never visible at the same time.
            return !IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the camber should be hidden or not.
    /// </summary>
    public bool HideCamber
    {
        get
        {
            // Camber is tied to the surface grade flag alone, not to the crown flag that the other
            // grade items use.
            return IsNotSurfaceGrade;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the centreline and or layer should be hidden or not.
    /// </summary>
    public bool HideCentreline
    {
        get
        {
            // The centreline and the CL stake offset both depend on the layer flag, so they are
            // only ever shown together.
            return IsNotLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the chainage of slope should be hidden or not.
    /// </summary>
    public bool HideChainageOfSlope
    {
        get
        {
            // Only the local manual slope method shows the chainage of slope. HideSlopeLocation
            // uses the same flag.
            return IsNotLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the CL Stake Offset should be hidden or not.
    /// </summary>
    public bool HideCLStakeOffset
    {
        get
        {
            return IsNotLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the crown line and or layer should be hidden or not.
    /// </summary>
    public bool HideCrownLine
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the current task should be hidden or not.
    /// </summary>
    public bool HideCrownTask
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the current slope ratio should be hidden or not.
    /// </summary>
    public bool HideCurrentSlopeRatio
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the cut slope item should be hidden or not.
    /// </summary>
    public bool HideCutSlope
    {
        get
        {
            // Cut and fill, the height offset type, the hinge line, use cut, use fill and the user
            // hinge offset use the two-method predicate. Unlike most slope items, this predicate
            // does not include the plain slope method.
            return IsNotManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for a 2D delta should be hidden or not.
    /// </summary>
    public bool HideDelta2D
    {
        get
        {
            // This is inverted like HideAdditionalValues: the 2D, 3D and easting/northing deltas
            // are hidden whenever the slope items are shown.
            return !IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for a 3D delta should be hidden or not.
    /// </summary>
    public bool HideDelta3D
    {
        get
        {
            return !IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the delta easting and northing item should be hidden or not.
    /// </summary>
    public bool HideDeltaEastingNorthing
    {
        get
        {
            return !IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the delta height crown item for the current point should be hidden or not.
    /// </summary>
    public bool HideDeltaHeightCrown
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the delta height rail item for the current point should be hidden or not.
    /// </summary>
    public bool HideDeltaHeightRail
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the delta height crown to left surface should be hidden or not.
    /// </summary>
    public bool HideDeltaHeightToLSurface
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the delta height crown to right surface should be hidden or not.
    /// </summary>
    public bool HideDeltaHeightToRSurface
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the delta height layer should be hidden or not.
    /// </summary>
    public bool HideDeltaOffset
    {
        get
        {
            // This is the opposite sense to the IsNot flags: the item is hidden for layer stakeout
            // and shown for every other method. The direction, distance, horizontal shift and
            // outside-of-shift items follow the same rule.
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the direction to point should be hidden or not.
    /// </summary>
    public bool HideDirectionToPt
    {
        get
        {
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the items for the distance to point should be hidden or not.
    /// </summary>
    public bool HideDistanceToPt
    {
        get
        {
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for extending end of slopes should be hidden or not.
    /// </summary>
    public bool HideExtendEndSlopes
    {
        get
        {
            // The extend end of slopes item depends on the layer flag, not on any slope flag, even
            // though its name refers to slopes.
            return IsNotLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the fill slope item should be hidden or not.
    /// </summary>
    public bool HideFillSlope
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hgt offset type item for slopes should be hidden or not.
    /// </summary>
    public bool HideHgtOffsetType
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hinge delta height item should be hidden or not.
    /// </summary>
    public bool HideHingeDeltaHeight
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hinge line item for slopes should be hidden or not.
    /// </summary>
    public bool HideHingeLine
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hinge name item for slopes should be hidden or not.
    /// </summary>
    public bool HideHingeName
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hinge offset item for slopes should be hidden or not.
    /// </summary>
    public bool HideHingeOffset
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hz shift item should be hidden or not.
    /// </summary>
    public bool HideHzShift
    {
        get
        {
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hz shift to enter till item should be hidden or not.
    /// </summary>
    public bool HideHzShiftEndChainage
    {
        get
        {
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the from hz shift item should be hidden or not.
    /// </summary>
    public bool HideHzShiftStartChainage
    {
        get
        {
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the hz shift type item should be hidden or not.
    /// </summary>
    public bool HideHzShiftType
    {
        get
        {
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the delta height layer should be hidden or not.
    /// </summary>
    public bool HideLayerDeltaHeight
    {
        get
        {
            // The layer delta height, name, offset and task items share the layer flag, so they
            // are shown only as a group.
            return IsNotLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the layer name should be hidden or not.
    /// </summary>
    public bool HideLayerName
    {
        get
        {
            return IsNotLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the layer offset should be hidden or not.
    /// </summary>
    public bool HideLayerOffset
    {
        get
        {
            return IsNotLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the current layer task should be hidden or not.
    /// </summary>
    public bool HideLayerTask
    {
        get
        {
            return IsNotLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the delta height left item should be hidden or not.
    /// </summary>
    public bool HideLeftDeltaHeight
    {
        get
        {
            // The left and right delta height, name and offset items use a predicate that includes
            // layer. The left and right line items instead use one that includes slope, so the
            // name can show without the line.
            return IsNotSurfaceGradeOrCrownOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the left line item for should be hidden or not.
    /// </summary>
    public bool HideLeftLine
    {
        get
        {
            return IsNotSurfaceGradeOrSlopeOrCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the left line name item should be hidden or not.
    /// </summary>
    public bool HideLeftName
    {
        get
        {
            return IsNotSurfaceGradeOrCrownOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the offset left item should be hidden or not.
    /// </summary>
    public bool HideLeftOffset
    {
        get
        {
            return IsNotSurfaceGradeOrCrownOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the left delta to road surface item should be hidden or not.
    /// </summary>
    public bool HideLeftSurfaceGradeDeltaHeight
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the left surface grade ratio item should be hidden or not.
    /// </summary>
    public bool HideLeftSurfaceGradeRatio
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the width left item should be hidden or not.
    /// </summary>
    public bool HideLeftWidth
    {
        get
        {
            // The left and right widths are crown-only, while HideWidth follows the surface grade
            // flag.
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for a line should be hidden or not.
    /// </summary>
    public bool HideLine
    {
        get
        {
            return IsNotLineOrLocalLine;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the line delta height item should be hidden or not.
    /// </summary>
    public bool HideLineDeltaHeight
    {
        get
        {
            return IsNotLineOrLocalLine;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for a line name should be hidden or not.
    /// </summary>
    public bool HideLineName
    {
        get
        {
            return IsNotLineOrLocalLine;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the line offset item should be hidden or not.
    /// </summary>
    public bool HideLineOffset
    {
        get
        {
            return IsNotLineOrLocalLine;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the current line task should be hidden or not.
    /// </summary>
    public bool HideLineTask
    {
        get
        {
            return IsNotLineOrLocalLine;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the delta height to the road surface should be hidden or not.
    /// </summary>
    public bool HideMidDeltaHeight
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the mid should be hidden or not.
    /// </summary>
    public bool HideMidName
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the offset mid item should be hidden or not.
    /// </summary>
    public bool HideMidOffset
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for offset angle should be hidden or not.
    /// </summary>
    public bool HideOffsetAngle
    {
        get
        {
            // The offset angle uses a four-method predicate that mixes the line and manual slope
            // methods. Adding a method means deciding its place in this predicate separately.
            return IsNotLineOrLocalLineOrManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the outside of enter item should be hidden or not.
    /// </summary>
    public bool HideOutsideOfEnteredHzShift
    {
        get
        {
            return IsLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the ref delta height should be hidden or not.
    /// </summary>
    public bool HideRefDeltaHeight
    {
        get
        {
            // The ref delta height, ref line and ref offset depend on surface grade alone.
            // HideReferenceLine uses the broader grade, slope or crown predicate.
            return IsNotSurfaceGrade;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the reference line and name should be hidden or not.
    /// </summary>
    public bool HideReferenceLine
    {
        get
        {
            return IsNotSurfaceGradeOrSlopeOrCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the ref line should be hidden or not.
    /// </summary>
    public bool HideRefLine
    {
        get
        {
            return IsNotSurfaceGrade;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the ref offset should be hidden or not.
    /// </summary>
    public bool HideRefOffset
    {
        get
        {
            return IsNotSurfaceGrade;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the delta height right item should be hidden or not.
    /// </summary>
    public bool HideRightDeltaHeight
    {
        get
        {
            return IsNotSurfaceGradeOrCrownOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the right line item for should be hidden or not.
    /// </summary>
    public bool HideRightLine
    {
        get
        {
            return IsNotSurfaceGradeOrSlopeOrCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the right line name item should be hidden or not.
    /// </summary>
    public bool HideRightName
    {
        get
        {
            return IsNotSurfaceGradeOrCrownOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the offset right item should be hidden or not.
    /// </summary>
    public bool HideRightOffset
    {
        get
        {
            return IsNotSurfaceGradeOrCrownOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the right delta to road surface item should be hidden or not.
    /// </summary>
    public bool HideRightSurfaceGradeDeltaHeight
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the right surface grade ratio item should be hidden or not.
    /// </summary>
    public bool HideRightSurfaceGradeRatio
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the width right item should be hidden or not.
    /// </summary>
    public bool HideRightWidth
    {
        get
        {
            return IsNotCrown;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the slope delta height should be hidden or not.
    /// </summary>
    public bool HideSlopeDeltaHeight
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the slope design slope ratio should be hidden or not.
    /// </summary>
    public bool HideSlopeDesignRatio
    {
        get
        {
            // The design slope ratio adds layer to the slope predicate, so layer stakeout shows it
            // even though the other slope items stay hidden.
            return IsNotManualSlopeOrLocalManualSlopeOrSlopeOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the slope distance to hinge item should be hidden or not.
    /// </summary>
    public bool HideSlopeDistHinge
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the slope location item for slopes should be hidden or not.
    /// </summary>
    public bool HideSlopeLocation
    {
        get
        {
            return IsNotLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the slope offset item for slopes should be hidden or not.
    /// </summary>
    public bool HideSlopeOffset
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the tile for the current task should be hidden or not.
    /// </summary>
    public bool HideSlopeTask
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the square offset should be hidden or not.
    /// </summary>
    public bool HideSquareOffset
    {
        get
        {
            // The square offset includes layer, but the square slope distance below does not, so
            // for layer only the offset is shown.
            return IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlopeOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the square slope distance item should be hidden or not.
    /// </summary>
    public bool HideSquareSlopeDist
    {
        get
        {
            return IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the vertical shift should be hidden or not.
    /// </summary>
    public bool HideSurfaceGradeDeltaHeight
    {
        get
        {
            return IsNotSurfaceGrade;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the offset should be hidden or not.
    /// </summary>
    public bool HideSurfaceGradeOffset
    {
        get
        {
            return IsNotSurfaceGrade;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the surface grade ratio and possible vertical to angle toggle button should be hidden or not.
    /// </summary>
    public bool HideSurfaceGradeRatio
    {
        get
        {
            // The grade ratio and grade task add layer, whereas the grade offset and grade delta
            // height use surface grade alone.
            return IsNotSurfaceGradeOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the current surface grade task should be hidden or not.
    /// </summary>
    public bool HideSurfaceGradeTask
    {
        get
        {
            return IsNotSurfaceGradeOrLayer;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the traveller height item should be hidden or not.
    /// </summary>
    public bool HideTravellerHeight
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlopeOrSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the use cut item should be hidden or not.
    /// </summary>
    public bool HideUseCut
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the use fill item should be hidden or not.
    /// </summary>
    public bool HideUseFill
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the user hinge offset item for slopes should be hidden or not.
    /// </summary>
    public bool HideUserHingeOffset
    {
        get
        {
            return IsNotManualSlopeOrLocalManualSlope;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the width item should be hidden or not.
    /// </summary>
    public bool HideWidth
    {
        get
        {
            return IsNotSurfaceGrade;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the item for the working chainage should be hidden or not.
    /// </summary>
    public bool HideWorkingChainage
    {
        get
        {
            // The working chainage predicate leaves out local line and local manual slope, unlike
            // most of the line and slope items, so those local methods hide it.
            return IsNotLineOrSurfaceGradeOrManualSlopeOrSlopeOrCrown;
        }
    }
}
