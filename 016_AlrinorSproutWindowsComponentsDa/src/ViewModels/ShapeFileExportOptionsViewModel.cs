/*
 * Holds the shape file export settings a user edits: one dimension kind plus two groups of include
 * flags, one for lines and areas and one for points. On construction a background task restores
 * the last saved options and only then calls Refresh, so the properties keep their default values
 * until that task finishes. Each setter stores its value and raises a change notification only
 * when the value actually differs. CreateOptions copies the current values into a new
 * ShapeFileExportOptions, saves it under the same settings key that LoadOptions reads, and returns
 * it, so the next instance starts from the last exported choices.
 */
using System.Threading.Tasks;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// View model to manage editing the shape file export options.
    /// </summary>
    public sealed class ShapeFileExportOptionsViewModel : DataOptionViewModelBase
    {
        /// <summary>
        /// Backing field for DimensionKind; it starts at the enum's default value until LoadOptions
        /// assigns the saved or default-constructed option.
        /// </summary>
        private DimensionKind dimensionKind;
        private bool includeLinesAreas;
        private bool includePoints;
        /// <summary>
        /// Built once in LoadOptions from the loaded DimensionKind and a filter, so it stays null
        /// until the background load has run.
        /// </summary>
        private EnumViewModel dimensionKindViewModel;

        /// <summary>
        /// Flags for the lines and areas group, copied one to one into the options object by
        /// CreateOptions and restored by LoadOptions; they start false until the load completes.
        /// </summary>
        private bool includeLinesAreasCode;
        private bool includeLinesAreasCodeDescription;
        private bool includeLinesAreasCodeGroup;
        private bool includeLinesAreasCodeAttributes;
        private bool includeLinesAreasLength;
        private bool includeLinesAreasPointCount;
        private bool includeLinesAreasDateTime;

        /// <summary>
        /// Flags for the points group, handled like the lines and areas flags: each is restored in
        /// LoadOptions and copied into the options object in CreateOptions.
        /// </summary>
        private bool includePointsCode;
        private bool includePointsCodeDescription;
        private bool includePointsCodeGroup;
        private bool includePointsCodeInformation;
        private bool includePointsCodeAttributes;
        private bool includePointsAnnotations;
        private bool includePointsCoordinateQuality;
        private bool includePointsStandardDeviation;
        private bool includePointsDateTime;

        /// <summary>
        /// Initializes a new instance of the ShapeFileExportOptionsViewModel class.
        /// </summary>
        public ShapeFileExportOptionsViewModel()
        {
            // Loading runs on a thread-pool task, so the constructor returns at once and the
            // property setters inside LoadOptions raise their notifications from that task's
            // thread rather than the caller's. Code that reads the properties right after
            // construction may see defaults.
            Task.Factory.StartNew(() =>
            {
                this.LoadOptions();

                // Called only after every property has been assigned, so it runs against the fully
                // loaded state.
                this.Refresh();
            });
        }

        /// <summary>
        /// Gets or sets DimensionKind property.
        /// </summary>
        public DimensionKind DimensionKind
        {
            get
            {
                return this.dimensionKind;
            }

            set
            {
                // The equality guard skips the notification when the value is unchanged; for
                // example, loading a saved value that equals the current one raises nothing. All
                // setters in this class follow the same pattern.
                if (this.dimensionKind == value)
                {
                    return;
                }

                this.dimensionKind = value;
                // The lambda names the property whose change is announced; if the property is
                // renamed, the lambda follows the rename at compile time.
                this.NotifyOfPropertyChange(() => this.DimensionKind);
            }
        }

        /// <summary>
        /// Gets DimensionKindViewModel property.
        /// </summary>
        public EnumViewModel DimensionKindViewModel
        {
            get
            {
                return this.dimensionKindViewModel;
            }

            // The setter is private and raises no change notification, unlike the other
            // properties; its only assignment is in LoadOptions.
            private set
            {
                this.dimensionKindViewModel = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreas property.
        /// </summary>
        public bool IncludeLinesAreas
        {
            get
            {
                return this.includeLinesAreas;
            }

            set
            {
                // Same guard-then-notify pattern as DimensionKind: repeated assignments of an
                // equal value leave the field untouched and raise nothing.
                if (this.includeLinesAreas == value)
                {
                    return;
                }

                this.includeLinesAreas = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreas);
            }
        }

        /// <summary>
        /// Gets or sets IncludePoints property.
        /// </summary>
        public bool IncludePoints
        {
            get
            {
                return this.includePoints;
            }

            set
            {
                // The points group switch works like the lines and areas switch; its own value
                // does not alter the detail flags, which are stored and exported independently.
                if (this.includePoints == value)
                {
                    return;
                }

                this.includePoints = value;
                this.NotifyOfPropertyChange(() => this.IncludePoints);
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreasCode property.
        /// </summary>
        public bool IncludeLinesAreasCode
        {
            get
            {
                return this.includeLinesAreasCode;
            }

            set
            {
                // The detail flags of the lines and areas group are stored and exported as they
                // are, whatever the value of IncludeLinesAreas; nothing in this class links them.
                if (this.includeLinesAreasCode == value)
                {
                    return;
                }

                this.includeLinesAreasCode = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreasCode);
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreasCodeDescription property.
        /// </summary>
        public bool IncludeLinesAreasCodeDescription
        {
            get
            {
                return this.includeLinesAreasCodeDescription;
            }

            set
            {
                if (this.includeLinesAreasCodeDescription == value)
                {
                    return;
                }

                this.includeLinesAreasCodeDescription = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreasCodeDescription);
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreasCodeGroup property.
        /// </summary>
        public bool IncludeLinesAreasCodeGroup
        {
            get
            {
                return this.includeLinesAreasCodeGroup;
            }

            set
            {
                if (this.includeLinesAreasCodeGroup == value)
                {
                    return;
                }

                this.includeLinesAreasCodeGroup = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreasCodeGroup);
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreasCodeAttributes property.
        /// </summary>
        public bool IncludeLinesAreasCodeAttributes
        {
            get
            {
                return this.includeLinesAreasCodeAttributes;
            }

            set
            {
                if (this.includeLinesAreasCodeAttributes == value)
                {
                    return;
                }

                this.includeLinesAreasCodeAttributes = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreasCodeAttributes);
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreasLength property.
        /// </summary>
        public bool IncludeLinesAreasLength
        {
            get
            {
                return this.includeLinesAreasLength;
            }

            set
            {
                if (this.includeLinesAreasLength == value)
                {
                    return;
                }

                this.includeLinesAreasLength = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreasLength);
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreasPointCount property.
        /// </summary>
        public bool IncludeLinesAreasPointCount
        {
            get
            {
                return this.includeLinesAreasPointCount;
            }

            set
            {
                if (this.includeLinesAreasPointCount == value)
                {
                    return;
                }

                this.includeLinesAreasPointCount = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreasPointCount);
            }
        }

        /// <summary>
        /// Gets or sets IncludeLinesAreasDateTime property.
        /// </summary>
        public bool IncludeLinesAreasDateTime
        {
            get
            {
                return this.includeLinesAreasDateTime;
            }

            set
            {
                if (this.includeLinesAreasDateTime == value)
                {
                    return;
                }

                this.includeLinesAreasDateTime = value;
                this.NotifyOfPropertyChange(() => this.IncludeLinesAreasDateTime);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsCode property.
        /// </summary>
        public bool IncludePointsCode
        {
            get
            {
                return this.includePointsCode;
            }

            set
            {
                // The points detail flags are likewise independent of IncludePoints in this class,
                // both when loaded and when exported.
                if (this.includePointsCode == value)
                {
                    return;
                }

                this.includePointsCode = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsCode);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsCodeDescription property.
        /// </summary>
        public bool IncludePointsCodeDescription
        {
            get
            {
                return this.includePointsCodeDescription;
            }

            set
            {
                if (this.includePointsCodeDescription == value)
                {
                    return;
                }

                this.includePointsCodeDescription = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsCodeDescription);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsCodeGroup property.
        /// </summary>
        public bool IncludePointsCodeGroup
        {
            get
            {
                return this.includePointsCodeGroup;
            }

            set
            {
                if (this.includePointsCodeGroup == value)
                {
                    return;
                }

                this.includePointsCodeGroup = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsCodeGroup);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsCodeInformation property.
        /// </summary>
        public bool IncludePointsCodeInformation
        {
            get
            {
                return this.includePointsCodeInformation;
            }

            set
            {
                if (this.includePointsCodeInformation == value)
                {
                    return;
                }

                this.includePointsCodeInformation = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsCodeInformation);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsCodeAttributes property.
        /// </summary>
        public bool IncludePointsCodeAttributes
        {
            get
            {
                return this.includePointsCodeAttributes;
            }

            set
            {
                if (this.includePointsCodeAttributes == value)
                {
                    return;
                }

                this.includePointsCodeAttributes = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsCodeAttributes);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsAnnotations property.
        /// </summary>
        public bool IncludePointsAnnotations
        {
            get
            {
                return this.includePointsAnnotations;
            }

            set
            {
                if (this.includePointsAnnotations == value)
                {
                    return;
                }

                this.includePointsAnnotations = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsAnnotations);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsCoordinateQuality property.
        /// </summary>
        public bool IncludePointsCoordinateQuality
        {
            get
            {
                return this.includePointsCoordinateQuality;
            }

            set
            {
                if (this.includePointsCoordinateQuality == value)
                {
                    return;
                }

                this.includePointsCoordinateQuality = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsCoordinateQuality);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsStandardDeviation property.
        /// </summary>
        public bool IncludePointsStandardDeviation
        {
            get
            {
                return this.includePointsStandardDeviation;
            }

            set
            {
                if (this.includePointsStandardDeviation == value)
                {
                    return;
                }

                this.includePointsStandardDeviation = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsStandardDeviation);
            }
        }

        /// <summary>
        /// Gets or sets IncludePointsDateTime property.
        /// </summary>
        public bool IncludePointsDateTime
        {
            get
            {
                return this.includePointsDateTime;
            }

            set
            {
                if (this.includePointsDateTime == value)
                {
                    return;
                }

                this.includePointsDateTime = value;
                this.NotifyOfPropertyChange(() => this.IncludePointsDateTime);
            }
        }

        /// <inheritdoc />
        public override Alrinor.Sprout.Dom.Data.IDataOptions CreateOptions()
        {
            // Builds a fresh options object on every call, so later edits to this view model do
            // not alter an object already returned. Most values are read from the backing fields.
            // Three are read through their getters, which return those same fields, so the result
            // is identical.
            Alrinor.Sprout.Dom.Data.ShapeFileExportOptions options = new Alrinor.Sprout.Dom.Data.ShapeFileExportOptions()
            {
                DimensionKind = this.dimensionKind,
                IncludeLinesAreas = this.includeLinesAreas,
                IncludeLinesAreasCode = this.includeLinesAreasCode,
                IncludeLinesAreasCodeDescription = this.includeLinesAreasCodeDescription,
                IncludeLinesAreasCodeGroup = this.includeLinesAreasCodeGroup,
                IncludeLinesAreasCodeAttributes = this.includeLinesAreasCodeAttributes,
                IncludeLinesAreasLength = this.includeLinesAreasLength,
                IncludeLinesAreasPointCount = this.includeLinesAreasPointCount,
                IncludeLinesAreasDateTime = this.includeLinesAreasDateTime,
                IncludePoints = this.includePoints,
                IncludePointsCode = this.includePointsCode,
                IncludePointsCodeDescription = this.IncludePointsCodeDescription,
                IncludePointsCodeGroup = this.IncludePointsCodeGroup,
                IncludePointsCodeInformation = this.IncludePointsCodeInformation,
                IncludePointsCodeAttributes = this.includePointsCodeAttributes,
                IncludePointsAnnotations = this.includePointsAnnotations,
                IncludePointsCoordinateQuality = this.includePointsCoordinateQuality,
                IncludePointsStandardDeviation = this.includePointsStandardDeviation,
                IncludePointsDateTime = this.includePointsDateTime
            };

            // Saving happens on every call, before the object is returned, so the saved values
            // always match what the caller receives. The key must stay identical to the one used
            // in LoadOptions or the next load will not find these values.
            this.SaveSetting(options, "ShapeFileExportOptions");

            return options;
        }

        /// <summary>
        /// Filter handed to the EnumViewModel: it returns true only for OneAndAHalfD and ThreeD and
        /// false for any other member. The argument is unboxed directly, so a null argument throws
        /// a NullReferenceException and a boxed value of an unrelated type throws an
        /// InvalidCastException.
        /// </summary>
        private static bool FilterDimensionKind(object o)
        {
            var value = (DimensionKind)o;

            if (value == DimensionKind.OneAndAHalfD ||
                value == DimensionKind.ThreeD)
            {
                return true;
            }

            return false;
        }

        private void LoadOptions()
        {
            // When no settings are stored under the key, LoadSettings returns null and a
            // default-constructed options object is used instead, so every later line can read
            // options without a null check.
            Alrinor.Sprout.Dom.Data.ShapeFileExportOptions options = this.LoadSettings<Alrinor.Sprout.Dom.Data.ShapeFileExportOptions>("ShapeFileExportOptions") ?? new Alrinor.Sprout.Dom.Data.ShapeFileExportOptions();

            // DimensionKind is assigned before the EnumViewModel is created so that the enum view
            // model starts from the loaded value instead of the enum default.
            this.DimensionKind = options.DimensionKind;
            // The view model is given the enum type, the current value and the static filter; it
            // is created here rather than in the constructor because it needs the loaded
            // DimensionKind.
            this.DimensionKindViewModel = new EnumViewModel(typeof(DimensionKind), this.DimensionKind, ShapeFileExportOptionsViewModel.FilterDimensionKind);

            // Assigning through the public setters, not the fields, raises a change notification
            // for every flag whose loaded value differs from its current false default, so bound
            // views pick up the restored state.
            this.IncludeLinesAreas = options.IncludeLinesAreas;
            this.IncludeLinesAreasCode = options.IncludeLinesAreasCode;
            this.IncludeLinesAreasCodeDescription = options.IncludeLinesAreasCodeDescription;
            this.IncludeLinesAreasCodeGroup = options.IncludeLinesAreasCodeGroup;
            this.IncludeLinesAreasCodeAttributes = options.IncludeLinesAreasCodeAttributes;
            this.IncludeLinesAreasLength = options.IncludeLinesAreasLength;
            this.IncludeLinesAreasPointCount = options.IncludeLinesAreasPointCount;
            this.IncludeLinesAreasDateTime = options.IncludeLinesAreasDateTime;

            // The points group is restored in the same way, through setters that notify only when
            // a loaded value differs from the current one.
            this.IncludePoints = options.IncludePoints;
            this.IncludePointsCode = options.IncludePointsCode;
            this.IncludePointsCodeDescription = options.IncludePointsCodeDescription;
            this.IncludePointsCodeGroup = options.IncludePointsCodeGroup;
            this.IncludePointsCodeInformation = options.IncludePointsCodeInformation;
            this.IncludePointsCodeAttributes = options.IncludePointsCodeAttributes;
            this.IncludePointsAnnotations = options.IncludePointsAnnotations;
            this.IncludePointsCoordinateQuality = options.IncludePointsCoordinateQuality;
            this.IncludePointsStandardDeviation = options.IncludePointsStandardDeviation;
            // This is the last property assignment; after LoadOptions returns, the constructor's
            // task calls Refresh.
            this.IncludePointsDateTime = options.IncludePointsDateTime;
        }
    }
}
