/*
 * Builds a grid row from a level line application by copying its values, its adjusted result
 * (residuals and w-test figures) and its level line result into fields when an application is set.
 * The constructor and OnReplaceDomainObject both call SetLevelLineApplication, which first runs
 * Reset so that every value the new application lacks reads as NaN, an empty string or
 * FastLazy.Empty. Text that needs a translation or a representation lookup is wrapped in FastLazy,
 * so the work runs only when a getter reads it. Setting UseInAdjustment records a flag-change
 * operation in the catalog history, and OpenWizard runs a named application command for this row.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Operations;
    using Operations.Contracts;
    using Workspace;

    /// <summary>
    /// The getters return the snapshot made by SetLevelLineApplication. AllowableMisclosure and
    /// CanUseInAdjustment are the exceptions: they read the current application on every call.
    /// </summary>
    public sealed class LevelLineApplicationGridViewModel : DomainItemViewModel, IWizardItem, ISelectionExtensionProvider
    {
        #region Fields

        private double absoluteStandardDeviation;

        private double adjustedHeightDifference;

        /// <summary>
        /// Each FastLazy field below is either FastLazy.Empty after Reset or a factory that runs on
        /// first read, such as a translation or an image-key lookup.
        /// </summary>
        private FastLazy<string> adjustmentMethod;

        private double bnr;

        private double calculatedHeightDifferenceDeviation;

        private bool canUseInAdjustment;

        private System.DateTime dateTime;

        private string description;

        private double distance;

        private double distanceBalance;

        private string endPointId;

        private FastLazy<string> endPointImageKey;

        private double estimatedError;

        private FastLazy<string> filterName;

        private double heightDifference;

        private double heightErrorPerStation;

        private FastLazy<string> instrumentType;

        private LevelLineApplication levelLineApplication;

        private double levelLineError;

        private FastLazy<string> levelMethodText;

        private double levelObservationsCount;

        private double levelSetupsCount;

        private string lineId;

        private double mdb;

        private double redundancy;

        private double relativeStandardDeviation;

        private double residualHeightDifference;

        private string staffOneId;

        private string staffTwoId;

        private string startPointId;

        private FastLazy<string> startPointImageKey;

        private double stationDifference;

        private double wtest;

        /// <summary>
        /// Set only in the constructor, so the same limit carries over when
        /// ReplaceLevelLineApplication swaps in a new application.
        /// </summary>
        private double wTestLimit;

        private bool canOpenWizard;

        private bool usedInAdjustmentResultContext;
        #endregion

        /// <summary>
        /// NaN for wTestLimit means no limit: the w-test is then never flagged.
        /// </summary>
        public LevelLineApplicationGridViewModel(DomainItemViewModelContext context, LevelLineApplication levelLineApplication, double wTestLimit)
            : base(context, levelLineApplication)
        {
            // Must be assigned before SetLevelLineApplication, because the w-test branch there
            // compares against this limit.
            this.wTestLimit = wTestLimit;
            this.SetLevelLineApplication(levelLineApplication);
        }

        public double AbsoluteStandardDeviation => this.absoluteStandardDeviation;

        public double AdjustedHeightDifference => this.adjustedHeightDifference;

        public string AdjustmentMethod => this.adjustmentMethod.Value;

        public double AllowableMisclosure
        {
            get
            {
                // With no parameter object there is no tolerance, so NaN is returned rather than a
                // number.
                if (this.LevelLineApplication.Parameter is { } value)
                {
                    return value.MaxLevelLineTolerance;
                }

                return double.NaN;
            }
        }

        public double Bnr => this.bnr;

        public double CalculatedHeightDifferenceDeviation => this.calculatedHeightDifferenceDeviation;

        public bool CanOpenWizard
        {
            get => this.canOpenWizard;

            set
            {
                this.canOpenWizard = value;
            }
        }

        /// <summary>
        /// Asks the application directly through CanUseInAdjustment(). This is separate from the
        /// cached field that UseInAdjustment returns.
        /// </summary>
        public bool CanUseInAdjustment => this.LevelLineApplication.CanUseInAdjustment();

        public override DateTime DateTime => this.dateTime;

        public string Description => this.description;

        public double Distance => this.distance;

        public double DistanceBalance => this.distanceBalance;

        public string EndPointId => this.endPointId;

        public string EndPointImageKey => this.endPointImageKey.Value;

        public double EstimatedError => this.estimatedError;

        public override string FilterName => this.filterName.Value;

        public double HeightDifference => this.heightDifference;

        public double HeightErrorPerStation => this.heightErrorPerStation;

        public string InstrumentType => this.instrumentType.Value;

        public LevelLineApplication LevelLineApplication => this.levelLineApplication;

        public double LevelLineError => this.levelLineError;

        public string LevelMethodText => this.levelMethodText.Value;

        public double LevelObservationsCount => this.levelObservationsCount;

        public double LevelSetupsCount => this.levelSetupsCount;

        public string LineId => this.lineId;

        public double Mdb => this.mdb;

        public double Redundancy => this.redundancy;

        public double RelativeStandardDeviation => this.relativeStandardDeviation;

        public double ResidualHeightDifference => this.residualHeightDifference;

        public string StaffOneId => this.staffOneId;

        public string StaffTwoId => this.staffTwoId;

        public string StartPointId => this.startPointId;

        public string StartPointImageKey => this.startPointImageKey.Value;

        public double StationDifference => this.stationDifference;

        /// <summary>
        /// Only GetSelectionExtension reads this. The setter raises no property-change
        /// notification.
        /// </summary>
        public bool UsedInAdjustmentResultContext
        {
            get => this.usedInAdjustmentResultContext;

            set
            {
                this.usedInAdjustmentResultContext = value;
            }
        }

        public bool UseInAdjustment
        {
            get
            {
                return this.canUseInAdjustment;
            }

            set
            {
                // Compares against the cached field, so setting the value it already holds records
                // no operation.
                if (value == this.UseInAdjustment)
                {
                    return;
                }

                if (this.DomainObject is LevelLineApplication levelLineApplication == false)
                {
                    return;
                }

                var flagsToAdd = LevelLineFlags.None;
                var flagsToRemove = LevelLineFlags.None;

                // At most one of the two masks is set. True clears DisabledAdjustment only if the
                // application has it, and false adds it only if it is missing.
                if (value)
                {
                    if (levelLineApplication.IsDisabledAdjustment())
                    {
                        flagsToRemove = LevelLineFlags.DisabledAdjustment;
                    }
                }
                else if (!levelLineApplication.IsDisabledAdjustment())
                {
                    flagsToAdd = LevelLineFlags.DisabledAdjustment;
                }

                // Both masks can only be equal when both are None, which means the application
                // already matches the request. In that case nothing is recorded and the cached
                // field is left as it was.
                if (flagsToAdd == flagsToRemove)
                {
                    return;
                }

                var items = new List<ILevelLineApplication> { levelLineApplication };
                var operation = new ChangeLevelLineFlagsOperation(flagsToAdd, flagsToRemove, items);
                // The single operation goes through the factory and is run by the catalog history.
                // A failure is passed to LogFailedOperation, and NoSelectionChange keeps the
                // current selection unchanged.
                var singleOrCompositeOperation = Operation.Factory.NewSingleOrCompositeOperation(new Operation[] { operation });
                this.Context.DocumentContext.Catalog.History.Do(singleOrCompositeOperation, Operation.LogFailedOperation, OperationNotificationOptions.NoSelectionChange);

                // The cache and the notification are updated only after the operation has been
                // handed to the history.
                this.canUseInAdjustment = value;
                this.NotifyOfPropertyChange(nameof(this.UseInAdjustment));
            }
        }

        public double WTest => this.wtest;

        public object GetSelectionExtension()
        {
            // In an adjustment-result view the row gets a read-only
            // AdjustmentResultSelectionExtension. Outside that view it gets none (null).
            if (this.UsedInAdjustmentResultContext)
            {
                return new AdjustmentResultSelectionExtension { IsReadOnlyMode = true };
            }

            return null;
        }

        public void OpenWizard()
        {
            // If no command is registered under this name, the method does nothing.
            var command = ApplicationCommand.Create("OpenLevelLineProcessingWizard", false);
            if (command is null)
            {
                return;
            }

            var workspace = this.Context.DocumentContext;
            // The wizard receives the document context and a one-element provider array wrapping
            // this row's application.
            command.Execute(new LevelLineApplicationParameters(workspace, new ObjectProvider<LevelLineApplication>[]
                                                                          {
                                                                              ObjectProvider<LevelLineApplication>.TryCreate(this.LevelLineApplication)
                                                                          }));
        }

        public void ReplaceLevelLineApplication(LevelLineApplication newLevelLineApplication)
        {
            // The new application's Representation() is passed along. OnReplaceDomainObject then
            // reloads every field from the new object.
            this.ReplaceDomainObject(newLevelLineApplication, newLevelLineApplication.Representation());
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The explicit cast throws InvalidCastException if the replacement is not a
            // LevelLineApplication. The fields are refreshed before the base handling runs, so the
            // base sees the new values.
            this.SetLevelLineApplication((LevelLineApplication)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Returns every snapshot field to its "no value" state so nothing carries over from the
        /// previous application. filterName is not touched here because both paths of
        /// SetLevelLineApplication assign it.
        /// </summary>
        private void Reset()
        {
            this.absoluteStandardDeviation = double.NaN;
            this.adjustedHeightDifference = double.NaN;
            this.adjustmentMethod = FastLazy.Empty;
            this.bnr = double.NaN;
            this.calculatedHeightDifferenceDeviation = double.NaN;
            this.canUseInAdjustment = false;
            this.dateTime = DateTime.MinValue;
            this.description = string.Empty;
            this.distance = double.NaN;
            this.distanceBalance = double.NaN;
            this.endPointId = string.Empty;
            this.endPointImageKey = FastLazy.Empty;
            this.estimatedError = double.NaN;
            this.heightDifference = double.NaN;
            this.heightErrorPerStation = double.NaN;
            this.instrumentType = FastLazy.Empty;
            this.levelLineError = double.NaN;
            this.levelMethodText = FastLazy.Empty;
            this.levelObservationsCount = double.NaN;
            this.levelSetupsCount = double.NaN;
            this.lineId = string.Empty;
            this.mdb = double.NaN;
            this.redundancy = double.NaN;
            this.relativeStandardDeviation = double.NaN;
            this.residualHeightDifference = double.NaN;
            this.staffOneId = string.Empty;
            this.staffTwoId = string.Empty;
            this.startPointId = string.Empty;
            this.startPointImageKey = FastLazy.Empty;
            this.stationDifference = double.NaN;
            this.CanOpenWizard = false;
            this.wtest = double.NaN;
        }

        private void SetLevelLineApplication(LevelLineApplication newLevelLineApplication)
        {
            this.Reset();
            this.levelLineApplication = newLevelLineApplication;

            // With no application, only filterName is set. It concatenates the start and end IDs,
            // which are still empty after Reset, so it yields an empty string.
            if (this.LevelLineApplication is null)
            {
                this.filterName = new FastLazy<string>(
                    () => this.StartPointId + this.EndPointId);
                return;
            }

            // Both this cast and the later ILevelLineResult cast are explicit casts. They throw if
            // the object is non-null but does not implement the interface. A null result skips the
            // whole adjustment block.
            var adjustedResult = (IAdjustedMeasurementResult)this.LevelLineApplication.AdjustedResult;

            if (adjustedResult is not null)
            {
                var residuals = adjustedResult.Residuals;
                this.calculatedHeightDifferenceDeviation = adjustedResult.StandardDeviationAdjustedLevelledHeightDifference;

                if (residuals is not null)
                {
                    if (residuals.TryGetValue(ObservationKind.LevelledHeightDifference, out var residual))
                    {
                        this.residualHeightDifference = residual.Value;

                        if (!double.IsNaN(this.residualHeightDifference))
                        {
                            // The adjusted value is the measured difference minus the residual.
                            // For example, 1.2500 − 0.0030 = 1.2470. A NaN residual leaves the
                            // adjusted difference as NaN from Reset.
                            this.adjustedHeightDifference = LevelLineApplication.HeightDifference - this.residualHeightDifference;
                        }
                    }
                }

                // WTest
                if (adjustedResult.WTests is { })
                {
                    if (adjustedResult.WTests.TryGetValue(ObservationKind.LevelledHeightDifference, out var measurementLevellingWTest))
                    {
                        this.wtest = measurementLevellingWTest.WTestValue;
                        this.mdb = measurementLevellingWTest.MDB;
                        this.redundancy = measurementLevellingWTest.RedundancyValue;
                        this.bnr = measurementLevellingWTest.BNR;

                        // A NaN limit skips the test, so the estimated error stays NaN. With a
                        // limit of 3.29, a w-test of −4.1 passes the test because |−4.1| > 3.29
                        // and its estimated error is copied, while 2.0 does not pass and the error
                        // stays NaN.
                        if (!double.IsNaN(this.wTestLimit) && Math.Abs(this.wtest) > this.wTestLimit)
                        {
                            this.estimatedError = measurementLevellingWTest.WTestEstimatedError;
                        }
                    }
                }
            }

            this.dateTime = this.LevelLineApplication.DateTime;
            this.description = this.LevelLineApplication.Description;

            this.instrumentType = new FastLazy<string>(
                () => this.LevelLineApplication.GetLevelInstrumentInfoDisplayName());

            this.distance = this.LevelLineApplication.Distance;
            // Seeds the value UseInAdjustment returns. It compares the whole flags value with
            // DisabledAdjustment rather than testing a single bit.
            this.canUseInAdjustment = this.LevelLineApplication.LevelLineFlags != LevelLineFlags.DisabledAdjustment;

            // End Point Id and ImageKey
            var endPoint = this.LevelLineApplication.EndPoint;

            if (endPoint is not null)
            {
                this.endPointId = endPoint.PointId();
                // The endPoint local is captured, so the image key is looked up through the
                // current perspective only on the first read of EndPointImageKey.
                this.endPointImageKey = new FastLazy<string>(() => this.Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(endPoint).ImageKey);
            }

            this.heightDifference = this.LevelLineApplication.HeightDifference;

            // Unknown and taping-method lines get no method text and cannot open the processing
            // wizard. Every other method gets a lazy translation and enables the wizard.
            if (this.LevelLineApplication.Method == LevelMethod.Unknown || this.LevelLineApplication.Method == LevelMethod.LevelingUsingTapingMethod)
            {
                this.levelMethodText = FastLazy.Empty;
                this.CanOpenWizard = false;
            }
            else
            {
                this.levelMethodText = EnumTranslationProvider.GetLazyTranslation(this.LevelLineApplication.Method);
                this.CanOpenWizard = true;
            }

            // With no setups, both counts stay NaN rather than zero. For example, 3 setups with 4
            // sight measurements each give 3 setups and 12 observations. Measurements that fail
            // IsSightMeasurement are not counted.
            if (this.LevelLineApplication.LevelSetups.Count != 0)
            {
                this.levelSetupsCount = this.LevelLineApplication.LevelSetups.Count;

                this.levelObservationsCount = this.LevelLineApplication.LevelSetups.SelectMany(ls => ls.Measurements)
                                                                            .Count(m => m.IsSightMeasurement());
            }

            this.lineId = this.LevelLineApplication.LineId;
            this.staffOneId = this.LevelLineApplication.StaffOneId;
            this.staffTwoId = this.LevelLineApplication.StaffTwoId;

            // Start Point Id and ImageKey
            var startPoint = this.LevelLineApplication.StartPoint;

            if (startPoint is not null)
            {
                this.startPointId = startPoint.PointId();
                // As with the end point, the lookup for startPoint is deferred until
                // StartPointImageKey is first read.
                this.startPointImageKey = new FastLazy<string>(() => this.Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(startPoint).ImageKey);
            }

            var result = (ILevelLineResult)this.LevelLineApplication.Result;

            if (result is not null)
            {
                // These four values come only from the level line result. Without a result they
                // remain NaN.
                this.distanceBalance = result.DistanceBalance;
                this.levelLineError = result.LevelLineError;
                this.stationDifference = result.StationDifference;
                this.heightErrorPerStation = result.HeightError;
            }

            this.absoluteStandardDeviation = this.LevelLineApplication.AbsoluteStandardDeviation;
            this.relativeStandardDeviation = this.LevelLineApplication.RelativeStandardDeviation;

            // The balance-method translation is skipped for taping lines, just as the method text
            // is. AdjustmentMethod then stays FastLazy.Empty.
            if (this.LevelLineApplication.Parameter is not null && this.LevelLineApplication.Method != LevelMethod.LevelingUsingTapingMethod)
            {
                this.adjustmentMethod = EnumTranslationProvider.GetLazyTranslation(this.LevelLineApplication.Parameter.BalanceMethod);
            }

            // The filter key joins the IDs with no separator. For example, start "A1" and end "B7"
            // give "A1B7", and a missing point contributes an empty string.
            this.filterName = new FastLazy<string>(
                () => this.StartPointId + this.EndPointId);
        }
    }
}
