/*
 * Backs a traverse wizard page that shows the result of a least-squares adjustment: test
 * statistics and their limits, degrees of freedom, counts of observations, unknowns, stations and
 * measurements, total length, and bindable lists of points, measurements and relative ellipses.
 * Report state is not kept here; ReportDescriptions, SelectedReportDescription and ShowReport read
 * and write straight through to the parent TraverseWizardViewModel, which also supplies the
 * traverse, its application and the view-model context. Label properties pick resource strings
 * from the current confidence levels and the perspective's coordinate order. Most setters raise
 * Caliburn.Micro change notifications so that bound views refresh.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using LogManager = NLog.LogManager;
    internal partial class LeastSquaresResultViewModel : PropertyChangedBase, IWizardScreen
    {
        /// <summary>
        /// Owning wizard, and the source of report settings, the traverse, the traverse application
        /// and the view-model context. It is set once in the constructor and is non-null from then
        /// on.
        /// </summary>
        private readonly TraverseWizardViewModel parent;
        private double chiSquareTestLowerLimit;
        private double chiSquareTestUpperLimit;
        private int degreesOfFreedom;
        private DimensionKind dimensionKind;
        private double fTest;
        private double fTestLimit;
        /// <summary>
        /// Three-state flag: null leaves the outcome unset, which is distinct from true and false.
        /// </summary>
        private bool? isChiSquareTestValueInTolerance;
        private bool? isFTestValueInTolerance;
        private bool isPageValid;
        private LevelOfConfidence1D levelOfConfidence1D;
        private LevelOfConfidence2D levelOfConfidence2D;
        private int numberOfRelativeErrorEllipses;
        private int numberOfStations;
        private int numberOfTPSMeasurements;
        private double totalLength;
        private int totalNumberOfObservations;
        private int totalNumberOfUnknowns;
        private ITPSTraverseApplication traverseApplication;
        private double wTestLimit;
        private string currentAdjustmentMethodName;
        private string dimensionKindName;
        private string levelOfConfidence1DName;
        private string levelOfConfidence2DName;
        /// <summary>
        /// Created once and exposed as the same instance, so views bound to Points see changes only
        /// if the contents are modified in place.
        /// </summary>
        private readonly BindableCollection<CustomTechnicalPointItem> points;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private BindableCollection<CustomTPSMeasurementItem> relativeErrorEllipses;
        private BindableCollection<CustomTPSMeasurementItem> tpsMeasurements;

        /// <summary>
        /// The collections are created first so bindings never see null. The parent is checked
        /// before InitializeReport is called on it, so a null argument throws ArgumentNullException
        /// and no report is set up.
        /// </summary>
        public LeastSquaresResultViewModel(TraverseWizardViewModel traverseWizardViewModel)
        {
            this.isPageValid = true;
            this.points = new BindableCollection<CustomTechnicalPointItem>();
            this.relativeErrorEllipses = new BindableCollection<CustomTPSMeasurementItem>();
            this.tpsMeasurements = new BindableCollection<CustomTPSMeasurementItem>();
            this.parent = traverseWizardViewModel ?? throw new ArgumentNullException(nameof(traverseWizardViewModel));

            // Report setup for this page happens once, at construction, under the key
            // TraverseWizard.LeastSquaresResult.
            this.parent.InitializeReport("TraverseWizard.LeastSquaresResult", true);
        }

        public List<ReportDescription> ReportDescriptions
        {
            get
            {
                return this.parent.ReportDescriptions;
            }
        }

        /// <summary>
        /// Depends on ShowReport: while the report is hidden this is false no matter how many
        /// descriptions exist. For example, ShowReport true with one description gives false, and
        /// with three descriptions gives true.
        /// </summary>
        public bool HasMultipleReports
        {
            get
            {
                if(this.ShowReport)
                    return this.ReportDescriptions.Count > 1;

                return false;
            }
        }

        public ReportDescription SelectedReportDescription
        {
            get
            {
                return this.parent.ReportDescription;
            }
            set
            {
                // Compares against the parent's current value, so assigning the same description
                // again raises no notification. object.Equals also treats null equal to null.
                if (!object.Equals(this.SelectedReportDescription, value))
                {
                    this.parent.ReportDescription = value;
                    this.NotifyOfPropertyChange("SelectedReportDescription");
                }
            }
        }

        public bool ShowReport
        {
            get
            {
                return this.parent.ShowReport;
            }
            set
            {
                // An unchanged value returns early, so neither the parent nor any bindings are
                // touched.
                if (object.Equals(this.ShowReport, value))
                    return;

                this.parent.ShowReport = value;

                this.NotifyOfPropertyChange(() => this.ShowReport);
                // HasMultipleReports is derived from ShowReport, so it has to be re-announced here
                // or its bindings would keep the old value.
                this.NotifyOfPropertyChange(() => this.HasMultipleReports);
            }
        }

        /// <summary>
        /// Error-ellipse wording is used only when LevelOfConfidence1D is Percent683 and
        /// LevelOfConfidence2D is Percent394 at the same time. If either differs, the
        /// confidence-ellipse wording is returned. The same test appears in every ellipse label and
        /// grid header below, so they all switch together.
        /// </summary>
        public string AbsoluteEllipseHeightText
        {
            get
            {
                if ((LevelOfConfidence1D != LevelOfConfidence1D.Percent683) || (LevelOfConfidence2D != LevelOfConfidence2D.Percent394))
                    return Resources.Wizard_Traverse_ConfidenceEllipseHeight;

                return Resources.Wizard_Traverse_ErrorEllipseHeight;
            }
        }

        public string AbsoluteEllipseMajorAxisText
        {
            get
            {
                if ((LevelOfConfidence1D != LevelOfConfidence1D.Percent683) || (LevelOfConfidence2D != LevelOfConfidence2D.Percent394))
                    return Resources.Wizard_Traverse_AbsoluteConfidenceEllipseMajorAxis;

                return Resources.Wizard_Traverse_AbsoluteErrorEllipseMajorAxis;
            }
        }

        public string AbsoluteEllipseMinorAxisText
        {
            get
            {
                if ((LevelOfConfidence1D != LevelOfConfidence1D.Percent683) || (LevelOfConfidence2D != LevelOfConfidence2D.Percent394))
                    return Resources.Wizard_Traverse_AbsoluteConfidenceEllipseMinorAxis;

                return Resources.Wizard_Traverse_AbsoluteErrorEllipseMinorAxis;
            }
        }

        public string AbsoluteEllipseOrientationText
        {
            get
            {
                if ((LevelOfConfidence1D != LevelOfConfidence1D.Percent683) || (LevelOfConfidence2D != LevelOfConfidence2D.Percent394))
                    return Resources.Wizard_Traverse_AbsoluteConfidenceEllipseOrientation;

                return Resources.Wizard_Traverse_AbsoluteErrorEllipseOrientation;
            }
        }

        public string AbsoluteEllipsesGridHeader
        {
            get
            {
                if ((LevelOfConfidence1D != LevelOfConfidence1D.Percent683) || (LevelOfConfidence2D != LevelOfConfidence2D.Percent394))
                    return Resources.TraverseWizard_AbsoluteConfidenceEllipses_Grid_Header;

                return Resources.TraverseWizard_AbsoluteErrorEllipses_Grid_Header;
            }
        }

        /// <summary>
        /// The chi-square limit properties, like the other statistics below, have private setters.
        /// Each assignment raises a notification even when the value is unchanged.
        /// </summary>
        public double ChiSquareTestLowerLimit
        {
            get
            {
                return this.chiSquareTestLowerLimit;
            }
            private set
            {
                this.chiSquareTestLowerLimit = value;
                this.NotifyOfPropertyChange(() => this.ChiSquareTestLowerLimit);
            }
        }

        public double ChiSquareTestUpperLimit
        {
            get
            {
                return this.chiSquareTestUpperLimit;
            }
            private set
            {
                this.chiSquareTestUpperLimit = value;
                this.NotifyOfPropertyChange(() => this.ChiSquareTestUpperLimit);
            }
        }

        /// <summary>
        /// Read live from the parent's traverse on every access, not cached.
        /// </summary>
        public TPSTraverseAdjustmentMethod CurrentAdjustmentMethod
        {
            get
            {
                return this.parent.Traverse.AdjustmentMethod;
            }
        }

        /// <summary>
        /// Unlike the numeric properties, this setter raises no change notification, and neither do
        /// the other *Name setters.
        /// </summary>
        public string CurrentAdjustmentMethodName
        {
            get
            {
                return this.currentAdjustmentMethodName;
            }
            private set
            {
                this.currentAdjustmentMethodName = value;
            }
        }

        public int DegreesOfFreedom
        {
            get
            {
                return this.degreesOfFreedom;
            }
            private set
            {
                this.degreesOfFreedom = value;
                this.NotifyOfPropertyChange(() => this.DegreesOfFreedom);
            }
        }

        public DimensionKind DimensionKind
        {
            get
            {
                return this.dimensionKind;
            }
            private set
            {
                this.dimensionKind = value;
                this.NotifyOfPropertyChange(() => this.DimensionKind);
            }
        }

        public string DimensionKindName
        {
            get
            {
                return this.dimensionKindName;
            }
            private set
            {
                this.dimensionKindName = value;
            }
        }

        /// <summary>
        /// Walks parent context, then document context, perspective and ordinate provider, using
        /// null-conditional steps. If any link is null, order is null and GetValueOrDefault yields
        /// the enum's default value. The cast itself throws InvalidCastException if
        /// ViewModelContext is a non-null object of another type.
        /// </summary>
        public string ExternalReliabilityFirstOrdinateHeader
        {
            get
            {
                DomainItemViewModelContext viewModelContext = (DomainItemViewModelContext)this.parent.ViewModelContext;
                IPerspective perspective = (IPerspective)viewModelContext?.DocumentContext?.Perspective;
                CoordinateOrder? order = perspective?.OrdinateProvider?.CoordinateOrder;

                // EastingNorthing puts the east-west label in the first column and NorthingEasting
                // puts north-south there. Any other order gives an empty header.
                switch (order.GetValueOrDefault())
                {
                    case CoordinateOrder.EastingNorthing:
                        return Resources.Wizard_Traverse_ExternalReliability_EW;
                    case CoordinateOrder.NorthingEasting:
                        return Resources.Wizard_Traverse_ExternalReliability_NS;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Mirror of ExternalReliabilityFirstOrdinateHeader, with the same lookup and cast rules.
        /// For both named orders it returns the opposite axis label, so the two columns never show
        /// the same heading.
        /// </summary>
        public string ExternalReliabilitySecondOrdinateHeader
        {
            get
            {
                DomainItemViewModelContext viewModelContext = (DomainItemViewModelContext)this.parent.ViewModelContext;
                IPerspective perspective = (IPerspective)viewModelContext?.DocumentContext?.Perspective;
                CoordinateOrder? order = perspective?.OrdinateProvider?.CoordinateOrder;

                switch (order.GetValueOrDefault())
                {
                    case CoordinateOrder.EastingNorthing:
                        return Resources.Wizard_Traverse_ExternalReliability_NS;
                    case CoordinateOrder.NorthingEasting:
                        return Resources.Wizard_Traverse_ExternalReliability_EW;
                    default:
                        return string.Empty;
                }
            }
        }

        public double FTest
        {
            get
            {
                return this.fTest;
            }
            private set
            {
                this.fTest = value;
                this.NotifyOfPropertyChange(() => this.FTest);
            }
        }

        public double FTestLimit
        {
            get
            {
                return this.fTestLimit;
            }
            private set
            {
                this.fTestLimit = value;
                this.NotifyOfPropertyChange(() => this.FTestLimit);
            }
        }

        /// <summary>
        /// Publicly settable, unlike the computed statistics. Each set notifies even if the value
        /// is the same.
        /// </summary>
        public bool? IsChiSquareTestValueInTolerance
        {
            get
            {
                return this.isChiSquareTestValueInTolerance;
            }
            set
            {
                this.isChiSquareTestValueInTolerance = value;
                this.NotifyOfPropertyChange(() => this.IsChiSquareTestValueInTolerance);
            }
        }

        public bool? IsFTestValueInTolerance
        {
            get
            {
                return this.isFTestValueInTolerance;
            }
            set
            {
                this.isFTestValueInTolerance = value;
                this.NotifyOfPropertyChange(() => this.IsFTestValueInTolerance);
            }
        }

        /// <summary>
        /// Starts true from the constructor. The setter notifies on every assignment.
        /// </summary>
        public bool IsPageValid
        {
            get
            {
                return this.isPageValid;
            }
            set
            {
                this.isPageValid = value;
                this.NotifyOfPropertyChange(() => this.IsPageValid);
            }
        }

        public LevelOfConfidence1D LevelOfConfidence1D
        {
            get
            {
                return this.levelOfConfidence1D;
            }
            private set
            {
                this.levelOfConfidence1D = value;
                this.NotifyOfPropertyChange(() => this.LevelOfConfidence1D);
            }
        }

        public string LevelOfConfidence1DName
        {
            get
            {
                return this.levelOfConfidence1DName;
            }
            private set
            {
                this.levelOfConfidence1DName = value;
            }
        }

        public LevelOfConfidence2D LevelOfConfidence2D
        {
            get
            {
                return this.levelOfConfidence2D;
            }
            private set
            {
                this.levelOfConfidence2D = value;
                this.NotifyOfPropertyChange(() => this.LevelOfConfidence2D);
            }
        }

        public string LevelOfConfidence2DName
        {
            get
            {
                return this.levelOfConfidence2DName;
            }
            private set
            {
                this.levelOfConfidence2DName = value;
            }
        }
        
        public int NumberOfRelativeErrorEllipses
        {
            get
            {
                return this.numberOfRelativeErrorEllipses;
            }
            private set
            {
                this.numberOfRelativeErrorEllipses = value;
                this.NotifyOfPropertyChange(() => this.NumberOfRelativeErrorEllipses);
            }
        }

        public int NumberOfStations
        {
            get
            {
                return this.numberOfStations;
            }
            private set
            {
                this.numberOfStations = value;
                this.NotifyOfPropertyChange(() => this.NumberOfStations);
            }
        }

        public int NumberOfTPSMeasurements
        {
            get
            {
                return this.numberOfTPSMeasurements;
            }
            private set
            {
                this.numberOfTPSMeasurements = value;
                this.NotifyOfPropertyChange(() => this.NumberOfTPSMeasurements);
            }
        }

        /// <summary>
        /// Always returns the collection built in the constructor.
        /// </summary>
        public BindableCollection<CustomTechnicalPointItem> Points
        {
            get
            {
                return this.points;
            }
        }

        public string RelativeEllipsesGridHeader
        {
            get
            {
                if ((LevelOfConfidence1D != LevelOfConfidence1D.Percent683) || (LevelOfConfidence2D != LevelOfConfidence2D.Percent394))
                    return Resources.TraverseWizard_RelativeConfidenceEllipses_Grid_Header;

                return Resources.TraverseWizard_RelativeErrorEllipses_Grid_Header;
            }
        }


        /// <summary>
        /// Returns whatever collection the field currently holds. This is the one created in the
        /// constructor unless the field is reassigned.
        /// </summary>
        public BindableCollection<CustomTPSMeasurementItem> RelativeErrorEllipses
        {
            get
            {
                return this.relativeErrorEllipses;
            }
        }


        public double TotalLength
        {
            get
            {
                return this.totalLength;
            }
            private set
            {
                this.totalLength = value;
                this.NotifyOfPropertyChange(() => this.TotalLength);
            }
        }

        public int TotalNumberOfObservations
        {
            get
            {
                return this.totalNumberOfObservations;
            }
            private set
            {
                this.totalNumberOfObservations = value;
                this.NotifyOfPropertyChange(() => this.TotalNumberOfObservations);
            }
        }

        public int TotalNumberOfUnknowns
        {
            get
            {
                return this.totalNumberOfUnknowns;
            }
            private set
            {
                this.totalNumberOfUnknowns = value;
                this.NotifyOfPropertyChange(() => this.TotalNumberOfUnknowns);
            }
        }

        public BindableCollection<CustomTPSMeasurementItem> TPSMeasurements
        {
            get
            {
                return this.tpsMeasurements;
            }
        }

        /// <summary>
        /// Read through the parent's TraverseApplication on every access. A null application would
        /// throw here.
        /// </summary>
        public string TraverseId
        {
            get
            {
                return this.parent.TraverseApplication.TraverseId;
            }
        }

        /// <summary>
        /// Delegates to the parent on every read, so it always reflects the parent's current value.
        /// </summary>
        public string TraverseTechnique
        {
            get
            {
                return this.parent.TraverseTechnique;
            }
        }


        public double WTestLimit
        {
            get
            {
                return this.wTestLimit;
            }
            private set
            {
                this.wTestLimit = value;
                this.NotifyOfPropertyChange(() => this.WTestLimit);
            }
        }

        /// <summary>
        /// Leaving the page does no work here.
        /// </summary>
        public void Deactivate()
        {
        }

        /// <summary>
        /// Builds display text for an adjustment error. Null gives an empty string. Any reason
        /// other than AffectedByError gives only its translated text. For AffectedByError, a new
        /// line is appended, followed by the stations' point ids joined with ", ", with a line
        /// break before every tenth id after the first. Example: 23 stations give lines of 10, 10
        /// and 3 ids.
        /// </summary>
        private string AdjustmentErrorAsText(IAdjustmentError adjustmentError)
        {
            if (adjustmentError == null)
            {
                return string.Empty;
            }

            String errorRetVal;

            AdjustmentErrorReason adjustmentErrorReason = adjustmentError.AdjustmentErrorReason;
            // The reason is translated once here. The same text is either returned as is or
            // extended with the station list.
            errorRetVal = EnumTranslationProvider.GetTranslation(adjustmentError.AdjustmentErrorReason);
            if (adjustmentErrorReason != AdjustmentErrorReason.AffectedByError)
            {
                return errorRetVal;
            }
            // With null or empty Stations, the translated reason is returned alone, without the
            // trailing new line.
            if ((adjustmentError.Stations != null) && (adjustmentError.Stations.Count > 0))
            {
                errorRetVal = errorRetVal + Environment.NewLine;
                Int32 counter = 0;

                foreach (var station in adjustmentError.Stations)
                {
                    // The counter > 0 guard keeps a break from coming before the first id. The
                    // break goes in before ids 11, 21 and so on. Because the separator was already
                    // appended after the previous id, each wrapped line ends with ", ".
                    if ((counter > 0) && ((counter % 10) == 0))
                    {
                        errorRetVal = errorRetVal + Environment.NewLine;
                    }

                    errorRetVal = errorRetVal + station.PointId();

                    // The separator is added after every id except the last, so the text does not
                    // end with a comma.
                    if (counter < adjustmentError.Stations.Count - 1)
                    {
                        errorRetVal = errorRetVal + ", ";
                    }

                    counter++;
                }
            }

            return errorRetVal;
        }
    }
}
