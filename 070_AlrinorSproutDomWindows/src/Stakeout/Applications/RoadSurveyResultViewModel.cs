using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (RoadSurveyResultMetadata))]
    public abstract class RoadSurveyResultViewModel : PointSurveyResultViewModel, IRoadSurveyResult
    {
        private string kindLabel;
        private StakeoutRoadParameterViewModel stakeoutRoadParameterViewModel;
        #region backing field(s) of regular properties

        private double centerlineGrade;

        private double centerlineHeight;

        private double centerlineOffset;

        private double centerlineRadius;

        private double centerlineTangent;
        private Lazy<EnumViewModel> centerlineTypeViewModel;
        private SegmentKind centerlineType;

        private double chainageIncrement;

        private double currentChainage;
        private IPosition currentDesignPosition;
        private double definedChainage;

        private double deltaOffset;

        private double heightDifference;

        private double verticalAlignmentOffset;

        private double lengthOnVerticalAlignment;

        private double heightAtEndOfVerticalAlignment;

        private double deltaHeightAtEndOfVerticalAlignment;

        private double deltaHeightCenterline;

        private double deltaChainageToHorizontalTangentPoint;

        private double deltaChainageToVerticalTangentPoint;

        private double perpendicularSlopeDistance;

        private double horizontalOffsetReferenceFeature;

        private double verticalOffsetReferenceFeature;

        private double actualOffsetAngletoAlignment;

        private double definedOffsetAngletoAlignment;
        private Lazy<EnumViewModel> offsetDirectionViewModel;

        private OffsetDirectionKind offsetDirection;
        private IRoadReferenceLinmiviLorResult extraLine;
        private IRoadReferenceDTMSurveyResult extraDTM;
        #endregion

        protected RoadSurveyResultViewModel()
        {
            this.centerlineGrade = double.NaN;
            this.centerlineHeight = double.NaN;
            this.centerlineOffset = double.NaN;
            this.centerlineRadius = double.NaN;
            this.centerlineTangent = double.NaN;
            this.chainageIncrement = double.NaN;
            this.currentChainage = double.NaN;
            this.definedChainage = double.NaN;
            this.deltaOffset = double.NaN;
            this.heightDifference = double.NaN;
            this.verticalAlignmentOffset = double.NaN;
            this.lengthOnVerticalAlignment = double.NaN;
            this.heightAtEndOfVerticalAlignment = double.NaN;
            this.deltaHeightAtEndOfVerticalAlignment = double.NaN;
            this.deltaHeightCenterline = double.NaN;
            this.deltaChainageToHorizontalTangentPoint = double.NaN;
            this.deltaChainageToVerticalTangentPoint = double.NaN;
            this.perpendicularSlopeDistance = double.NaN;
            this.horizontalOffsetReferenceFeature = double.NaN;
            this.verticalOffsetReferenceFeature = double.NaN;
            this.actualOffsetAngletoAlignment = double.NaN;
            this.definedOffsetAngletoAlignment = double.NaN;
            this.centerlineTypeViewModel = new Lazy<EnumViewModel>(this.CreateCenterlineTypeViewModel);
            this.offsetDirectionViewModel = new Lazy<EnumViewModel>(this.CreateOffsetDirectionViewModel);
        }

        #region regular properties
        /// <summary>
        /// Gets the Kind Label to determine Cut or Fill.
        /// </summary>
        public string CutFillKindLabel
        {
            get
            {
                if (double.IsNaN(HeightDifference))
                    return EnumTranslationProvider.GetTranslation(CutFillKind.Undefined);
                if (HeightDifference < 0)
                    return EnumTranslationProvider.GetTranslation(CutFillKind.Fill);
                else
                    return EnumTranslationProvider.GetTranslation(CutFillKind.Cut);
            }
        }

        /// <summary>
        /// Gets the Delta Chainage.
        /// The difference of defined chainage and current chainage.
        /// </summary>
        public double DeltaChainage => DefinedChainage - CurrentChainage;

        /// <summary>
        /// Gets a label used to identify the kind of the stakeout (e.g. 'Bat. 4.4.1').
        /// </summary>
        public string RoadStakeoutKindLabel
        {
            get
            {
                if (string.IsNullOrEmpty(this.kindLabel))
                    this.kindLabel = EnumTranslationProvider.GetTranslation(this.Kind());

                return this.kindLabel;
            }
        }

        /// <summary>
        /// Gets or sets the Layout Parameter.
        /// </summary>
        public StakeoutRoadParameterViewModel StakeoutRoadParameter
        {
            get => this.stakeoutRoadParameterViewModel;
            set
            {
                if (Equals(value, this.stakeoutRoadParameterViewModel))
                    return;

                this.stakeoutRoadParameterViewModel = value;

                this.RaisePropertyChangedEvent(nameof(StakeoutRoadParameter));
            }
        }

        /// <summary>
        /// Gets or sets the alignment grade.
        /// Alignment grade defines the change of the alignment height per meter of length. Unit: %
        /// </summary>
        public double CenterlineGrade
        {
            get => this.centerlineGrade;
            set
            {
                if (Equals(value, this.centerlineGrade))
                    return;

                this.centerlineGrade = value;

                this.RaisePropertyChangedEvent("CenterlineGrade");
            }
        }

        /// <summary>
        /// Gets or sets the alignment height.
        /// The height of the alignment at the surveypoint position.
        /// </summary>
        public double CenterlineHeight
        {
            get => this.centerlineHeight;
            set
            {
                if (Equals(value, this.centerlineHeight))
                    return;

                this.centerlineHeight = value;
                this.RaisePropertyChangedEvent(nameof(CenterlineHeight));
            }
        }

        /// <summary>
        /// Gets or sets the alignment offset.
        /// Alignment offset defines the horizontal offset of reference line intersection
        /// point to design or actual point.
        /// </summary>
        public double CenterlineOffset
        {
            get => this.centerlineOffset;
            set
            {
                if (Equals(value, this.centerlineOffset))
                    return;

                this.centerlineOffset = value;

                this.RaisePropertyChangedEvent("CenterlineOffset");
            }
        }

        /// <summary>
        /// Gets or sets the alignment radius.
        /// Alignment radius defines the radius of the segment at the surveypoint position.
        /// </summary>
        public double CenterlineRadius
        {
            get => this.centerlineRadius;
            set
            {
                if (Equals(value, this.centerlineRadius))
                    return;

                this.centerlineRadius = value;

                this.RaisePropertyChangedEvent("CenterlineRadius");
            }
        }

        /// <summary>
        /// Gets or sets the alignment tangent.
        /// Alignment tangent defines the direction of the alignment segment at the
        /// surveypoint position. ( Azimuth )
        /// </summary>
        public double CenterlineTangent
        {
            get => this.centerlineTangent;
            set
            {
                if (Equals(value, this.centerlineTangent))
                    return;

                this.centerlineTangent = value;

                this.RaisePropertyChangedEvent("CenterlineTangent");
            }
        }

        public EnumViewModel CenterlineTypeViewModel => this.centerlineTypeViewModel.Value;

        /// <summary>
        /// Gets or sets the type of the segment where the surveypoint is located.
        /// </summary>
        public SegmentKind CenterlineType
        {
            get => this.centerlineType;
            set
            {
                this.centerlineType = value;

                this.RaisePropertyChangedEvent("CenterlineType");

                if (this.centerlineTypeViewModel.IsValueCreated)
                    this.centerlineTypeViewModel.Value.Value = this.centerlineType;
            }
        }

        /// <summary>
        /// Gets or sets the chainage increment.
        /// </summary>
        public double ChainageIncrement
        {
            get => this.chainageIncrement;
            set
            {
                if (Equals(value, this.chainageIncrement))
                    return;

                this.chainageIncrement = value;

                this.RaisePropertyChangedEvent(nameof(ChainageIncrement));
            }
        }

        /// <summary>
        /// Gets or sets the current position on the centerline where grid position intersects the centerline.
        /// </summary>
        public double CurrentChainage
        {
            get => this.currentChainage;
            set
            {
                if (object.Equals(value, this.currentChainage))
                    return;

                this.currentChainage = value;

                this.RaisePropertyChangedEvent("CurrentChainage");
            }
        }

        /// <summary>
        /// Gets or sets the design position corresponding to the currently
        /// measured IPosition.
        /// E.g. In case of being measured without direction.
        /// </summary>
        public IPosition CurrentDesignPosition
        {
            get => this.currentDesignPosition;
            set
            {
                if (value == this.currentDesignPosition)
                    return;

                this.currentDesignPosition = value;

                this.RaisePropertyChangedEvent("CurrentDesignPosition");
            }
        }

        /// <summary>
        /// Gets or sets the defined Station.
        /// </summary>
        public double DefinedChainage
        {
            get => this.definedChainage;
            set
            {
                if (Equals(value, this.definedChainage))
                    return;

                this.definedChainage = value;
                this.RaisePropertyChangedEvent(nameof(DefinedChainage));
            }
        }

        /// <summary>
        /// Gets or sets the delta offset.
        /// Delta offset is the horizontal offset of reference line to design solution or actual.
        /// </summary>
        public double DeltaOffset
        {
            get => this.deltaOffset;
            set
            {
                if (object.Equals(value, this.deltaOffset))
                    return;

                this.deltaOffset = value;

                this.RaisePropertyChangedEvent("DeltaOffset");
            }
        }

        /// <summary>
        /// Gets or sets the height difference.
        /// Height difference is the height of the surveypoint to the design solution.
        /// </summary>
        public double HeightDifference
        {
            get => this.heightDifference;
            set
            {
                if (Equals(value, this.heightDifference))
                    return;

                this.heightDifference = value;

                this.RaisePropertyChangedEvent(nameof(HeightDifference));
            }
        }

        /// <summary>
        /// Gets or sets the VerticalAlignmentOffset.
        /// Vertical Alignment Offset defines the horizontal offset of the vertical alignment to
        /// position.
        /// </summary>
        public double VerticalAlignmentOffset
        {
            get => this.verticalAlignmentOffset;
            set
            {
                if (Equals(value, this.verticalAlignmentOffset))
                    return;
                this.verticalAlignmentOffset = value;
                this.RaisePropertyChangedEvent(nameof(VerticalAlignmentOffset));
            }
        }

        /// <summary>
        /// Gets or sets the LengthOnVerticalAlignment.
        /// Length on vertical alignment defines the length on vertical alignment at where surveypoint
        /// orthogonally intersects the alignment to add to the start station of the vertical alignment.
        /// </summary>
        public double LengthOnVerticalAlignment
        {
            get => this.lengthOnVerticalAlignment;
            set
            {
                if (Equals(value, this.lengthOnVerticalAlignment))
                    return;
                this.lengthOnVerticalAlignment = value;
                this.RaisePropertyChangedEvent(nameof(LengthOnVerticalAlignment));
            }
        }

        /// <summary>
        /// Gets or sets the HeightAtEndOfVerticalAlignment.
        /// Height at the end of the vertical alignment.
        /// </summary>
        public double HeightAtEndOfVerticalAlignment
        {
            get => this.heightAtEndOfVerticalAlignment;
            set
            {
                if (Equals(value, this.heightAtEndOfVerticalAlignment))
                    return;
                this.heightAtEndOfVerticalAlignment = value;
                this.RaisePropertyChangedEvent(nameof(HeightAtEndOfVerticalAlignment));
            }
        }

        /// <summary>
        /// Gets or sets the DeltaHeightAtEndOfVerticalAlignment.
        /// Difference height to the height at the end of the vertical alignment
        /// in design direction.
        /// </summary>
        public double DeltaHeightAtEndOfVerticalAlignment
        {
            get => this.deltaHeightAtEndOfVerticalAlignment;
            set
            {
                if (Equals(value, this.deltaHeightAtEndOfVerticalAlignment))
                    return;
                this.deltaHeightAtEndOfVerticalAlignment = value;
                this.RaisePropertyChangedEvent(nameof(DeltaHeightAtEndOfVerticalAlignment));
            }
        }

        /// <summary>
        /// Gets or sets the DeltaHeightCenterline.
        /// DeltaHeight between the position and the centerline.
        /// Only for vertical alignment & profile.
        /// </summary>
        public double DeltaHeightCenterline
        {
            get => this.deltaHeightCenterline;
            set
            {
                if (Equals(value, this.deltaHeightCenterline))
                    return;
                this.deltaHeightCenterline = value;
                this.RaisePropertyChangedEvent(nameof(DeltaHeightCenterline));
            }
        }

        /// <summary>
        /// Gets or sets the DeltaChainageToHorizontalTangentPoint.
        /// Delta Chainage from current Position to nearest HorizontalTangentPoint
        /// on centerline.
        /// </summary>
        public double DeltaChainageToHorizontalTangentPoint
        {
            get => this.deltaChainageToHorizontalTangentPoint;
            set
            {
                if (Equals(value, this.deltaChainageToHorizontalTangentPoint))
                    return;
                this.deltaChainageToHorizontalTangentPoint = value;
                this.RaisePropertyChangedEvent(nameof(DeltaChainageToHorizontalTangentPoint));
            }
        }

        /// <summary>
        /// Gets or sets the DeltaChainageToVerticalTangentPoint.
        /// Delta Chainage from current Position to nearest VerticalTangentPoint
        /// on centerline.
        /// </summary>
        public double DeltaChainageToVerticalTangentPoint
        {
            get => this.deltaChainageToVerticalTangentPoint;
            set
            {
                if (Equals(value, this.deltaChainageToVerticalTangentPoint))
                    return;
                this.deltaChainageToVerticalTangentPoint = value;
                this.RaisePropertyChangedEvent(nameof(DeltaChainageToVerticalTangentPoint));
            }
        }

        /// <summary>
        /// Gets or sets the PerpendicularSlopeDistance.
        /// Perpendicular Slope Distance to the position on horizontal alignment
        /// to position on slope line.
        /// </summary>
        public double PerpendicularSlopeDistance
        {
            get => this.perpendicularSlopeDistance;
            set
            {
                if (Equals(value, this.perpendicularSlopeDistance))
                    return;
                this.perpendicularSlopeDistance = value;
                this.RaisePropertyChangedEvent(nameof(PerpendicularSlopeDistance));
            }
        }

        /// <summary>
        /// Gets or sets the HorizontalOffsetReferenceFeature.
        /// Horizontal Offset Reference Feature is the horizontal offset of the actual position
        /// to a reference feature on centerline.
        /// </summary>
        public double HorizontalOffsetReferenceFeature
        {
            get => this.horizontalOffsetReferenceFeature;
            set
            {
                if (Equals(value, this.horizontalOffsetReferenceFeature))
                    return;
                this.horizontalOffsetReferenceFeature = value;
                this.RaisePropertyChangedEvent(nameof(HorizontalOffsetReferenceFeature));
            }
        }

        /// <summary>
        /// Gets or sets the VerticalOffsetReferenceFeature property.
        /// Vertical Offset Reference Feature is the vertical offset of the actual position
        /// to a reference feature on centerline.
        /// </summary>
        public double VerticalOffsetReferenceFeature
        {
            get => this.verticalOffsetReferenceFeature;
            set
            {
                if (Equals(value, this.verticalOffsetReferenceFeature))
                    return;
                this.verticalOffsetReferenceFeature = value;
                this.RaisePropertyChangedEvent(nameof(VerticalOffsetReferenceFeature));
            }
        }

        /// <summary>
        /// Gets or sets the ActualOffsetAngletoAlignment property.
        /// </summary>
        public double ActualOffsetAngletoAlignment
        {
            get => this.actualOffsetAngletoAlignment;
            set
            {
                if (Equals(value, this.actualOffsetAngletoAlignment))
                    return;
                this.actualOffsetAngletoAlignment = value;
                this.RaisePropertyChangedEvent(nameof(ActualOffsetAngletoAlignment));
            }
        }

        /// <summary>
        /// Gets or sets the DefinedOffsetAngletoAlignment property.
        /// </summary>
        public double DefinedOffsetAngletoAlignment
        {
            get => this.definedOffsetAngletoAlignment;
            set
            {
                if (Equals(value, this.definedOffsetAngletoAlignment))
                    return;
                this.definedOffsetAngletoAlignment = value;
                this.RaisePropertyChangedEvent(nameof(DefinedOffsetAngletoAlignment));
            }
        }

        public EnumViewModel OffsetDirectionViewModel => this.offsetDirectionViewModel.Value;

        /// <summary>
        /// Gets or sets the Offset Direction property.
        /// </summary>
        public OffsetDirectionKind OffsetDirection
        {
            get => this.offsetDirection;
            set
            {
                this.offsetDirection = value;

                this.RaisePropertyChangedEvent(nameof(OffsetDirection));

                if (this.offsetDirectionViewModel.IsValueCreated)
                    this.offsetDirectionViewModel.Value.Value = this.offsetDirection;
            }
        }
        public IRoadReferenceLinmiviLorResult ExtraLine
        {
            get => this.extraLine;
            set
            {
                if (ReferenceEquals(value, this.extraLine))
                    return;

                this.extraLine = value;

                this.RaisePropertyChangedEvent(nameof(ExtraLine));
            }
        }
        public IRoadReferenceDTMSurveyResult ExtraDTM
        {
            get => this.extraDTM;
            set
            {
                if (ReferenceEquals(value, this.extraDTM))
                    return;

                this.extraDTM = value;

                this.RaisePropertyChangedEvent(nameof(ExtraDTM));
            }
        }

        #endregion
        public bool Equals(IRoadSurveyResult other)
        {
          return RoadSurveyResultMetadata.AreEqual((IRoadSurveyResult) this, other);
        }

        private void UpdateCenterlineType(object sender, PropertyChangedEventArgs e)
        {
            this.centerlineType = (SegmentKind)this.centerlineTypeViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(CenterlineType));
        }

        private EnumViewModel CreateCenterlineTypeViewModel()
        {
            var viewModel = new EnumViewModel(typeof(SegmentKind), centerlineType);
            viewModel.PropertyChanged += UpdateCenterlineType;
            return viewModel;
        }

        private void UpdateOffsetDirection(object sender, PropertyChangedEventArgs e)
        {
            this.offsetDirection = (OffsetDirectionKind)this.offsetDirectionViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(OffsetDirection));
        }
        private EnumViewModel CreateOffsetDirectionViewModel()
        {
            var viewModel = new EnumViewModel(typeof(OffsetDirectionKind), this.offsetDirection);

            viewModel.PropertyChanged += UpdateOffsetDirection;

            return viewModel;
        }
    }
}
