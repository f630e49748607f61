/*
 * Presents one stakeout road survey result as flat string and double properties for a grid, copied
 * from road survey result and stakeout parameter interfaces. Each of the three constructors
 * forwards its inputs with a CheckStakeOutMethod value to a four-argument constructor, then fills
 * one result group and one parameter group. Each Set method first runs its Reset partner, which
 * writes NaN, string.Empty or null, and stops early on null input, so missing input shows as
 * blank. Several groups write the same properties, so the order of Set calls decides what remains.
 * Some getters compute values on read: position ordinates, the cut or fill label,
 * coordinate-ordered deltas and 3D quality.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;

    internal partial class RoadSurveyResultGridViewModel : DomainItemViewModel<TechnicalPoint>
    {
        #region Fields

        /// <summary>
        /// Measured position of the survey result's technical point, held in a FastLazy built from
        /// a factory delegate. It stays null until SetRoadSurveyResult receives a result with a
        /// non-null TechnicalPoint, and ResetRoadSurveyResult sets it back to null. While it is
        /// null, the three Actual ordinate getters and Quality3D return NaN.
        /// </summary>
        private FastLazy<Alrinor.Sprout.Dom.Extended.ExtendedPosition> actualPosition;

        /// <summary>
        /// Design position taken from the result's CurrentDesignPosition and held the same way as
        /// actualPosition. It is null after ResetRoadSurveyResult and when the result has no
        /// TechnicalPoint, and then the three CurrentDesign ordinate getters return NaN.
        /// </summary>
        private FastLazy<Alrinor.Sprout.Dom.Extended.ExtendedPosition> currentDesignPosition;

        /// <summary>
        /// Holds the translated display text of the crown result's active surface grade, not the
        /// enum value itself. A crown reset sets it to string.Empty.
        /// </summary>
        private string activeSurfaceGrade;

        /// <summary>
        /// Copy of either the left or the right surface grade ratio, chosen in
        /// SetRoadCrownSurveyResult from the active surface grade kind. It stays NaN when the kind
        /// is neither Left nor Right.
        /// </summary>
        private double activeSurfaceGradeRatio;

        private string additionalLine;

        private double additionalLineDeltaHeight;

        private string additionalLineName;

        private double additionalLineOffset;

        private double camber;

        private string centreline;

        private double centrelineGrade;

        private double chainage;

        private double chainage3D;

        private double chainageOfSlope;

        private double clDeltaHeight;

        private double clHeight;

        private double clOffset;

        private double clRadius;

        private double clStakeOffset;

        private double clTangent;

        private string clType;

        private string crownLine;

        private double currentSlopeRatio;

        private double cutSlope;

        private string dataSourceName;

        private double delta2D;

        private double delta3D;

        /// <summary>
        /// Defined chainage minus current chainage. SetRoadSurveyResult and
        /// SetRoadSlopmiviLorResult both compute it with the same formula from their own inputs, so
        /// the one that runs last decides the value.
        /// </summary>
        private double deltaChainage;

        /// <summary>
        /// East component of the delta, filled only from the slope result. DeltaFirstValue or
        /// DeltaSecondValue exposes it, depending on the coordinate order.
        /// </summary>
        private double deltaEasting;

        private double deltaHeightAt3DChainage;

        private double deltaHeightAtEndOfVAlign;

        private double deltaHeightCrown;

        private double deltaHeightDTM;

        private double deltaHeightRail;

        private double deltaHeightToLSurface;

        private double deltaHeightToRSurface;

        private double deltaNorthing;

        private double deltaOffset;

        private double deltaThirdValue;

        private double directionToPt;

        private double distanceToPt;

        private double dtmHeight;

        private string dtmJobName;

        private string extendEndSlopes;

        private string extraLineId;

        private double extraLineChainage;

        private double extraLineHorizontalOffset;

        private double extraLineHeightDifference;

        private double extraLineCrossOffset;

        private double extraLineHeightOffset;

        private string extraDTMId;

        private double extraDTMHeight;

        private double extraDTMHeightDifference;

        private double extraDTMFlowDirection;

        private double extraDTMFlowRatio;

        private double fillSlope;

        private double flowDirection;

        private double flowRatio;

        private double heightAtEndOfVAlign;

        /// <summary>
        /// Height difference whose sign drives CutFill. The crown setter and the survey setter both
        /// write it, but only ResetRoadSurveyResult clears it to NaN.
        /// </summary>
        private double heightDifference;

        private double hgtOffset;

        private string hgtOffsetType;

        private double hingeDeltaHeight;

        private string hingeLine;

        private string hingeName;

        /// <summary>
        /// The slope result setter writes it and the slope reset clears it. Its property also has a
        /// public setter, so outside code can change it between those calls.
        /// </summary>
        private double hingeOffset;

        /// <summary>
        /// No Reset or Set method here writes it. It changes only through the public
        /// UserHingeOffset setter and holds 0.0, the default for a double field, until something
        /// assigns it.
        /// </summary>
        private double userHingeOffset;

        private double hzShift;

        private double hzShiftEndChainage;

        private double hzShiftStartChainage;

        private string hzShiftType;

        private string layer;

        private double layerDeltaHeight;

        private string layerName;

        private double layerOffset;

        private double leftDeltaHeight;

        private string leftLine;

        private string leftName;

        private double leftOffset;

        private double leftSurfaceGradeDeltaHeight;

        private double leftSurfaceGradeRatio;

        private double leftWidth;

        private string line;

        private double lineDeltaHeight;

        private string lineName;

        private double lineOffset;

        private double midDeltaHeight;

        private string midName;

        private double midOffset;

        private double nearestHzTangPt;

        private double nearestVTangPt;

        /// <summary>
        /// Horizontal offset from the reference feature. hgtOffset holds the matching vertical
        /// offset, and SetRoadSurveyResult writes both.
        /// </summary>
        private double offset;

        private double offsetAngle;

        private string outsideOfEnteredHzShift;

        private string outsideOfEnteredVShift;

        private string pointId;

        private double refDeltaHeight;

        private string referenceLine;

        private string refLine;

        private double refOffset;

        private double rightDeltaHeight;

        private string rightLine;

        private string rightName;

        private double rightOffset;

        private double rightSurfaceGradeDeltaHeight;

        private double rightSurfaceGradeRatio;

        private double rightWidth;

        private string roadJobName;

        private double slopeDeltaHeight;

        private double slopeDesignRatio;

        private double slopeDistHinge;

        private string slopeLocation;

        private double slopeOffset;

        private string slopeTask;

        /// <summary>
        /// Perpendicular offset. The layer, slope and cross-slope result setters each fill it from
        /// their PerpendicularOffset, and each of their resets clears it, so only the last of those
        /// calls decides the shown value.
        /// </summary>
        private double squareOffset;

        private double squareSlopeDist;

        private double stakeChainage;

        private double surfaceGradeDeltaHeight;

        private double surfaceGradeOffset;

        private double surfaceGradeRatio;

        private string surfaceGradeTask;

        private double travellerHeight;

        private string useCut;

        private string useFill;

        private double vShift;

        private double vShiftEndChainage;

        private double vShiftStartChainage;

        private string vShiftType;

        private double width;

        private double workingChainage;

        /// <summary>
        /// Backing field for the protected DesignPosition property. No Reset or Set method here
        /// touches it, unlike actualPosition and currentDesignPosition.
        /// </summary>
        private FastLazy<Alrinor.Sprout.Dom.Extended.ExtendedPosition> designPosition;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Builds a row for the crown check. The result and parameter are forwarded, tagged with
        /// CheckStakeOutMethod.Crown, to the four-argument constructor, and that constructor's body
        /// runs before this one.
        /// </summary>
        internal RoadSurveyResultGridViewModel(DomainItemViewModelContext context, IRoadCrownSurveyResult roadCrownSurveyResult, IStakeoutRoadCrownParameter stakeoutRoadCrownParameter)
            : this(context, roadCrownSurveyResult, stakeoutRoadCrownParameter, CheckStakeOutMethod.Crown)
        {
            // Runs after the chained constructor. SetRoadCrownSurveyResult resets the crown fields
            // first, so a null result leaves them at NaN or empty instead of failing.
            this.SetRoadCrownSurveyResult(roadCrownSurveyResult);
            // Fills LeftName, MidName and RightName from the crown parameter, or empties all three
            // when it is null.
            this.SetStakeoutRoadCrownParameter(stakeoutRoadCrownParameter);
        }

        /// <summary>
        /// Builds a row for the surface grade check, tagging the cross-slope result and parameter
        /// with CheckStakeOutMethod.SurfaceGrade before the cross-slope groups are filled.
        /// </summary>
        internal RoadSurveyResultGridViewModel(DomainItemViewModelContext context, IRoadXSlopmiviLorResult roadXSlopmiviLorResult, IStakeoutRoadXSlopeParameter stakeoutRoadXSlopeParameter)
            : this(context, roadXSlopmiviLorResult, stakeoutRoadXSlopeParameter, CheckStakeOutMethod.SurfaceGrade)
        {
            // Writes the cross-slope result fields, including the Left and Right delta heights and
            // offsets that the crown and layer setters also write.
            this.SetRoadXSlopmiviLorResult(roadXSlopmiviLorResult);
            // Sets LayerName, LeftName and RightName from the cross-slope parameter's road element
            // name and stringline names.
            this.SetStakeoutRoadXSlopeParameter(stakeoutRoadXSlopeParameter);
        }

        /// <summary>
        /// Builds a row for the DTM check, tagged with CheckStakeOutMethod.Dtm and filled only from
        /// the DTM result and parameter.
        /// </summary>
        internal RoadSurveyResultGridViewModel(DomainItemViewModelContext context, IRoadDTMSurveyResult roadDTMSurveyResult, IStakeoutRoadDTMParameter stakeRoadDTMParameter)
            : this(context, roadDTMSurveyResult, stakeRoadDTMParameter, CheckStakeOutMethod.Dtm)
        {
            // Copies the four DTM values, which are delta height, DTM height, flow direction and
            // flow ratio. All four stay NaN when the result is null.
            this.SetRoadDTMSurveyResult(roadDTMSurveyResult);
            // Writes only DTMJobName. This call leaves the layer and stringline name fields
            // untouched.
            this.SetStakeoutRoadDTMParameter(stakeRoadDTMParameter);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Display text for the active surface grade. Like most properties here, its setter is
        /// protected, so only this class and its subclasses change the value, chiefly through the
        /// Set methods.
        /// </summary>
        public string ActiveSurfaceGrade
        {
            get
            {
                return this.activeSurfaceGrade;
            }

            protected set
            {
                this.activeSurfaceGrade = value;
            }
        }

        public double ActiveSurfaceGradeRatio
        {
            get
            {
                return this.activeSurfaceGradeRatio;
            }

            protected set
            {
                this.activeSurfaceGradeRatio = value;
            }
        }

        /// <summary>
        /// First ordinate of the measured position, read through the FastLazy wrapper on every
        /// call. It is NaN when actualPosition is null, so a result without a technical point
        /// yields NaN instead of a null reference exception.
        /// </summary>
        public double ActualFirstOrdinate
        {
            get
            {
                if (this.actualPosition != null)
                {
                    return this.actualPosition.Value.FirstValue;
                }

                return double.NaN;
            }
        }

        public double ActualSecondOrdinate
        {
            get
            {
                if (this.actualPosition != null)
                {
                    return this.actualPosition.Value.SecondValue;
                }

                return double.NaN;
            }
        }

        public double ActualThirdOrdinate
        {
            get
            {
                if (this.actualPosition != null)
                {
                    return this.actualPosition.Value.ThirdValue;
                }

                return double.NaN;
            }
        }

        public string AdditionalLine
        {
            get
            {
                return this.additionalLine;
            }

            protected set
            {
                this.additionalLine = value;
            }
        }

        public double AdditionalLineDeltaHeight
        {
            get
            {
                return this.additionalLineDeltaHeight;
            }

            protected set
            {
                this.additionalLineDeltaHeight = value;
            }
        }

        public string AdditionalLineName
        {
            get
            {
                return this.additionalLineName;
            }

            protected set
            {
                this.additionalLineName = value;
            }
        }

        public double AdditionalLineOffset
        {
            get
            {
                return this.additionalLineOffset;
            }

            protected set
            {
                this.additionalLineOffset = value;
            }
        }

        public double Camber
        {
            get
            {
                return this.camber;
            }

            protected set
            {
                this.camber = value;
            }
        }

        public string Centreline
        {
            get
            {
                return this.centreline;
            }

            protected set
            {
                this.centreline = value;
            }
        }

        public double CentrelineGrade
        {
            get
            {
                return this.centrelineGrade;
            }

            protected set
            {
                this.centrelineGrade = value;
            }
        }

        public double Chainage
        {
            get
            {
                return this.chainage;
            }

            protected set
            {
                this.chainage = value;
            }
        }

        public double Chainage3D
        {
            get
            {
                return this.chainage3D;
            }

            protected set
            {
                this.chainage3D = value;
            }
        }

        public double ChainageOfSlope
        {
            get
            {
                return this.chainageOfSlope;
            }

            protected set
            {
                this.chainageOfSlope = value;
            }
        }

        public double CLDeltaHeight
        {
            get
            {
                return this.clDeltaHeight;
            }

            protected set
            {
                this.clDeltaHeight = value;
            }
        }

        public double CLHeight
        {
            get
            {
                return this.clHeight;
            }

            protected set
            {
                this.clHeight = value;
            }
        }

        public double CLOffset
        {
            get
            {
                return this.clOffset;
            }

            protected set
            {
                this.clOffset = value;
            }
        }

        public double CLRadius
        {
            get
            {
                return this.clRadius;
            }

            protected set
            {
                this.clRadius = value;
            }
        }

        public double CLStakeOffset
        {
            get
            {
                return this.clStakeOffset;
            }

            protected set
            {
                this.clStakeOffset = value;
            }
        }

        public double CLTangent
        {
            get
            {
                return this.clTangent;
            }

            protected set
            {
                this.clTangent = value;
            }
        }

        /// <summary>
        /// Translated text of the centreline element type, produced by EnumTranslationProvider
        /// rather than taken from the enum name.
        /// </summary>
        public string CLType
        {
            get
            {
                return this.clType;
            }

            protected set
            {
                this.clType = value;
            }
        }

        public string CrownLine
        {
            get
            {
                return this.crownLine;
            }

            protected set
            {
                this.crownLine = value;
            }
        }

        /// <summary>
        /// Design counterpart of ActualFirstOrdinate. It reads FirstValue from
        /// currentDesignPosition, or returns NaN when that wrapper is null.
        /// </summary>
        public double CurrentDesignFirstOrdinate
        {
            get
            {
                if (this.currentDesignPosition != null)
                {
                    return this.currentDesignPosition.Value.FirstValue;
                }

                return double.NaN;
            }
        }

        public double CurrentDesignSecondOrdinate
        {
            get
            {
                if (this.currentDesignPosition != null)
                {
                    return this.currentDesignPosition.Value.SecondValue;
                }

                return double.NaN;
            }
        }

        public double CurrentDesignThirdOrdinate
        {
            get
            {
                if (this.currentDesignPosition != null)
                {
                    return this.currentDesignPosition.Value.ThirdValue;
                }

                return double.NaN;
            }
        }

        public double CurrentSlopeRatio
        {
            get
            {
                return this.currentSlopeRatio;
            }

            protected set
            {
                this.currentSlopeRatio = value;
            }
        }

        /// <summary>
        /// Turns HeightDifference into cut or fill text from the resources. A NaN difference gives
        /// null, a negative one gives the cut text, and zero or any positive value gives the fill
        /// text. For example, -0.02 shows cut, while 0 or 0.015 shows fill.
        /// </summary>
        public string CutFill
        {
            get
            {
                // NaN is the value ResetRoadSurveyResult writes when no difference is known. It
                // must be tested first, because NaN < 0 is false and would otherwise fall through
                // to the fill text.
                if (double.IsNaN(this.HeightDifference))
                {
                    return null;
                }

                if (this.HeightDifference < 0)
                {
                    return Properties.Resources.Infrastructure_Cut_Value;
                }

                return Properties.Resources.Infrastructure_Fill_Value;
            }
        }

        public double CutSlope
        {
            get
            {
                return this.cutSlope;
            }

            protected set
            {
                this.cutSlope = value;
            }
        }

        /// <summary>
        /// Name of the technical point's data source, or null when the point has none.
        /// ResetRoadSurveyResult does not clear it, so a result without a technical point keeps the
        /// previous name.
        /// </summary>
        public string DataSourceName
        {
            get
            {
                return this.dataSourceName;
            }

            protected set
            {
                this.dataSourceName = value;
            }
        }

        public double Delta2D
        {
            get
            {
                return this.delta2D;
            }

            protected set
            {
                this.delta2D = value;
            }
        }

        public double Delta3D
        {
            get
            {
                return this.delta3D;
            }

            protected set
            {
                this.delta3D = value;
            }
        }

        public double DeltaChainage
        {
            get
            {
                return this.deltaChainage;
            }

            protected set
            {
                this.deltaChainage = value;
            }
        }

        public double DeltaEasting
        {
            get
            {
                return this.deltaEasting;
            }

            protected set
            {
                this.deltaEasting = value;
            }
        }

        /// <summary>
        /// Returns the coordinate delta for the first column in the project's coordinate order.
        /// NorthingEasting gives DeltaNorthing and EastingNorthing gives DeltaEasting. For example,
        /// with NorthingEasting, N 0.12 and E -0.05, this returns 0.12 and DeltaSecondValue returns
        /// -0.05.
        /// </summary>
        public double DeltaFirstValue
        {
            get
            {
                // Walks Context, DocumentContext, Perspective and OrdinateProvider with
                // null-conditional steps and casts to the concrete OrdinateProvider with as. Any
                // null link, or a provider of another type, falls back to the default
                // CoordinateOrder value.
                var coordinateOrder = (this.Context?.DocumentContext?.Perspective?.OrdinateProvider as Alrinor.Sprout.Workspace.Project.OrdinateProvider)?.CoordinateOrder ?? default(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder);
                if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting)
                {
                    return this.DeltaNorthing;
                }
                else if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
                {
                    return this.DeltaEasting;
                }

                // Reached for any order other than the two tested, including the fallback value
                // when it matches neither. NaN then marks the delta as unavailable.
                return double.NaN;
            }
        }

        public double DeltaHeightAt3DChainage
        {
            get
            {
                return this.deltaHeightAt3DChainage;
            }

            protected set
            {
                this.deltaHeightAt3DChainage = value;
            }
        }

        public double DeltaHeightAtEndOfVAlign
        {
            get
            {
                return this.deltaHeightAtEndOfVAlign;
            }

            protected set
            {
                this.deltaHeightAtEndOfVAlign = value;
            }
        }

        public double DeltaHeightCrown
        {
            get
            {
                return this.deltaHeightCrown;
            }

            protected set
            {
                this.deltaHeightCrown = value;
            }
        }

        public double DeltaHeightDTM
        {
            get
            {
                return this.deltaHeightDTM;
            }

            protected set
            {
                this.deltaHeightDTM = value;
            }
        }

        /// <summary>
        /// Filled from the slope result's DeltaHeightSlope, the same source as SlopeDeltaHeight, so
        /// the two columns show the same number for slope results.
        /// </summary>
        public double DeltaHeightRail
        {
            get
            {
                return this.deltaHeightRail;
            }

            protected set
            {
                this.deltaHeightRail = value;
            }
        }

        public double DeltaHeightToLSurface
        {
            get
            {
                return this.deltaHeightToLSurface;
            }

            protected set
            {
                this.deltaHeightToLSurface = value;
            }
        }

        public double DeltaHeightToRSurface
        {
            get
            {
                return this.deltaHeightToRSurface;
            }

            protected set
            {
                this.deltaHeightToRSurface = value;
            }
        }

        public double DeltaNorthing
        {
            get
            {
                return this.deltaNorthing;
            }

            protected set
            {
                this.deltaNorthing = value;
            }
        }

        public double DeltaOffset
        {
            get
            {
                return this.deltaOffset;
            }

            protected set
            {
                this.deltaOffset = value;
            }
        }

        /// <summary>
        /// Mirror of DeltaFirstValue. It performs the same order lookup but returns the other
        /// delta, so for a recognised order the two properties show different components.
        /// </summary>
        public double DeltaSecondValue
        {
            get
            {
                // The lookup is repeated on every read instead of being cached, so a change of
                // coordinate order in the perspective shows on the next read.
                var coordinateOrder = (this.Context?.DocumentContext?.Perspective?.OrdinateProvider as Alrinor.Sprout.Workspace.Project.OrdinateProvider)?.CoordinateOrder ?? default(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder);
                if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting)
                {
                    return this.DeltaEasting;
                }
                else if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
                {
                    return this.DeltaNorthing;
                }

                return double.NaN;
            }
        }

        public double DeltaThirdValue
        {
            get
            {
                return this.deltaThirdValue;
            }

            protected set
            {
                this.deltaThirdValue = value;
            }
        }

        public double DirectionToPt
        {
            get
            {
                return this.directionToPt;
            }

            protected set
            {
                this.directionToPt = value;
            }
        }

        public double DistanceToPt
        {
            get
            {
                return this.distanceToPt;
            }

            protected set
            {
                this.distanceToPt = value;
            }
        }

        public double DTMHeight
        {
            get
            {
                return this.dtmHeight;
            }

            protected set
            {
                this.dtmHeight = value;
            }
        }

        public string DTMJobName
        {
            get
            {
                return this.dtmJobName;
            }

            protected set
            {
                this.dtmJobName = value;
            }
        }

        public string ExtendEndSlopes
        {
            get
            {
                return this.extendEndSlopes;
            }

            protected set
            {
                this.extendEndSlopes = value;
            }
        }

        public string ExtraLineId
        {
            get
            {
                return this.extraLineId;
            }

            protected set
            {
                this.extraLineId = value;
            }
        }

        public double ExtraLineChainage
        {
            get
            {
                return this.extraLineChainage;
            }

            protected set
            {
                this.extraLineChainage = value;
            }
        }

        public double ExtraLineHorizontalOffset
        {
            get
            {
                return this.extraLineHorizontalOffset;
            }

            protected set
            {
                this.extraLineHorizontalOffset = value;
            }
        }

        public double ExtraLineHeightDifference
        {
            get
            {
                return this.extraLineHeightDifference;
            }

            protected set
            {
                this.extraLineHeightDifference = value;
            }
        }

        public double ExtraLineCrossOffset
        {
            get
            {
                return this.extraLineCrossOffset;
            }

            protected set
            {
                this.extraLineCrossOffset = value;
            }
        }

        public double ExtraLineHeightOffset
        {
            get
            {
                return this.extraLineHeightOffset;
            }

            protected set
            {
                this.extraLineHeightOffset = value;
            }
        }

        public string ExtraDTMId
        {
            get
            {
                return this.extraDTMId;
            }

            protected set
            {
                this.extraDTMId = value;
            }
        }

        public double ExtraDTMHeight
        {
            get
            {
                return this.extraDTMHeight;
            }

            protected set
            {
                this.extraDTMHeight = value;
            }
        }

        public double ExtraDTMHeightDifference
        {
            get
            {
                return this.extraDTMHeightDifference;
            }

            protected set
            {
                this.extraDTMHeightDifference = value;
            }
        }

        public double ExtraDTMFlowDirection
        {
            get
            {
                return this.extraDTMFlowDirection;
            }

            protected set
            {
                this.extraDTMFlowDirection = value;
            }
        }

        public double ExtraDTMFlowRatio
        {
            get
            {
                return this.extraDTMFlowRatio;
            }

            protected set
            {
                this.extraDTMFlowRatio = value;
            }
        }

        public double FillSlope
        {
            get
            {
                return this.fillSlope;
            }

            protected set
            {
                this.fillSlope = value;
            }
        }

        public double FlowDirection
        {
            get
            {
                return this.flowDirection;
            }

            protected set
            {
                this.flowDirection = value;
            }
        }

        public double FlowRatio
        {
            get
            {
                return this.flowRatio;
            }

            protected set
            {
                this.flowRatio = value;
            }
        }

        public double HeightAtEndOfVAlign
        {
            get
            {
                return this.heightAtEndOfVAlign;
            }

            protected set
            {
                this.heightAtEndOfVAlign = value;
            }
        }

        public double HeightDifference
        {
            get
            {
                return this.heightDifference;
            }

            protected set
            {
                this.heightDifference = value;
            }
        }

        public double HgtOffset
        {
            get
            {
                return this.hgtOffset;
            }

            protected set
            {
                this.hgtOffset = value;
            }
        }

        public string HgtOffsetType
        {
            get
            {
                return this.hgtOffsetType;
            }

            protected set
            {
                this.hgtOffsetType = value;
            }
        }

        public double HingeDeltaHeight
        {
            get
            {
                return this.hingeDeltaHeight;
            }

            protected set
            {
                this.hingeDeltaHeight = value;
            }
        }

        public string HingeLine
        {
            get
            {
                return this.hingeLine;
            }

            protected set
            {
                this.hingeLine = value;
            }
        }

        public string HingeName
        {
            get
            {
                return this.hingeName;
            }

            protected set
            {
                this.hingeName = value;
            }
        }

        /// <summary>
        /// Unlike most properties here, the setter is public. The slope reset writes NaN into it
        /// and the slope setter then copies OffsetHinge, which replaces any value set from outside.
        /// </summary>
        public double HingeOffset
        {
            get
            {
                return this.hingeOffset;
            }

            set
            {
                this.hingeOffset = value;
            }
        }

        public double HzShift
        {
            get
            {
                return this.hzShift;
            }

            protected set
            {
                this.hzShift = value;
            }
        }

        public double HzShiftEndChainage
        {
            get
            {
                return this.hzShiftEndChainage;
            }

            protected set
            {
                this.hzShiftEndChainage = value;
            }
        }

        public double HzShiftStartChainage
        {
            get
            {
                return this.hzShiftStartChainage;
            }

            protected set
            {
                this.hzShiftStartChainage = value;
            }
        }

        public string HzShiftType
        {
            get
            {
                return this.hzShiftType;
            }

            protected set
            {
                this.hzShiftType = value;
            }
        }

        public string Layer
        {
            get
            {
                return this.layer;
            }

            protected set
            {
                this.layer = value;
            }
        }

        public double LayerDeltaHeight
        {
            get
            {
                return this.layerDeltaHeight;
            }

            protected set
            {
                this.layerDeltaHeight = value;
            }
        }

        /// <summary>
        /// Road element name. The layer, road, slope, stringline and cross-slope parameter setters
        /// each write it from RoadElementName, while the crown and DTM parameter setters leave it
        /// alone.
        /// </summary>
        public string LayerName
        {
            get
            {
                return this.layerName;
            }

            protected set
            {
                this.layerName = value;
            }
        }

        public double LayerOffset
        {
            get
            {
                return this.layerOffset;
            }

            protected set
            {
                this.layerOffset = value;
            }
        }

        /// <summary>
        /// Left stringline delta height. The crown, layer and cross-slope setters all write it from
        /// their DeltaHeightLeftStringline, and each of their resets clears it.
        /// </summary>
        public double LeftDeltaHeight
        {
            get
            {
                return this.leftDeltaHeight;
            }

            protected set
            {
                this.leftDeltaHeight = value;
            }
        }

        public string LeftLine
        {
            get
            {
                return this.leftLine;
            }

            protected set
            {
                this.leftLine = value;
            }
        }

        public string LeftName
        {
            get
            {
                return this.leftName;
            }

            protected set
            {
                this.leftName = value;
            }
        }

        public double LeftOffset
        {
            get
            {
                return this.leftOffset;
            }

            protected set
            {
                this.leftOffset = value;
            }
        }

        public double LeftSurfaceGradeDeltaHeight
        {
            get
            {
                return this.leftSurfaceGradeDeltaHeight;
            }

            protected set
            {
                this.leftSurfaceGradeDeltaHeight = value;
            }
        }

        public double LeftSurfaceGradeRatio
        {
            get
            {
                return this.leftSurfaceGradeRatio;
            }

            protected set
            {
                this.leftSurfaceGradeRatio = value;
            }
        }

        public double LeftWidth
        {
            get
            {
                return this.leftWidth;
            }

            protected set
            {
                this.leftWidth = value;
            }
        }

        public string Line
        {
            get
            {
                return this.line;
            }

            protected set
            {
                this.line = value;
            }
        }

        public double LineDeltaHeight
        {
            get
            {
                return this.lineDeltaHeight;
            }

            protected set
            {
                this.lineDeltaHeight = value;
            }
        }

        public string LineName
        {
            get
            {
                return this.lineName;
            }

            protected set
            {
                this.lineName = value;
            }
        }

        public double LineOffset
        {
            get
            {
                return this.lineOffset;
            }

            protected set
            {
                this.lineOffset = value;
            }
        }

        public double MidDeltaHeight
        {
            get
            {
                return this.midDeltaHeight;
            }

            protected set
            {
                this.midDeltaHeight = value;
            }
        }

        public string MidName
        {
            get
            {
                return this.midName;
            }

            protected set
            {
                this.midName = value;
            }
        }

        public double MidOffset
        {
            get
            {
                return this.midOffset;
            }

            protected set
            {
                this.midOffset = value;
            }
        }

        public double NearestHzTangPt
        {
            get
            {
                return this.nearestHzTangPt;
            }

            protected set
            {
                this.nearestHzTangPt = value;
            }
        }

        public double NearestVTangPt
        {
            get
            {
                return this.nearestVTangPt;
            }

            protected set
            {
                this.nearestVTangPt = value;
            }
        }

        public double Offset
        {
            get
            {
                return this.offset;
            }

            protected set
            {
                this.offset = value;
            }
        }

        public double OffsetAngle
        {
            get
            {
                return this.offsetAngle;
            }

            protected set
            {
                this.offsetAngle = value;
            }
        }

        public string OutsideOfEnteredHzShift
        {
            get
            {
                return this.outsideOfEnteredHzShift;
            }

            protected set
            {
                this.outsideOfEnteredHzShift = value;
            }
        }

        public string OutsideOfEnteredVShift
        {
            get
            {
                return this.outsideOfEnteredVShift;
            }

            protected set
            {
                this.outsideOfEnteredVShift = value;
            }
        }

        /// <summary>
        /// Label of the technical point as represented in the document perspective. It is
        /// string.Empty after a survey reset and when the result has no technical point.
        /// </summary>
        public string PointId
        {
            get
            {
                return this.pointId;
            }

            protected set
            {
                this.pointId = value;
            }
        }

        /// <summary>
        /// 3D position quality of the measured point. The null-conditional read yields null both
        /// when actualPosition is null and when the position has no Quality object, and either case
        /// returns NaN.
        /// </summary>
        public double Quality3D
        {
            get
            {
                var quality = this.actualPosition?.Value.Quality;
                if (quality == null)
                {
                    return double.NaN;
                }

                // Returns the local grid 3D quality figure exactly as the quality object holds it,
                // with no conversion here.
                return quality.Quality3DLocalGridPosition;
            }
        }

        public double RefDeltaHeight
        {
            get
            {
                return this.refDeltaHeight;
            }

            protected set
            {
                this.refDeltaHeight = value;
            }
        }

        public string ReferenceLine
        {
            get
            {
                return this.referenceLine;
            }

            protected set
            {
                this.referenceLine = value;
            }
        }

        public string RefLine
        {
            get
            {
                return this.refLine;
            }

            protected set
            {
                this.refLine = value;
            }
        }

        public double RefOffset
        {
            get
            {
                return this.refOffset;
            }

            protected set
            {
                this.refOffset = value;
            }
        }

        public double RightDeltaHeight
        {
            get
            {
                return this.rightDeltaHeight;
            }

            protected set
            {
                this.rightDeltaHeight = value;
            }
        }

        public string RightLine
        {
            get
            {
                return this.rightLine;
            }

            protected set
            {
                this.rightLine = value;
            }
        }

        public string RightName
        {
            get
            {
                return this.rightName;
            }

            protected set
            {
                this.rightName = value;
            }
        }

        public double RightOffset
        {
            get
            {
                return this.rightOffset;
            }

            protected set
            {
                this.rightOffset = value;
            }
        }

        public double RightSurfaceGradeDeltaHeight
        {
            get
            {
                return this.rightSurfaceGradeDeltaHeight;
            }

            protected set
            {
                this.rightSurfaceGradeDeltaHeight = value;
            }
        }

        public double RightSurfaceGradeRatio
        {
            get
            {
                return this.rightSurfaceGradeRatio;
            }

            protected set
            {
                this.rightSurfaceGradeRatio = value;
            }
        }

        public double RightWidth
        {
            get
            {
                return this.rightWidth;
            }

            protected set
            {
                this.rightWidth = value;
            }
        }

        public string RoadJobName
        {
            get
            {
                return this.roadJobName;
            }

            protected set
            {
                this.roadJobName = value;
            }
        }

        public double SlopeDeltaHeight
        {
            get
            {
                return this.slopeDeltaHeight;
            }

            protected set
            {
                this.slopeDeltaHeight = value;
            }
        }

        public double SlopeDesignRatio
        {
            get
            {
                return this.slopeDesignRatio;
            }

            protected set
            {
                this.slopeDesignRatio = value;
            }
        }

        public double SlopeDistHinge
        {
            get
            {
                return this.slopeDistHinge;
            }

            protected set
            {
                this.slopeDistHinge = value;
            }
        }

        public string SlopeLocation
        {
            get
            {
                return this.slopeLocation;
            }

            protected set
            {
                this.slopeLocation = value;
            }
        }

        public double SlopeOffset
        {
            get
            {
                return this.slopeOffset;
            }

            protected set
            {
                this.slopeOffset = value;
            }
        }

        public string SlopeTask
        {
            get
            {
                return this.slopeTask;
            }

            protected set
            {
                this.slopeTask = value;
            }
        }

        public double SquareOffset
        {
            get
            {
                return this.squareOffset;
            }

            protected set
            {
                this.squareOffset = value;
            }
        }

        public double SquareSlopeDist
        {
            get
            {
                return this.squareSlopeDist;
            }

            protected set
            {
                this.squareSlopeDist = value;
            }
        }

        public double StakeChainage
        {
            get
            {
                return this.stakeChainage;
            }

            protected set
            {
                this.stakeChainage = value;
            }
        }

        public double SurfaceGradeDeltaHeight
        {
            get
            {
                return this.surfaceGradeDeltaHeight;
            }

            protected set
            {
                this.surfaceGradeDeltaHeight = value;
            }
        }

        public double SurfaceGradeOffset
        {
            get
            {
                return this.surfaceGradeOffset;
            }

            protected set
            {
                this.surfaceGradeOffset = value;
            }
        }

        public double SurfaceGradeRatio
        {
            get
            {
                return this.surfaceGradeRatio;
            }

            protected set
            {
                this.surfaceGradeRatio = value;
            }
        }

        public string SurfaceGradeTask
        {
            get
            {
                return this.surfaceGradeTask;
            }

            protected set
            {
                this.surfaceGradeTask = value;
            }
        }

        public double TravellerHeight
        {
            get
            {
                return this.travellerHeight;
            }

            protected set
            {
                this.travellerHeight = value;
            }
        }

        public string UseCut
        {
            get
            {
                return this.useCut;
            }

            protected set
            {
                this.useCut = value;
            }
        }

        public string UseFill
        {
            get
            {
                return this.useFill;
            }

            protected set
            {
                this.useFill = value;
            }
        }

        /// <summary>
        /// Public read-write value kept apart from HingeOffset. None of the Set or Reset methods
        /// here overwrite it when a new result is loaded.
        /// </summary>
        public double UserHingeOffset
        {
            get
            {
                return this.userHingeOffset;
            }

            set
            {
                this.userHingeOffset = value;
            }
        }

        public double VShift
        {
            get
            {
                return this.vShift;
            }

            protected set
            {
                this.vShift = value;
            }
        }

        public double VShiftEndChainage
        {
            get
            {
                return this.vShiftEndChainage;
            }

            protected set
            {
                this.vShiftEndChainage = value;
            }
        }

        public double VShiftStartChainage
        {
            get
            {
                return this.vShiftStartChainage;
            }

            protected set
            {
                this.vShiftStartChainage = value;
            }
        }

        public string VShiftType
        {
            get
            {
                return this.vShiftType;
            }

            protected set
            {
                this.vShiftType = value;
            }
        }

        public double Width
        {
            get
            {
                return this.width;
            }

            protected set
            {
                this.width = value;
            }
        }

        public double WorkingChainage
        {
            get
            {
                return this.workingChainage;
            }

            protected set
            {
                this.workingChainage = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get-only auto-property, so it can be assigned only during construction. The three
        /// constructors here pass Crown, SurfaceGrade or Dtm to the chained constructor.
        /// </summary>
        internal CheckStakeOutMethod Method { get; }

        #endregion

        #region Properties

        /// <summary>
        /// Protected accessor pair over designPosition that lets subclasses read and replace the
        /// design position wrapper. No Reset method clears it, so an assigned value survives result
        /// updates.
        /// </summary>
        protected FastLazy<Alrinor.Sprout.Dom.Extended.ExtendedPosition> DesignPosition { get => this.designPosition; set => this.designPosition = value; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns every crown-specific property to its empty state before new crown values are
        /// copied, setting strings to string.Empty and doubles to NaN. HeightDifference, which
        /// SetRoadCrownSurveyResult also writes, is not part of this reset.
        /// </summary>
        private void ResetRoadCrownSurveyResult()
        {
            // ActiveSurfaceGrade is a string, so it is emptied rather than set to NaN. The ratio
            // beside it falls back to NaN, so a kind that is neither Left nor Right shows no
            // ratio.
            this.ActiveSurfaceGrade = string.Empty;
            this.ActiveSurfaceGradeRatio = double.NaN;
            this.DeltaHeightCrown = double.NaN;
            this.LeftDeltaHeight = double.NaN;
            this.LeftOffset = double.NaN;
            this.LeftSurfaceGradeDeltaHeight = double.NaN;
            this.LeftSurfaceGradeRatio = double.NaN;
            this.LeftWidth = double.NaN;
            this.DeltaHeightToLSurface = double.NaN;
            this.MidDeltaHeight = double.NaN;
            this.MidOffset = double.NaN;
            this.RightDeltaHeight = double.NaN;
            this.RightOffset = double.NaN;
            this.RightSurfaceGradeDeltaHeight = double.NaN;
            this.RightSurfaceGradeRatio = double.NaN;
            this.RightWidth = double.NaN;
            this.DeltaHeightToRSurface = double.NaN;
        }

        /// <summary>
        /// Clears the four DTM result values. DTMJobName belongs to the parameter group and is
        /// cleared by ResetStakeoutRoadDTMParameter instead.
        /// </summary>
        private void ResetRoadDTMSurveyResult()
        {
            this.DeltaHeightDTM = double.NaN;
            this.DTMHeight = double.NaN;
            this.FlowDirection = double.NaN;
            this.FlowRatio = double.NaN;
        }

        /// <summary>
        /// Clears the layer result values. The Left, Right, SquareOffset and SurfaceGradeRatio
        /// properties overlap other groups, so calling this after a crown or cross-slope setter
        /// also wipes their figures.
        /// </summary>
        private void ResetRoadLayerSurveyResult()
        {
            this.LayerDeltaHeight = double.NaN;
            this.LayerOffset = double.NaN;
            this.LeftDeltaHeight = double.NaN;
            this.LeftOffset = double.NaN;
            this.RightDeltaHeight = double.NaN;
            this.RightOffset = double.NaN;
            this.SquareOffset = double.NaN;
            this.SurfaceGradeRatio = double.NaN;
        }

        /// <summary>
        /// Clears the slope result values. These include DeltaChainage, DirectionToPt,
        /// DistanceToPt, OffsetAngle, StakeChainage, SquareOffset and SquareSlopeDist, which the
        /// survey or cross-slope groups also write.
        /// </summary>
        private void ResetRoadSlopmiviLorResult()
        {
            this.AdditionalLineDeltaHeight = double.NaN;
            this.AdditionalLineOffset = double.NaN;
            this.CurrentSlopeRatio = double.NaN;
            this.Delta2D = double.NaN;
            this.Delta3D = double.NaN;
            this.DeltaChainage = double.NaN;
            this.DeltaEasting = double.NaN;
            this.DeltaHeightRail = double.NaN;
            this.DeltaNorthing = double.NaN;
            this.DirectionToPt = double.NaN;
            this.DistanceToPt = double.NaN;
            this.HingeDeltaHeight = double.NaN;
            this.HingeOffset = double.NaN;
            this.OffsetAngle = double.NaN;
            this.SlopeDeltaHeight = double.NaN;
            this.SlopeDesignRatio = double.NaN;
            this.SlopeDistHinge = double.NaN;
            this.SlopeOffset = double.NaN;
            // SlopeTask is text, so it is reset to string.Empty instead of NaN.
            this.SlopeTask = string.Empty;
            this.SquareOffset = double.NaN;
            this.SquareSlopeDist = double.NaN;
            this.StakeChainage = double.NaN;
            this.TravellerHeight = double.NaN;
        }

        /// <summary>
        /// Clears LineDeltaHeight and LineOffset. LineName belongs to the stringline parameter and
        /// has its own reset.
        /// </summary>
        private void ResetRoadStringlinmiviLorResult()
        {
            this.LineDeltaHeight = double.NaN;
            this.LineOffset = double.NaN;
        }

        /// <summary>
        /// Clears the values common to every road survey result, including both position wrappers,
        /// so the ordinate getters return NaN until SetRoadSurveyResult supplies a technical point
        /// again.
        /// </summary>
        private void ResetRoadSurveyResult()
        {
            // Setting the wrappers to null is what turns the Actual and CurrentDesign ordinate
            // getters back to NaN, and Quality3D with them.
            this.actualPosition = null;
            this.currentDesignPosition = null;
            this.CentrelineGrade = double.NaN;
            this.Chainage = double.NaN;
            this.Chainage3D = double.NaN;
            this.CLDeltaHeight = double.NaN;
            this.CLHeight = double.NaN;
            this.CLOffset = double.NaN;
            this.CLRadius = double.NaN;
            this.CLTangent = double.NaN;
            this.CLType = string.Empty;
            // DeltaChainage, DirectionToPt, DistanceToPt, OffsetAngle and StakeChainage are shared
            // with the slope group, so running this after SetRoadSlopmiviLorResult clears them.
            // SetRoadSurveyResult then refills DeltaChainage and OffsetAngle but leaves the other
            // three at NaN.
            this.DeltaChainage = double.NaN;
            this.DeltaHeightAt3DChainage = double.NaN;
            this.DeltaHeightAtEndOfVAlign = double.NaN;
            this.DeltaOffset = double.NaN;
            this.DirectionToPt = double.NaN;
            this.DistanceToPt = double.NaN;
            this.ExtraLineId = string.Empty;
            this.ExtraLineChainage = double.NaN;
            this.ExtraLineHorizontalOffset = double.NaN;
            this.ExtraLineHeightDifference = double.NaN;
            this.ExtraLineCrossOffset = double.NaN;
            this.ExtraLineHeightOffset = double.NaN;
            this.ExtraDTMId = string.Empty;
            this.ExtraDTMHeight = double.NaN;
            this.ExtraDTMHeightDifference = double.NaN;
            this.ExtraDTMFlowRatio = double.NaN;
            this.ExtraDTMFlowDirection = double.NaN;
            this.HeightAtEndOfVAlign = double.NaN;
            // Setting HeightDifference to NaN makes CutFill return null until a new difference is
            // copied in.
            this.HeightDifference = double.NaN;
            this.HgtOffset = double.NaN;
            this.NearestHzTangPt = double.NaN;
            this.NearestVTangPt = double.NaN;
            this.Offset = double.NaN;
            this.OffsetAngle = double.NaN;
            this.OutsideOfEnteredVShift = string.Empty;
            this.PointId = string.Empty;
            this.StakeChainage = double.NaN;
            this.VShift = double.NaN;
            this.VShiftEndChainage = double.NaN;
            this.VShiftStartChainage = double.NaN;
            this.VShiftType = string.Empty;
        }

        /// <summary>
        /// Clears the cross-slope result values. Left, Right, SquareOffset, SquareSlopeDist and
        /// SurfaceGradeRatio are shared with the crown, layer or slope groups.
        /// </summary>
        private void ResetRoadXSlopmiviLorResult()
        {
            this.LeftDeltaHeight = double.NaN;
            this.LeftOffset = double.NaN;
            this.RefDeltaHeight = double.NaN;
            this.RefLine = string.Empty;
            this.RefOffset = double.NaN;
            this.RightDeltaHeight = double.NaN;
            this.RightOffset = double.NaN;
            this.SquareOffset = double.NaN;
            this.SquareSlopeDist = double.NaN;
            this.SurfaceGradeDeltaHeight = double.NaN;
            this.SurfaceGradeOffset = double.NaN;
            this.SurfaceGradeRatio = double.NaN;
            this.SurfaceGradeTask = string.Empty;
            this.Width = double.NaN;
        }

        /// <summary>
        /// Empties the three stringline names used by the crown check. LeftName and RightName are
        /// also written by the layer and cross-slope parameter groups.
        /// </summary>
        private void ResetStakeoutRoadCrownParameter()
        {
            this.LeftName = string.Empty;
            this.MidName = string.Empty;
            this.RightName = string.Empty;
        }

        /// <summary>
        /// Empties DTMJobName, the only field the DTM parameter supplies.
        /// </summary>
        private void ResetStakeoutRoadDTMParameter()
        {
            this.DTMJobName = string.Empty;
        }

        /// <summary>
        /// Empties LayerName, LeftName and RightName, the same three fields the cross-slope
        /// parameter reset clears.
        /// </summary>
        private void ResetStakeoutRoadLayerParameter()
        {
            this.LayerName = string.Empty;
            this.LeftName = string.Empty;
            this.RightName = string.Empty;
        }

        /// <summary>
        /// Empties LayerName and RoadJobName. No other Reset or Set method here writes RoadJobName.
        /// </summary>
        private void ResetStakeoutRoadParameter()
        {
            this.LayerName = string.Empty;
            this.RoadJobName = string.Empty;
        }

        /// <summary>
        /// Empties the second line name, hinge name and layer name that
        /// SetStakeoutRoadSlopeParameter fills.
        /// </summary>
        private void ResetStakeoutRoadSlopeParameter()
        {
            this.AdditionalLineName = string.Empty;
            this.HingeName = string.Empty;
            this.LayerName = string.Empty;
        }

        private void ResetStakeoutRoadStringlineParameter()
        {
            this.LayerName = string.Empty;
            this.LineName = string.Empty;
        }

        private void ResetStakeoutRoadXSlopeParameter()
        {
            this.LayerName = string.Empty;
            this.LeftName = string.Empty;
            this.RightName = string.Empty;
        }

        /// <summary>
        /// Clears the crown fields, copies the crown result into them and then derives the active
        /// ratio. With a null result it stops after the reset, and HeightDifference, which that
        /// reset does not cover, keeps its previous value.
        /// </summary>
        private void SetRoadCrownSurveyResult(IRoadCrownSurveyResult roadCrownSurveyResult)
        {
            this.ResetRoadCrownSurveyResult();
            if (roadCrownSurveyResult == null)
            {
                return;
            }

            this.DeltaHeightCrown = roadCrownSurveyResult.DeltaHeightCrown;
            this.HeightDifference = roadCrownSurveyResult.HeightDifference;
            this.LeftDeltaHeight = roadCrownSurveyResult.DeltaHeightLeftStringline;
            this.LeftOffset = roadCrownSurveyResult.OffsetLeftStringline;
            this.LeftSurfaceGradeDeltaHeight = roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade;
            this.LeftSurfaceGradeRatio = roadCrownSurveyResult.LeftSurfaceGradeRatio;
            // LeftWidth and RightWidth take the surface grade widths. DeltaHeightToLSurface and
            // DeltaHeightToRSurface take the plain left and right delta heights, not the surface
            // grade delta heights.
            this.LeftWidth = roadCrownSurveyResult.LeftSurfaceGradeWidth;
            this.DeltaHeightToLSurface = roadCrownSurveyResult.DeltaHeightLeft;
            this.MidDeltaHeight = roadCrownSurveyResult.DeltaHeightMiddleStringline;
            this.MidOffset = roadCrownSurveyResult.OffsetMiddleStringline;
            this.RightDeltaHeight = roadCrownSurveyResult.DeltaHeightRightStringline;
            this.RightOffset = roadCrownSurveyResult.OffsetRightStringline;
            this.RightSurfaceGradeDeltaHeight = roadCrownSurveyResult.DeltaHeightRightSurfaceGrade;
            this.RightSurfaceGradeRatio = roadCrownSurveyResult.RightSurfaceGradeRatio;
            this.RightWidth = roadCrownSurveyResult.RightSurfaceGradeWidth;
            this.DeltaHeightToRSurface = roadCrownSurveyResult.DeltaHeightRight;

            // The display text comes from the enum's translation, and the raw kind is read again
            // to pick the ratio, so the text and the ratio follow the same kind.
            this.ActiveSurfaceGrade = EnumTranslationProvider.GetTranslation(roadCrownSurveyResult.ActiveSurfaceGrade);
            var activeSurfaceGrade = roadCrownSurveyResult.ActiveSurfaceGrade;
            // Must run after the left and right ratios are assigned, because it copies from the
            // properties rather than from the result. For example, kind Left with
            // LeftSurfaceGradeRatio 0.025 gives ActiveSurfaceGradeRatio 0.025, and any other kind
            // leaves the NaN from the reset.
            if (activeSurfaceGrade == SurfaceGradeKind.Left)
            {
                this.ActiveSurfaceGradeRatio = this.LeftSurfaceGradeRatio;
            }
            else if (activeSurfaceGrade == SurfaceGradeKind.Right)
            {
                this.ActiveSurfaceGradeRatio = this.RightSurfaceGradeRatio;
            }
        }

        /// <summary>
        /// Clears the four DTM values and then copies them. A null result leaves all four at NaN.
        /// </summary>
        private void SetRoadDTMSurveyResult(IRoadDTMSurveyResult roadDtmSurveyResult)
        {
            this.ResetRoadDTMSurveyResult();
            if (roadDtmSurveyResult == null)
            {
                return;
            }

            this.DeltaHeightDTM = roadDtmSurveyResult.DeltaHeightDTM;
            this.DTMHeight = roadDtmSurveyResult.DTMHeight;
            this.FlowDirection = roadDtmSurveyResult.FlowDirection;
            this.FlowRatio = roadDtmSurveyResult.FlowRatio;
        }

        /// <summary>
        /// Copies the layer result, reading PerpendicularOffset into SquareOffset. It overwrites
        /// any Left, Right, SquareOffset and SurfaceGradeRatio values that other setters wrote.
        /// </summary>
        private void SetRoadLayerSurveyResult(IRoadLayerSurveyResult roadLayerSurveyResult)
        {
            this.ResetRoadLayerSurveyResult();
            if (roadLayerSurveyResult == null)
            {
                return;
            }

            this.LayerDeltaHeight = roadLayerSurveyResult.DeltaHeightLayer;
            this.LayerOffset = roadLayerSurveyResult.OffsetLayer;
            this.LeftDeltaHeight = roadLayerSurveyResult.DeltaHeightLeftStringline;
            this.LeftOffset = roadLayerSurveyResult.OffsetLeftStringline;
            this.RightDeltaHeight = roadLayerSurveyResult.DeltaHeightRightStringline;
            this.RightOffset = roadLayerSurveyResult.OffsetRightStringline;
            this.SquareOffset = roadLayerSurveyResult.PerpendicularOffset;
            this.SurfaceGradeRatio = roadLayerSurveyResult.SurfaceGradeRatio;
        }

        /// <summary>
        /// Clears the slope group and then copies the slope result. Several properties receive
        /// values derived or duplicated from a single source field.
        /// </summary>
        private void SetRoadSlopmiviLorResult(IRoadSlopmiviLorResult roadSlopmiviLorResult)
        {
            this.ResetRoadSlopmiviLorResult();
            if (roadSlopmiviLorResult == null)
            {
                return;
            }

            this.AdditionalLineDeltaHeight = roadSlopmiviLorResult.DeltaHeightSecondLine;
            this.AdditionalLineOffset = roadSlopmiviLorResult.OffsetSecondLine;
            this.CurrentSlopeRatio = roadSlopmiviLorResult.Ratio;
            // Positive when the current chainage falls short of the defined one. For example,
            // defined 120.000 and current 119.850 give 0.150, while a current of 120.200 gives
            // -0.200.
            this.DeltaChainage = roadSlopmiviLorResult.DefinedChainage - roadSlopmiviLorResult.CurrentChainage;
            this.DeltaEasting = roadSlopmiviLorResult.DeltaEasting;
            this.DeltaHeightRail = roadSlopmiviLorResult.DeltaHeightSlope;
            this.DeltaNorthing = roadSlopmiviLorResult.DeltaNorthing;
            // DirectionToPt takes the azimuth, and DistanceToPt, set a few steps later, takes the
            // horizontal distance for the same direction-and-distance pair.
            this.DirectionToPt = roadSlopmiviLorResult.Azimuth;
            this.HingeDeltaHeight = roadSlopmiviLorResult.DeltaHeightHinge;
            this.HingeOffset = roadSlopmiviLorResult.OffsetHinge;
            this.OffsetAngle = roadSlopmiviLorResult.ActualOffsetAngletoAlignment;
            this.SlopeDeltaHeight = roadSlopmiviLorResult.DeltaHeightSlope;
            this.SlopeDesignRatio = roadSlopmiviLorResult.SlopeRatio;
            this.SlopeDistHinge = roadSlopmiviLorResult.SlopeDistanceHinge;
            this.SlopeOffset = roadSlopmiviLorResult.OffsetSlope;
            this.SlopeTask = roadSlopmiviLorResult.SlopeTask;
            this.SquareOffset = roadSlopmiviLorResult.PerpendicularOffset;
            this.SquareSlopeDist = roadSlopmiviLorResult.PerpendicularSlopeDistance;
            // DistanceToPt and Delta2D both hold the result's HorizontalDistance, while Delta3D
            // holds its SlopeDistance.
            this.DistanceToPt = roadSlopmiviLorResult.HorizontalDistance;
            this.Delta2D = roadSlopmiviLorResult.HorizontalDistance;
            this.Delta3D = roadSlopmiviLorResult.SlopeDistance;
            // StakeChainage is the defined chainage itself, the same value from which the current
            // chainage is subtracted to get DeltaChainage.
            this.StakeChainage = roadSlopmiviLorResult.DefinedChainage;
            this.TravellerHeight = roadSlopmiviLorResult.TravellerHeight;
        }

        /// <summary>
        /// Clears the stringline delta height and offset and then copies them. A null result leaves
        /// both at NaN.
        /// </summary>
        private void SetRoadStringlinmiviLorResult(IRoadStringlinmiviLorResult roadStringlinmiviLorResult)
        {
            this.ResetRoadStringlinmiviLorResult();
            if (roadStringlinmiviLorResult == null)
            {
                return;
            }

            this.LineDeltaHeight = roadStringlinmiviLorResult.DeltaHeightStringline;
            this.LineOffset = roadStringlinmiviLorResult.StringlineOffset;
        }

        /// <summary>
        /// Clears the common fields and copies the values shared by all road survey results. It
        /// builds the position wrappers only when a technical point exists and copies the extra
        /// line and extra DTM blocks only when they are present.
        /// </summary>
        private void SetRoadSurveyResult(IRoadSurveyResult roadSurveyResult)
        {
            this.ResetRoadSurveyResult();
            if (roadSurveyResult == null)
            {
                return;
            }

            // Read once into a local, so the label, the data source and the actual position all
            // refer to the same point object.
            var technicalPoint = roadSurveyResult.TechnicalPoint;
            if (technicalPoint != null)
            {
                // Requires Context and its DocumentContext to be set, because here they are
                // dereferenced without the null-conditional operators that DeltaFirstValue uses.
                this.PointId = technicalPoint.Representation(this.Context.DocumentContext.Perspective).Label;
                var dataSource = technicalPoint.DataSource();
                // DataSourceName becomes null, not empty, when the point has no data source.
                this.DataSourceName = dataSource?.Name;
                // The lambda captures roadSurveyResult and this, so it reads
                // CurrentDesignPosition, the point's DataSource and the perspective only when it
                // is invoked, not at assignment. The explicit IGroupable cast throws
                // InvalidCastException if the point does not implement that interface.
                this.currentDesignPosition = new FastLazy<Alrinor.Sprout.Dom.Extended.ExtendedPosition>(() => new Alrinor.Sprout.Dom.Extended.ExtendedPosition(roadSurveyResult.CurrentDesignPosition, ((IGroupable)roadSurveyResult.TechnicalPoint).DataSource, this.Context.DocumentContext.Perspective));
                // Builds the measured position from the captured point and the perspective current
                // at invocation. Like the design wrapper, it is created only for a non-null point,
                // so a result without a point keeps both wrappers null.
                this.actualPosition = new FastLazy<Alrinor.Sprout.Dom.Extended.ExtendedPosition>(() => new Alrinor.Sprout.Dom.Extended.ExtendedPosition(technicalPoint, this.Context.DocumentContext.Perspective));
            }

            this.CentrelineGrade = roadSurveyResult.CenterlineGrade;
            this.Chainage = roadSurveyResult.CurrentChainage;
            this.Chainage3D = roadSurveyResult.LengthOnVerticalAlignment;
            this.CLDeltaHeight = roadSurveyResult.DeltaHeightCenterline;
            this.CLHeight = roadSurveyResult.CenterlineHeight;
            this.CLOffset = roadSurveyResult.CenterlineOffset;
            this.CLRadius = roadSurveyResult.CenterlineRadius;
            this.CLTangent = roadSurveyResult.CenterlineTangent;
            // Stored as translated text, so CLType cannot afterwards be compared with
            // CenterlineType values.
            this.CLType = EnumTranslationProvider.GetTranslation(roadSurveyResult.CenterlineType);
            // Uses the same defined-minus-current formula as SetRoadSlopmiviLorResult and
            // overwrites whatever value that method left.
            this.DeltaChainage = roadSurveyResult.DefinedChainage - roadSurveyResult.CurrentChainage;
            this.DeltaHeightAt3DChainage = roadSurveyResult.VerticalAlignmentOffset;
            this.DeltaHeightAtEndOfVAlign = roadSurveyResult.DeltaHeightAtEndOfVerticalAlignment;
            this.DeltaOffset = roadSurveyResult.DeltaOffset;
            this.HeightAtEndOfVAlign = roadSurveyResult.HeightAtEndOfVerticalAlignment;
            // Its sign later drives CutFill, and this assignment replaces any value the crown
            // setter wrote.
            this.HeightDifference = roadSurveyResult.HeightDifference;
            this.NearestHzTangPt = roadSurveyResult.DeltaChainageToHorizontalTangentPoint;
            this.NearestVTangPt = roadSurveyResult.DeltaChainageToVerticalTangentPoint;
            this.Offset = roadSurveyResult.HorizontalOffsetReferenceFeature;
            this.OffsetAngle = roadSurveyResult.ActualOffsetAngletoAlignment;
            this.HgtOffset = roadSurveyResult.VerticalOffsetReferenceFeature;
            // Extra line values are copied only when the block is present. Otherwise they keep the
            // NaN and string.Empty written by the reset.
            if (roadSurveyResult.ExtraLine != null)
            {
                this.ExtraLineId = roadSurveyResult.ExtraLine.Name;
                this.ExtraLineChainage = roadSurveyResult.ExtraLine.Chainage;
                // The actual offsets fill the horizontal offset and the height difference, while
                // the defined offsets fill the cross offset and height offset properties.
                this.ExtraLineHorizontalOffset = roadSurveyResult.ExtraLine.ActualHorizontalOffset;
                this.ExtraLineHeightDifference = roadSurveyResult.ExtraLine.ActualVerticalOffset;
                this.ExtraLineCrossOffset = roadSurveyResult.ExtraLine.DefinedHorizontalOffset;
                this.ExtraLineHeightOffset = roadSurveyResult.ExtraLine.DefinedVerticalOffset;
            }

            // The extra DTM block follows the same pattern: it is copied only when present and
            // otherwise stays at NaN and empty.
            if (roadSurveyResult.ExtraDTM != null)
            {
                this.ExtraDTMId = roadSurveyResult.ExtraDTM.Name;
                this.ExtraDTMHeight = roadSurveyResult.ExtraDTM.DTMHeight;
                this.ExtraDTMHeightDifference = roadSurveyResult.ExtraDTM.DeltaHeightDTM;
                this.ExtraDTMFlowDirection = roadSurveyResult.ExtraDTM.FlowDirection;
                this.ExtraDTMFlowRatio = roadSurveyResult.ExtraDTM.FlowRatio;
            }
        }

        /// <summary>
        /// Clears the cross-slope group and then copies the cross-slope result. SquareSlopeDist and
        /// SquareOffset here replace any values the slope setter left.
        /// </summary>
        private void SetRoadXSlopmiviLorResult(IRoadXSlopmiviLorResult roadXSlopmiviLorResult)
        {
            this.ResetRoadXSlopmiviLorResult();
            if (roadXSlopmiviLorResult == null)
            {
                return;
            }

            this.LeftDeltaHeight = roadXSlopmiviLorResult.DeltaHeightLeftStringline;
            this.LeftOffset = roadXSlopmiviLorResult.OffsetLeftStringline;
            this.RefDeltaHeight = roadXSlopmiviLorResult.DeltaHeightReferenceStringline;
            // RefLine takes the reference stringline name, a string, which is why its reset value
            // is string.Empty rather than NaN.
            this.RefLine = roadXSlopmiviLorResult.ReferenceStringlineName;
            this.RefOffset = roadXSlopmiviLorResult.OffsetReferenceStringline;
            this.RightDeltaHeight = roadXSlopmiviLorResult.DeltaHeightRightStringline;
            this.RightOffset = roadXSlopmiviLorResult.OffsetRightStringline;
            this.SquareOffset = roadXSlopmiviLorResult.PerpendicularOffset;
            this.SquareSlopeDist = roadXSlopmiviLorResult.PerpendicularSlopeDistance;
            this.SurfaceGradeDeltaHeight = roadXSlopmiviLorResult.DeltaHeightSurfaceGrade;
            this.SurfaceGradeOffset = roadXSlopmiviLorResult.OffsetSurfaceGrade;
            this.SurfaceGradeRatio = roadXSlopmiviLorResult.SurfaceGradeRatio;
            this.SurfaceGradeTask = roadXSlopmiviLorResult.SurfaceGradeTask;
            // Width takes the single surface grade width. LeftWidth and RightWidth are written
            // only by the crown setter.
            this.Width = roadXSlopmiviLorResult.SurfaceGradeWidth;
        }

        /// <summary>
        /// Copies the crown parameter's three stringline names. A null parameter leaves all three
        /// empty.
        /// </summary>
        private void SetStakeoutRoadCrownParameter(IStakeoutRoadCrownParameter stakeoutRoadCrownParameter)
        {
            this.ResetStakeoutRoadCrownParameter();
            if (stakeoutRoadCrownParameter == null)
            {
                return;
            }

            this.LeftName = stakeoutRoadCrownParameter.LeftStringlineName;
            this.MidName = stakeoutRoadCrownParameter.MiddleStringlineName;
            this.RightName = stakeoutRoadCrownParameter.RightStringlineName;
        }

        /// <summary>
        /// Copies DTMJobName, or leaves it empty when the parameter is null.
        /// </summary>
        private void SetStakeoutRoadDTMParameter(IStakeoutRoadDTMParameter stakeoutRoadDTMParameter)
        {
            this.ResetStakeoutRoadDTMParameter();
            if (stakeoutRoadDTMParameter == null)
            {
                return;
            }

            this.DTMJobName = stakeoutRoadDTMParameter.DTMJobName;
        }

        /// <summary>
        /// Copies the road element name and the left and right stringline names. The road element
        /// name goes into LayerName.
        /// </summary>
        private void SetStakeoutRoadLayerParameter(IStakeoutRoadLayerParameter stakeoutLayerParameter)
        {
            this.ResetStakeoutRoadLayerParameter();
            if (stakeoutLayerParameter == null)
            {
                return;
            }

            this.LayerName = stakeoutLayerParameter.RoadElementName;
            this.LeftName = stakeoutLayerParameter.LeftStringlineName;
            this.RightName = stakeoutLayerParameter.RightStringlineName;
        }

        /// <summary>
        /// Copies the road element name into LayerName and the road job name into RoadJobName.
        /// </summary>
        private void SetStakeoutRoadParameter(IStakeoutRoadParameter stakeoutRoadParameter)
        {
            this.ResetStakeoutRoadParameter();
            if (stakeoutRoadParameter == null)
            {
                return;
            }

            this.LayerName = stakeoutRoadParameter.RoadElementName;
            this.RoadJobName = stakeoutRoadParameter.RoadJobName;
        }

        /// <summary>
        /// SecondLineName fills AdditionalLineName, which names the line behind
        /// AdditionalLineDeltaHeight and AdditionalLineOffset from the slope result.
        /// </summary>
        private void SetStakeoutRoadSlopeParameter(IStakeoutRoadSlopeParameter stakeoutRoadSlopeParameter)
        {
            this.ResetStakeoutRoadSlopeParameter();
            if (stakeoutRoadSlopeParameter == null)
            {
                return;
            }

            this.AdditionalLineName = stakeoutRoadSlopeParameter.SecondLineName;
            this.HingeName = stakeoutRoadSlopeParameter.HingeName;
            this.LayerName = stakeoutRoadSlopeParameter.RoadElementName;
        }

        /// <summary>
        /// StringlineName fills LineName, which names the line behind LineDeltaHeight and
        /// LineOffset from the stringline result.
        /// </summary>
        private void SetStakeoutRoadStringlineParameter(IStakeoutRoadStringlineParameter stakeoutRoadStringlineParameter)
        {
            this.ResetStakeoutRoadStringlineParameter();
            if (stakeoutRoadStringlineParameter == null)
            {
                return;
            }

            this.LayerName = stakeoutRoadStringlineParameter.RoadElementName;
            this.LineName = stakeoutRoadStringlineParameter.StringlineName;
        }

        /// <summary>
        /// Writes the same three fields as the layer parameter setter, taken from the cross-slope
        /// parameter. Whichever of the two runs last decides LayerName, LeftName and RightName.
        /// </summary>
        private void SetStakeoutRoadXSlopeParameter(IStakeoutRoadXSlopeParameter stakeoutRoadXSlopeParameter)
        {
            this.ResetStakeoutRoadXSlopeParameter();
            if (stakeoutRoadXSlopeParameter == null)
            {
                return;
            }

            this.LayerName = stakeoutRoadXSlopeParameter.RoadElementName;
            this.LeftName = stakeoutRoadXSlopeParameter.LeftStringlineName;
            this.RightName = stakeoutRoadXSlopeParameter.RightStringlineName;
        }

        #endregion
    }
}
