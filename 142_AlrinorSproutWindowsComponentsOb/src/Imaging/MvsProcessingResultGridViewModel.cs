/*
 * Turns one MVS processing result into display-ready values for a grid row. The constructor and
 * the domain-object replacement hook both go through SetMvsProcessingResult, which calls Reset to
 * clear the cached values and then refills them from the new result. Plain values such as times
 * and host name are copied right away. Derived strings are wrapped in FastLazy, so translation and
 * image-group lookup run only when a property is first read. Missing data shows as a dash resource
 * string.
 */
using System;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    public sealed class MvsProcessingResultGridViewModel : DomainItemViewModel
    {
        #region Fields

        private DateTime created;
        
        /// <summary>
        /// Null after Reset until a result is set, so readers such as ImageGroup and the
        /// storedStatus lambda must check it for null first.
        /// </summary>
        private FastLazy<ExtendedMvsProcessingResult> extendedMvsProcessingResult;

        private FastLazy<string> imageGroupName;
        
        private bool hasItems;

        private string hostName;

        private TimeSpan jobDuration;

        private DateTime jobEndTime;
        private DateTime jobStarted;

        private FastLazy<string> orthophotoProcessingMode;

        private FastLazy<string> processingTask;

        private FastLazy<string> resolution;
        
        private FastLazy<string> sfmProcessingMode;
        
        /// <summary>
        /// Unlike the other lazy strings, Reset sets this to null rather than FastLazy.Dash, so the
        /// StoredStatus getter supplies the Not_Stored fallback.
        /// </summary>
        private FastLazy<string> storedStatus;

        private IMvsProcessingResult mvsProcessingResult;

        #endregion

        #region Constructors

        /// <summary>
        /// The base receives the result cast with "as", which gives null if it does not implement
        /// IDomainObject; the null check below runs only after the base constructor.
        /// </summary>
        public MvsProcessingResultGridViewModel(DomainItemViewModelContext context, IMvsProcessingResult mvsProcessingResult) : base(context, mvsProcessingResult as IDomainObject)
        {
            if (mvsProcessingResult == null)
            {
                throw new ArgumentNullException("mvsProcessingResult");
            }

            // The fields are filled before the notification call, so the rule check sees a fully
            // set up row.
            SetMvsProcessingResult(mvsProcessingResult);

            // Only the concrete MvsProcessingResult type gets the rule check and image-key update;
            // other IMvsProcessingResult implementations skip it.
            var processingResult = mvsProcessingResult as MvsProcessingResult;

            if (processingResult != null)
            {
                NotificationCenter.Instance.CheckRulesAndUpdateImageKey(context.DocumentContext, this, processingResult);
            }
        }

        #endregion
        
        #region Public Properties

        public DateTime Created
        {
            get { return created; }
            private set
            {
                created = value;
            }
        }

        public bool HasItems
        {
            get { return hasItems; }
            private set
            {
                hasItems = value;
            }
        }

        public string HostName
        {
            get { return hostName; }
            private set
            {
                hostName = value;
            }
        }

        public IImageGroup ImageGroup
        {
            get
            {
                var extendedMvsProcessingResult = this.extendedMvsProcessingResult;
                // Reading Value builds the extended result on first access, using the perspective
                // current at that moment.
                var value = extendedMvsProcessingResult != null ? extendedMvsProcessingResult.Value : null;

                return value != null ? value.ImageGroup : null;
            }
        }

        public string ImageGroupName
        {
            get
            {
                var value = imageGroupName;

                // Two fallbacks apply: the lazy itself may be null, or it may yield null; either
                // way the dash is shown.
                return (value != null ? value.Value : null) ?? Resources.Grid_Dash;
            }
        }

        public TimeSpan JobDuration
        {
            get { return jobDuration; }
            private set
            {
                jobDuration = value;
            }
        }

        public DateTime JobEndTime
        {
            get { return jobEndTime; }
            private set
            {
                jobEndTime = value;
            }
        }

        public DateTime JobStarted
        {
            get { return jobStarted; }
            private set
            {
                jobStarted = value;
            }
        }

        public IMvsProcessingResult MvsProcessingResult
        {
            get { return mvsProcessingResult; }
            private set
            {
                mvsProcessingResult = value;
            }
        }

        public string OrthophotoProcessingMode
        {
            // There is no null check here because Reset assigns FastLazy.Dash, and the constructor
            // always runs Reset, so this field is never null.
            get { return orthophotoProcessingMode.Value; }
        }

        public string ProcessingTask
        {
            get { return processingTask.Value; }
        }

        public string Resolution
        {
            get { return resolution.Value; }
        }
        
        public string SfmProcessingMode
        {
            get { return sfmProcessingMode.Value; }
        }

        public string StoredStatus
        {
            get
            {
                var value = storedStatus;

                return (value != null ? value.Value : null) ?? Resources.Not_Stored;
            }
        }

        #endregion

        #region Methods
        
        public void UpdateMvsProcessingResult(MvsProcessingResult modifiedMvsProcessingResult)
        {
            // The representation is computed from the modified object and passed with it to the
            // base replacement; the OnReplaceDomainObject override below is where this row's
            // fields are rebuilt.
            ReplaceDomainObject(modifiedMvsProcessingResult, modifiedMvsProcessingResult.Representation());
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The base runs first, then the fields are reloaded. The cast throws if the new object
            // is not an IMvsProcessingResult, while null passes through and leaves the reset
            // placeholders.
            base.OnReplaceDomainObject(oldObject, newObject);

            SetMvsProcessingResult((IMvsProcessingResult)newObject);
        }

        /// <summary>
        /// Clearing everything first keeps values from a previous result from surviving a
        /// replacement. MinValue marks times and durations that are not set.
        /// </summary>
        private void Reset()
        {
            Name = string.Empty;
            extendedMvsProcessingResult = null;
            Created = DateTime.MinValue;
            HostName = string.Empty;
            imageGroupName = FastLazy.Dash;
            JobDuration = TimeSpan.MinValue;
            JobEndTime = DateTime.MinValue;
            JobStarted = DateTime.MinValue;
            orthophotoProcessingMode = FastLazy.Dash;
            processingTask = FastLazy.Dash;
            resolution = FastLazy.Dash;
            sfmProcessingMode = FastLazy.Dash;
            storedStatus = null;
        }

        private void SetMvsProcessingResult(IMvsProcessingResult newMvsProcessingResult)
        {
            Reset();

            MvsProcessingResult = newMvsProcessingResult;

            // With a null result, the row keeps the Reset placeholders and HasItems is left
            // unchanged.
            if (MvsProcessingResult == null)
            {
                return;
            }

            // An unnamed result is labelled by its creation time formatted with the default
            // formatter.
            Name = string.IsNullOrEmpty(MvsProcessingResult.Name) ? DateTimeFormatter.Default.ToString(MvsProcessingResult.Created) : MvsProcessingResult.Name;

            Created = MvsProcessingResult.Created;

            HostName = MvsProcessingResult.HostName;

            JobStarted = MvsProcessingResult.JobStarted;

            JobDuration = MvsProcessingResult.JobDuration;

            // The end time is derived rather than read, e.g. start 10:00 plus duration 01:30 gives
            // 11:30.
            JobEndTime = JobStarted + JobDuration;

            // The lambdas read the MvsProcessingResult property when they are evaluated, not when
            // they are assigned; each replacement creates fresh lazies anyway.
            extendedMvsProcessingResult = new FastLazy<ExtendedMvsProcessingResult>(() => new ExtendedMvsProcessingResult(MvsProcessingResult, Context.DocumentContext.Perspective));

            imageGroupName = new FastLazy<string>(() =>
            {
                var imageGroup = ImageGroup;

                if (imageGroup == null)
                {
                    return Resources.Grid_Dash;
                }

                // The label comes from the image group's metadata representation for the
                // document's perspective; a missing representation or label falls back to the
                // dash.
                var representation = ((IMetadataProvider)imageGroup).Representation(Context.DocumentContext.Perspective);

                return representation != null && representation.Label != null ? representation.Label : Resources.Grid_Dash;
            });
            processingTask = new FastLazy<string>(() => MvsProcessingResult == null || MvsProcessingResult.Statistics == null ? Resources.Grid_Dash : EnumTranslationProvider.GetFlagsTranslation(MvsProcessingResult.Statistics.AggregatedProcessingTasks));
            sfmProcessingMode = new FastLazy<string>(() =>
            {
                if (MvsProcessingResult == null || MvsProcessingResult.Parameter == null)
                {
                    return Resources.Grid_Dash;
                }

                // Missing statistics do not hide the mode. When statistics exist but neither the
                // SfM nor the DensePointCloud flag is set (e.g. only CreateOrthophoto), the AND
                // gives 0 and a dash is shown.
                if (MvsProcessingResult.Statistics != null && (MvsProcessingResult.Statistics.AggregatedProcessingTasks & (MvsProcessingTask.SfM | MvsProcessingTask.DensePointCloud)) == 0)
                {
                    return Resources.Grid_Dash;
                }

                var processingMode = MvsProcessingResult.Parameter.SfmProcessingMode;

                // The enum's default value is displayed as Basic.
                if (processingMode == default(ProcessingMode))
                {
                    processingMode = ProcessingMode.Basic;
                }

                return EnumTranslationProvider.GetTranslation(processingMode);
            });
            orthophotoProcessingMode = new FastLazy<string>(() =>
            {
                if (MvsProcessingResult == null || MvsProcessingResult.Parameter == null)
                {
                    return Resources.Grid_Dash;
                }

                // Same rule as the SfM mode, but gated on the CreateOrthophoto flag alone.
                if (MvsProcessingResult.Statistics != null && (MvsProcessingResult.Statistics.AggregatedProcessingTasks & MvsProcessingTask.CreateOrthophoto) == 0)
                {
                    return Resources.Grid_Dash;
                }

                var processingMode = MvsProcessingResult.Parameter.OrthophotoProcessingMode;

                if (processingMode == default(ProcessingMode))
                {
                    processingMode = ProcessingMode.Basic;
                }

                return EnumTranslationProvider.GetTranslation(processingMode);
            });
            resolution = new FastLazy<string>(() => MvsProcessingResult == null || MvsProcessingResult.Parameter == null ? Resources.Grid_Dash : EnumTranslationProvider.GetTranslation(MvsProcessingResult.Parameter.Resolution));
            // Evaluating this forces creation of the extended result so that IsStored can be read.
            storedStatus = new FastLazy<string>(() => extendedMvsProcessingResult != null && extendedMvsProcessingResult.Value != null && extendedMvsProcessingResult.Value.IsStored ? Resources.Stored : Resources.Not_Stored);

            // True only for a completed job with statistics in which at least one of the SfM or
            // DensePointCloud flags is set. For example, a completed job whose tasks are SfM and
            // CreateOrthophoto gives a nonzero masked value, so HasItems is true.
            HasItems = MvsProcessingResult.State == JobResultState.Completed && MvsProcessingResult.Statistics != null && (MvsProcessingResult.Statistics.AggregatedProcessingTasks & (MvsProcessingTask.SfM | MvsProcessingTask.DensePointCloud)) > 0;
        }
        #endregion
    }
}
