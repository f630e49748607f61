/*
 * Wraps one GNSS kernel result for display as a grid row, and packages it for selection through
 * GetSelectionExtension. The constructor stores the mode flag and processing result, then calls
 * SetGNSSKernelResult. That method resets every display field and fills them only when
 * static-as-kinematic mode is on, the result has exactly one position, and its StaticAsKinematic
 * part exists. In that case it also sets up lazy builders. The extended result is created on first
 * use, and the three residual dictionaries each read it when they are first evaluated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    public sealed class GNSSKernelResultGridViewModel :
        DomainItemViewModel,
        ISelectionExtensionProvider,
        IGNSSPositionGridViewModel
    {
        /// <summary>
        /// Fixed for the object's lifetime; it selects what GNSSKernelResult and GNSSPosition
        /// return and whether SetGNSSKernelResult fills anything beyond the defaults.
        /// </summary>
        private readonly bool staticAsKinematic;

        #region Fields

        /// <summary>
        /// Stays null unless SetGNSSKernelResult passes all of its checks, so
        /// ExtendedGNSSKernelResult and the selection extension then carry null.
        /// </summary>
        private Lazy<ExtendedGNSSKernelResult> extendedGNSSKernelResult;

        private TimeSpan duration;

        private DateTime endTime;

        /// <summary>
        /// Holds the fixed-ambiguity figure multiplied by 100, for example 0.85 becomes 85, or 0
        /// when any part of the source chain is null.
        /// </summary>
        private double fixedEpochs;

        private readonly IGNSSProcessingResult gnssProcessingResult;

        private IGNSSKernelResult parentGNSSKernelResult;

        private string sourceImageKey;

        private string sourcePointId;

        private DateTime startTime;

        private string targetImageKey;

        private string targetPointId;

        /// <summary>
        /// Residuals keyed by GPS time, built on first read of Value; the Lazy itself is null when
        /// the mode checks fail, and Value can be null when the statistics return no residuals.
        /// </summary>
        private Lazy<Dictionary<GPSTime, PositionDifference>> staticSolutionPositionResidualsResults;

        private Lazy<Dictionary<GPSTime, PositionDifference>> firstSolutionPositionResidualsResults;

        private Lazy<Dictionary<GPSTime, PositionDifference>> previousSolutionPositionResidualsResults;

        #endregion
        /// <summary>
        /// Passes false for the mode flag, so SetGNSSKernelResult returns right after Reset and
        /// every display field keeps its default.
        /// </summary>
        public GNSSKernelResultGridViewModel(
            DomainItemViewModelContext context,
            IGNSSProcessingResult gnssProcessingResult,
            IGNSSKernelResult gnssKernelResult)
            : this(context, gnssProcessingResult, gnssKernelResult, false)
        {
        }

        /// <summary>
        /// The base receives the result cast with as, so it gets null if the object does not
        /// implement IDomainObject.
        /// </summary>
        public GNSSKernelResultGridViewModel(
           DomainItemViewModelContext context,
           IGNSSProcessingResult gnssProcessingResult,
           IGNSSKernelResult gnssKernelResult,
           bool staticAsKinematic)
            : base(context, gnssKernelResult as IDomainObject)
        {
            // This check runs only after the base constructor, because C# runs the base call
            // first.
            if (gnssKernelResult == null)
            {
                throw new ArgumentNullException("gnssKernelResult");
            }

            this.staticAsKinematic = staticAsKinematic;
            this.gnssProcessingResult = gnssProcessingResult;

            // Must follow the field assignments above, since SetGNSSKernelResult reads
            // staticAsKinematic and the lazy builders capture this.
            SetGNSSKernelResult(gnssKernelResult);
        }

        public TimeSpan Duration
        {
            get
            {
                return this.duration;
            }
            private set
            {
                this.duration = value;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            private set
            {
                this.endTime = value;
            }
        }

        /// <summary>
        /// Null-conditional access yields null when no lazy was created; otherwise the first read
        /// builds the extended result.
        /// </summary>
        public ExtendedGNSSKernelResult ExtendedGNSSKernelResult => this.extendedGNSSKernelResult?.Value;

        public double FixedEpochs
        {
            get
            {
                return this.fixedEpochs;
            }
            set
            {
                this.fixedEpochs = value;
            }
        }

        public IGNSSKernelResult GNSSKernelResult
        {
            get
            {
                // In mode, returns the parent's StaticAsKinematic part, which can be null if the
                // parent lacks one; otherwise returns the parent itself.
                return this.staticAsKinematic
                    ? (IGNSSKernelResult)this.ParentGNSSKernelResult.StaticAsKinematic
                    : this.ParentGNSSKernelResult;
            }
        }

        /// <summary>
        /// Returns the first position in mode, or null when the list is empty or the mode is off.
        /// </summary>
        public IGNSSPosition GNSSPosition => this.staticAsKinematic
                    ? this.ParentGNSSKernelResult.Positions.FirstOrDefault()
                    : null;

        public IGNSSProcessingResult GNSSProcessingResult => this.gnssProcessingResult;

        public bool IsPositionGroup => true;

        public bool? IsStored => false;

        public IGNSSKernelResult ParentGNSSKernelResult
        {
            get
            {
                return this.parentGNSSKernelResult;
            }
            private set
            {
                this.parentGNSSKernelResult = value;
            }
        }

        public string SourceImageKey
        {
            get
            {
                return this.sourceImageKey;
            }
            private set
            {
                this.sourceImageKey = value;
            }
        }

        public string SourcePointId
        {
            get
            {
                return this.sourcePointId;
            }
            private set
            {
                this.sourcePointId = value;
            }
        }

        /// <summary>
        /// Computed again on every read from the current source label, which is empty unless the
        /// mode checks passed.
        /// </summary>
        public IComparable SourceSorting
        {
            get
            {
                return this.CreateSorting(this.SourcePointId);
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
            private set
            {
                this.startTime = value;
            }
        }

        public string TargetImageKey
        {
            get
            {
                return this.targetImageKey;
            }
            private set
            {
                this.targetImageKey = value;
            }
        }

        public string TargetPointId
        {
            get
            {
                return this.targetPointId;
            }
            private set
            {
                this.targetPointId = value;
            }
        }

        public IComparable TargetSorting
        {
            get
            {
                return this.CreateSorting(this.TargetPointId);
            }
        }

        /// <summary>
        /// Callers must handle both a null Lazy and a null Value.
        /// </summary>
        internal Lazy<Dictionary<GPSTime, PositionDifference>> StaticSolutionPositionResidualsResults
        {
            get
            {
                return this.staticSolutionPositionResidualsResults;
            }
            private set
            {
                this.staticSolutionPositionResidualsResults = value;
            }
        }

        internal Lazy<Dictionary<GPSTime, PositionDifference>> FirstSolutionPositionResidualsResults
        {
            get
            {
                return this.firstSolutionPositionResidualsResults;
            }
            private set
            {
                this.firstSolutionPositionResidualsResults = value;
            }
        }

        internal Lazy<Dictionary<GPSTime, PositionDifference>> PreviousSolutionPositionResidualsResults
        {
            get
            {
                return this.previousSolutionPositionResidualsResults;
            }
            private set
            {
                this.previousSolutionPositionResidualsResults = value;
            }
        }
        /// <summary>
        /// Builds a new object on every call and hands over the parent rather than the
        /// mode-selected result; reading Value here forces the extended result to be built on the
        /// first call.
        /// </summary>
        public object GetSelectionExtension()
        {
            return new GNSSKernelResultSelectionExtension
            {
                GNSSKernelResult = this.ParentGNSSKernelResult,
                GNSSProcessingResult = this.GNSSProcessingResult,
                ExtendedGNSSKernelResult = this.extendedGNSSKernelResult?.Value,
                StaticAsKinematic = this.staticAsKinematic
            };
        }

        /// <summary>
        /// Gives every display field a sentinel (empty strings, MinValue times), so an early return
        /// in SetGNSSKernelResult leaves a consistent blank row.
        /// </summary>
        private void Reset()
        {
            this.SourceImageKey = string.Empty;
            this.SourcePointId = string.Empty;
            this.StartTime = DateTime.MinValue;
            this.TargetImageKey = string.Empty;
            this.TargetPointId = string.Empty;
            // TimeSpan.MinValue marks a duration that was never set, distinct from a real
            // zero-length occupation.
            this.Duration = TimeSpan.MinValue;
            this.EndTime = DateTime.MinValue;
            this.extendedGNSSKernelResult = null;
            this.FixedEpochs = 0;
        }

        private void SetGNSSKernelResult(IGNSSKernelResult newGNSSKernelResult)
        {
            // Runs before the null and mode checks so that every return path starts from the
            // defaults.
            this.Reset();

            this.ParentGNSSKernelResult = newGNSSKernelResult;

            if (this.ParentGNSSKernelResult == null)
            {
                return;
            }

            // All three conditions must hold. Without the mode flag, with zero or several
            // positions, or without a StaticAsKinematic part, the row stays blank.
            if (!this.staticAsKinematic ||
                this.ParentGNSSKernelResult.Positions.Count != 1 ||
                this.ParentGNSSKernelResult.StaticAsKinematic == null)
            {
                return;
            }

            // Indexing is in range because the check above required exactly one position.
            IGNSSPosition position = this.ParentGNSSKernelResult.Positions[0];

            EntityRepresentation sourceRepresentation =
                position.Source.Representation(this.Context.DocumentContext.Perspective);
            this.SourceImageKey = sourceRepresentation.ImageKey;
            this.SourcePointId = sourceRepresentation.Label;

            EntityRepresentation targetRepresentation =
                position.Target.Representation(this.Context.DocumentContext.Perspective);
            this.TargetImageKey = targetRepresentation.ImageKey;
            this.TargetPointId = targetRepresentation.Label;

            // The start is converted with DateTimeKind.Local. EndTime adds the occupation time, so
            // 10:00 plus 30 minutes gives 10:30.
            this.StartTime = position.StartOfOccupation.ToDateTime(DateTimeKind.Local);
            this.Duration = position.OccupationTime;
            this.EndTime = this.StartTime.Add(position.OccupationTime);

            EntityRepresentation positionRepresentation =
                ((IMetadataProvider)position).Representation(this.Context.DocumentContext.Perspective);
            // Overwrites the base Name and ImageKey with the position's own representation.
            this.Name = positionRepresentation.Label;
            this.ImageKey = positionRepresentation.ImageKey;

            // The perspective providers are read when Value is first used, not now, so a later
            // perspective change before that point affects the result.
            this.extendedGNSSKernelResult = new Lazy<ExtendedGNSSKernelResult>(
                () => new ExtendedGNSSKernelResult(
                    this.ParentGNSSKernelResult,
                    this.Context.DocumentContext.Perspective.OrdinateProvider,
                    this.Context.DocumentContext.Perspective.TransformationSetProvider,
                    this.staticAsKinematic));

            // Each residual vector is passed to FromDeltaENH in the order Y, X, Z. A null from
            // CalculatePositionResiduals becomes a null dictionary rather than an empty one.
            this.staticSolutionPositionResidualsResults = new Lazy<Dictionary<GPSTime, PositionDifference>>(() =>
            {
                var x = this.extendedGNSSKernelResult.Value.StaticAsKinematicStaticSolutionStatistics.CalculatePositionResiduals();
                if (x == null) return null;
                return x.ToDictionary(k => k.Key, v => PositionDifference.FromDeltaENH(v.Value.Y, v.Value.X, v.Value.Z));
            });
            // Same conversion as above, applied to the first-solution statistics.
            this.firstSolutionPositionResidualsResults = new Lazy<Dictionary<GPSTime, PositionDifference>>(() =>
            {
                var x = this.extendedGNSSKernelResult.Value.StaticAsKinematicFirstSolutionStatistics.CalculatePositionResiduals();
                if (x == null) return null;
                return x.ToDictionary(k => k.Key, v => PositionDifference.FromDeltaENH(v.Value.Y, v.Value.X, v.Value.Z));
            });
            // Same conversion as above, applied to the previous-solution statistics.
            this.previousSolutionPositionResidualsResults = new Lazy<Dictionary<GPSTime, PositionDifference>>(() =>
            {
                var x = this.extendedGNSSKernelResult.Value.StaticAsKinematicPreviousSolutionStatistics.CalculatePositionResiduals();
                if (x == null) return null;
                return x.ToDictionary(k => k.Key, v => PositionDifference.FromDeltaENH(v.Value.Y, v.Value.X, v.Value.Z));
            });

            // Any null along the chain makes the whole expression null, which ?? turns into 0.
            this.FixedEpochs = (this.ParentGNSSKernelResult.StaticAsKinematic?.AmbiguityStatistic?.PercentageOfFixedAmbiguities * 100) ?? 0;
        }
    }
}
