/*
 * Presents one time series point result as a grid row with its name, creation time, start and end
 * times, sample count and reference point details. The constructor and OnReplaceDomainObject both
 * go through SetTimeSeriesPointResult, which first clears the row with Reset and then refills it
 * from the new result, so replacing the domain object rebuilds the shown values. Reference is read
 * from the result's statistics on every access, while the image key, tool tip, sort key and
 * extended result are deferred in FastLazy wrappers whose factories run only when read. OpenWizard
 * hands the current result to the edit command together with the document context.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Extended.Analysis;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using System;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// Represents the ViewModel concerning the information about time series point measurements
    /// displayed as grid.
    /// </summary>
    public sealed class TimeSeriesPointResultGridViewModel : DomainItemViewModel, IWizardItem
    {
        /// <summary>
        /// Set only by SetTimeSeriesPointResult for a non-null result and cleared to null by Reset;
        /// a null here means there is no extended result yet, which both
        /// ExtendedTimeSeriesPointResult and ReferencePointId check before reading Value.
        /// </summary>
        private FastLazy<ExtendedTimeSeriesPointResult> extendedTimeSeriesPointResult;
        /// <summary>
        /// These two lazies are switched to FastLazy.Empty by Reset and get real factories only
        /// when a non-null result is set.
        /// </summary>
        private FastLazy<string> referencePointImageKey;
        private FastLazy<string> referencePointImageToolTip;
        private bool canOpenWizard;
        private DateTime created;
        private DateTime endDateTime;
        private int numberOfSamples;
        private DateTime startDateTime;
        private ITimeSeriesPointResult timeSeriesPointResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSeriesPointResultGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="timeSeriesPointResult">The TimeSeriesPointResult.</param>
        public TimeSeriesPointResultGridViewModel(DomainItemViewModelContext context, ITimeSeriesPointResult timeSeriesPointResult)
            : base(context, timeSeriesPointResult as Model.IDomainObject)
        {
            // The class itself only ever sets this flag to true, and it does so here before the
            // argument is checked.
            this.CanOpenWizard = true;

            // The base constructor has already run with the same argument at this point; the check
            // stops construction before any row values are filled.
            if (timeSeriesPointResult == null)
            {
                throw new ArgumentNullException("timeSeriesPointResult");
            }

            SetTimeSeriesPointResult(timeSeriesPointResult);
        }

        /// <summary>
        /// Gets the extended adjustment result.
        /// </summary>
        /// <value>
        /// The extended adjustment result.
        /// </value>
        public ExtendedTimeSeriesPointResult ExtendedTimeSeriesPointResult
        {
            get
            {
                // Reading Value runs the factory built in SetTimeSeriesPointResult, which creates
                // the extended result from the current result and the document perspective.
                if (this.extendedTimeSeriesPointResult != null)
                {
                    return this.extendedTimeSeriesPointResult.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the start DateTime of the TimeSeriesPoint measurement.
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                return this.startDateTime;
            }

            private set
            {
                var tempStartDateTime = value;
                // Like the other private setters, this only skips the assignment when the value is
                // unchanged; none of them raises a change notification here.
                if (this.startDateTime == tempStartDateTime)
                {
                    return;
                }

                this.startDateTime = tempStartDateTime;
            }
        }

        /// <summary>
        /// Gets the end DateTime of the TimeSeriesPoint measurement.
        /// </summary>
        public DateTime EndDateTime
        {
            get
            {
                return this.endDateTime;
            }

            private set
            {
                var tempEndDateTime = value;
                if (this.endDateTime == tempEndDateTime)
                {
                    return;
                }

                this.endDateTime = tempEndDateTime;
            }
        }

        /// <summary>
        /// Gets the number of observations.
        /// </summary>
        public int NumberOfSamples
        {
            get
            {
                return this.numberOfSamples;
            }

            private set
            {
                var tempNumberOfSamples = value;
                if (this.numberOfSamples == tempNumberOfSamples)
                {
                    return;
                }

                this.numberOfSamples = tempNumberOfSamples;
            }
        }

        /// <summary>
        /// Gets the point locator's reference point.
        /// </summary>
        public Dom.ITechnicalPoint Reference
        {
            get
            {
                // Walks from the result to its Statistics to their Reference and returns null at
                // the first missing link; because nothing is cached, the value always follows the
                // current result.
                var adjustmentResult = this.TimeSeriesPointResult;
                if (adjustmentResult == null)
                {
                    return null;
                }

                var statistics = adjustmentResult.Statistics;
                if (statistics == null)
                {
                    return null;
                }

                return statistics.Reference;
            }
        }

        /// <summary>
        /// Gets the ID of the point locator's reference point.
        /// </summary>
        public string ReferencePointId
        {
            get
            {
                // The id from the statistics' reference wins; only when it is null does the lookup
                // fall back to the reference in the kernel result. For example, a result whose
                // Statistics is null but whose kernel result has a reference returns that kernel
                // reference's id. Reading the fallback runs the extended result's factory if it
                // has not run yet.
                var referencePoint = this.Reference;
                var referenceId = referencePoint != null ? referencePoint.PointId() : null;
                if (referenceId != null)
                {
                    return referenceId;
                }

                var kernelResult = this.extendedTimeSeriesPointResult;
                if (kernelResult == null)
                {
                    return null;
                }

                var kernel = kernelResult.Value.TimeSeriesPointKernelResult;
                if (kernel == null)
                {
                    return null;
                }

                var point = kernel.Reference;
                if (point == null)
                {
                    return null;
                }

                return point.PointId();
            }
        }

        /// <summary>
        /// Gets the key of the point locators's reference point image.
        /// </summary>
        public string ReferencePointImageKey
        {
            get
            {
                return this.referencePointImageKey.Value;
            }
        }

        /// <summary>
        /// Gets the tool tip of the point locators's reference point image.
        /// </summary>
        public string ReferencePointImageToolTip
        {
            get
            {
                return this.referencePointImageToolTip.Value;
            }
        }

        /// <summary>
        /// Holds the sort key for the reference point column; SetTimeSeriesPointResult builds it
        /// from CompareReferencePoint through CreateSorting.
        /// </summary>
        private FastLazy<IComparable> referencePointSorting;

        /// <summary>
        /// Gets sorting for the reference point.
        /// </summary>
        public System.IComparable ReferencePointSorting
        {
            get
            {
                return this.referencePointSorting.Value;
            }
        }

        /// <summary>
        /// Gets Created
        /// </summary>
        public DateTime Created
        {
            get
            {
                return this.created;
            }

            private set
            {
                var tempCreated = value;
                if (this.created == tempCreated)
                {
                    return;
                }

                this.created = tempCreated;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a wizard can be opened.
        /// </summary>
        public bool CanOpenWizard
        {
            get
            {
                return this.canOpenWizard;
            }

            set
            {
                var tempCanOpenWizard = value;
                if (this.canOpenWizard == tempCanOpenWizard)
                {
                    return;
                }

                this.canOpenWizard = tempCanOpenWizard;
            }
        }

        /// <summary>
        /// Gets the underlying TimeSeriesPointResult object.
        /// </summary>
        public Dom.Analysis.ITimeSeriesPointResult TimeSeriesPointResult
        {
            get
            {
                return this.timeSeriesPointResult;
            }

            private set
            {
                var tempTimeSeriesPointResult = value;
                if (this.timeSeriesPointResult == tempTimeSeriesPointResult)
                {
                    return;
                }

                this.timeSeriesPointResult = tempTimeSeriesPointResult;
            }
        }

        /// <summary>
        /// Shows the wizard for the underlying TimeSeriesPointResult.
        /// </summary>
        public void OpenWizard()
        {
            // When no command is created for the key, the method does nothing.
            var editTimeSeriesPoint = ApplicationCommand.Create(ApplicationCommandKeys.EditTimeSeriesPoint, false);
            if (editTimeSeriesPoint != null)
            {
                // The command receives the document context and an object provider built by
                // TryCreate around the result this row currently shows.
                editTimeSeriesPoint.Execute(new EditTimeSeriesPointParameters(this.Context.DocumentContext, Workspace.ObjectProvider<Dom.Analysis.ITimeSeriesPointResult>.TryCreate(this.TimeSeriesPointResult)));
            }
        }

        /// <summary>
        /// Updates the gui representation of the underlying TimeSeriesPointResult.
        /// </summary>
        /// <param name="modifiedTimeSeriesPointResult">The modified TimeSeriesPointResult.</param>
        public void UpdateTimeSeriesPointResult(TimeSeriesPointResult modifiedTimeSeriesPointResult)
        {
            // Passes the modified result and its representation to the base class's replacement
            // logic.
            this.ReplaceDomainObject(modifiedTimeSeriesPointResult, modifiedTimeSeriesPointResult.Representation());
        }

        /// <summary>
        /// Called when the underlying <see cref="Model.IDomainObject"/> has been replaced.
        /// </summary>
        /// <param name="oldObject">The old or former object.</param>
        /// <param name="newObject">The new object.</param>
        protected override void OnReplaceDomainObject(Model.IDomainObject oldObject, Model.IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);

            // The direct cast throws InvalidCastException if the new object is not an
            // ITimeSeriesPointResult; a null passes through and leaves the row reset with no
            // result.
            this.SetTimeSeriesPointResult((ITimeSeriesPointResult)newObject);
        }

        private int CompareReferencePoint(TimeSeriesPointResultGridViewModel other)
        {
            var reference = this.Reference;
            var referenceId = reference != null ? reference.PointId() : null;
            var otherReference = other.Reference;
            var otherReferenceId = otherReference != null ? otherReference.PointId() : null;

            // Rows are ordered first by reference point id. The role-based comparer below breaks a
            // tie only when the ids compare equal, so two rows with the same id but different
            // point roles are still ordered by role.
            var result = StringUtils.CompareNatural(referenceId, otherReferenceId);
            if (result != 0)
            {
                return result;
            }

            return Dom.TechnicalPointByRoleComparer.Instance.Compare(this.Reference, other.Reference);
        }

        private void Reset()
        {
            // Clears the values that SetTimeSeriesPointResult fills, so a new result without
            // statistics shows MinValue dates and zero samples rather than the previous result's
            // values.
            this.extendedTimeSeriesPointResult = null;
            this.Name = string.Empty;
            this.StartDateTime = DateTime.MinValue;
            this.EndDateTime = DateTime.MinValue;
            this.Created = DateTime.MinValue;
            this.NumberOfSamples = 0;
            this.referencePointImageKey = FastLazy.Empty;
            this.referencePointImageToolTip = FastLazy.Empty;
        }

        private void SetTimeSeriesPointResult(ITimeSeriesPointResult newMvsProcessingResult)
        {
            // Reset has to come first. The dates and sample count are assigned only when
            // Statistics is non-null, so without it they would keep the previous result's values.
            this.Reset();

            this.TimeSeriesPointResult = newMvsProcessingResult;

            if (newMvsProcessingResult != null)
            {
                // A result with a null or empty name is shown by its creation time, formatted with
                // the default date and time formatter; otherwise its own name is used.
                if (string.IsNullOrEmpty(newMvsProcessingResult.Name))
                {
                    this.Name = DateTimeFormatter.Default.ToString(newMvsProcessingResult.Created);
                }
                else
                {
                    this.Name = newMvsProcessingResult.Name;
                }

                this.Created = newMvsProcessingResult.Created;

                if (newMvsProcessingResult.Statistics != null)
                {
                    this.StartDateTime = newMvsProcessingResult.Statistics.StartDateTime;
                    this.EndDateTime = newMvsProcessingResult.Statistics.EndDateTime;
                    this.NumberOfSamples = newMvsProcessingResult.Statistics.NumberOfSamples;
                }

                // The lazies capture this rather than the result, so they read
                // TimeSeriesPointResult and Reference when they are first evaluated, not when they
                // are created here.
                this.referencePointSorting = new FastLazy<System.IComparable>(() => this.CreateSorting<TimeSeriesPointResultGridViewModel>(this.CompareReferencePoint));
                this.referencePointImageToolTip = new FastLazy<string>(() =>
                {
                    if (this.Reference == null)
                    {
                        return string.Empty;
                    }

                    // The tool tip is the translated point role of the reference; with no
                    // reference it is an empty string.
                    return EnumTranslationProvider.GetTranslation(this.Reference.PointRole);
                });

                this.referencePointImageKey = new FastLazy<string>(() =>
                {
                    if (this.Reference != null)
                    {
                        // The image key comes from the representation that the perspective's
                        // provider gives for the reference point, and is empty when there is no
                        // reference.
                        return this.Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(this.Reference).ImageKey;
                    }

                    return string.Empty;
                });

                this.extendedTimeSeriesPointResult = new FastLazy<ExtendedTimeSeriesPointResult>(() => new ExtendedTimeSeriesPointResult(this.TimeSeriesPointResult, this.Context.DocumentContext.Perspective));
            }
        }
    }
}
