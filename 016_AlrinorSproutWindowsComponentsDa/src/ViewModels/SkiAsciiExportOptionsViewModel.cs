/*
 * Holds the settings for a Ski ASCII export as bindable properties, keeps dependent settings
 * consistent when one of them changes, and turns them into an options object on request. The file
 * kind, geodetic datum, coordinate system, sort kind and WGS84 display kind setters write related
 * backing fields directly. They then raise change notifications by name, so bound views re-read
 * both the dependent values and the derived Is...Enabled flags. The coordinate system choice list
 * is rebuilt after each datum or file kind change, with a filter that offers Geographic only under
 * a Global datum. The point role categories are a checked list kept in step with one All/None/Some
 * selection: setting the selection rewrites the checks, and the category handlers recompute the
 * selection from the checks. CreateOptions copies the fields and the checked categories into a
 * SkiAsciiExportOptions, saves it under SettingsKey and returns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using WGS84PositionDisplayKind = Alrinor.Sprout.Dom.Windows.CoordinateDisplayManager.WGS84PositionDisplayKind;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Ski ASCII options view-model.
    /// </summary>
    public sealed partial class SkiAsciiExportOptionsViewModel : DataOptionViewModelBase
    {
        /// <summary>
        /// Written directly, bypassing its setter, by the GeodeticDatum and Kind setters. Both move
        /// Geographic to Projected whenever the datum ends up Local.
        /// </summary>
        private CoordinateSystemKind coordinateSystem;

        /// <summary>
        /// Only PointId and DateTime pass FilterDataSortKind. The free code option is enabled only
        /// for DateTime and is cleared when PointId is chosen.
        /// </summary>
        private DataSortKind dataSortKind;

        /// <summary>
        /// Forced to Local when Kind becomes Baselines. The coordinate system filter closure reads
        /// this field each time it is evaluated, not once when the closure is built.
        /// </summary>
        private GeodeticDatumKind geodeticDatum;

        /// <summary>
        /// Reset to Undefined when the datum becomes Local, when Kind becomes Baselines, or when
        /// Engineering is chosen while this is Ellipsoidal.
        /// </summary>
        private HeightKind heightKind;

        private bool includeAntennaHeightAndOffset;

        private bool includeBaselineCovariance;

        private bool includeCode;

        private bool includeCodeAttributes;

        private bool includeCoordinateClass;

        private bool includeCoordinateQuality;

        private bool includeCovariance;

        private bool includeEpochInfo;

        private bool includeErrorEllipses;

        /// <summary>
        /// Cleared by the DataSortKind setter whenever PointId is chosen.
        /// </summary>
        private bool includeFreeCode;

        private bool includeHeader;

        private bool includeKeywords;

        private bool includeMovingEpochs;

        private bool includePointAnnotations;

        private bool includeRelativeErrorEllipses;

        private bool includeReliability;

        private bool includeScaleFactorsAndConvergenceAngle;

        /// <summary>
        /// Summary of the category checks. The category handlers write this field directly, so
        /// recomputing it does not run OnPointRoleSelectionChanged and rewrite the checks it was
        /// derived from.
        /// </summary>
        private PointRoleSelectionKind pointRoleSelection;

        private bool ski2Compatible;

        /// <summary>
        /// Baselines here forces the datum to Local, the height kind to Undefined and Geographic to
        /// Projected, and it disables the datum and height choices.
        /// </summary>
        private SkiAsciiFileKind skiAsciiFileKind;

        private WGS84PositionDisplayKind wgs84PositionDisplayKind;

        /// <summary>
        /// Replaced with a new instance on every datum or file kind change, rather than re-filtered
        /// in place. The CoordinateSystemViewModel notification then makes the view pick up the new
        /// list.
        /// </summary>
        private EnumViewModel coordinateSystemViewModel;

        private EnumViewModel dataSortKindViewModel;

        private EnumViewModel geodeticDatumViewModel;

        private EnumViewModel heightKindViewModel;

        /// <summary>
        /// Readonly, so the property always returns this one instance; only its contents and the
        /// items' check states change.
        /// </summary>
        private readonly BindableCollection<CheckStateItem<PointRoleCategory>> pointRoleCategories;

        private EnumViewModel pointRoleSelectionViewModel;

        private EnumViewModel skiAsciiFileKindViewModel;

        private EnumViewModel wgs84PositionDisplayKindViewModel;

        public SkiAsciiExportOptionsViewModel()
        {
            // Created before LoadOptions runs, so PointRolesCategories is never null during
            // loading or afterwards.
            this.pointRoleCategories = new BindableCollection<CheckStateItem<PointRoleCategory>>();
            // Options are loaded before the view model is handed out, so no user choice is
            // overwritten by them and CreateOptions never saves the defaults over them; Refresh
            // afterwards tells bindings to re-read everything.
            this.LoadOptions();
            this.Refresh();
        }

        /// <summary>
        /// Gets / sets the coordinate system.
        /// </summary>
        public CoordinateSystemKind CoordinateSystem
        {
            get
            {
                return this.coordinateSystem;
            }

            set
            {
                // Equals on the boxed enum values compares values, so re-selecting the current
                // system returns here with no notification and no height reset.
                if (Equals(this.coordinateSystem, value))
                {
                    return;
                }

                this.coordinateSystem = value;
                this.NotifyOfPropertyChange(() => this.CoordinateSystem);

                // Ellipsoidal height is not kept under an Engineering system. For example,
                // Projected with Ellipsoidal switched to Engineering gives Engineering with
                // Undefined, and HeightKind is announced.
                if (this.coordinateSystem == CoordinateSystemKind.Engineering && this.heightKind == HeightKind.Ellipsoidal)
                {
                    this.heightKind = HeightKind.Undefined;
                    this.NotifyOfPropertyChange(() => this.HeightKind);
                }

                // Raised on every real change, because IsHeightKindEnabled is false for
                // Engineering and true again for the other systems when the datum is Global.
                this.NotifyOfPropertyChange("IsHeightKindEnabled");
            }
        }

        /// <summary>
        /// Gets the coordinate system view-model.
        /// </summary>
        public EnumViewModel CoordinateSystemViewModel
        {
            get
            {
                return this.coordinateSystemViewModel;
            }

            // Assigned without a notification. The GeodeticDatum and Kind setters raise
            // "CoordinateSystemViewModel" themselves after replacing it.
            private set
            {
                this.coordinateSystemViewModel = value;
            }
        }

        /// <summary>
        /// Gets / sets the data sort kind.
        /// </summary>
        public DataSortKind DataSortKind
        {
            get
            {
                return this.dataSortKind;
            }

            set
            {
                if (Equals(this.dataSortKind, value))
                {
                    return;
                }

                this.dataSortKind = value;
                // PointId does not allow free code, so the flag is cleared and announced here. The
                // notification follows the field write so bindings see the cleared value.
                if (this.dataSortKind == DataSortKind.PointId)
                {
                    this.includeFreeCode = false;
                    this.NotifyOfPropertyChange(() => this.IncludeFreeCode);
                }

                this.NotifyOfPropertyChange(() => this.DataSortKind);
                // IsIncludeFreeEnabled is derived from DataSortKind and has no setter of its own,
                // so it must be announced whenever the sort kind changes.
                this.NotifyOfPropertyChange("IsIncludeFreeEnabled");
            }
        }

        /// <summary>
        /// Gets the data sort kind view-model.
        /// </summary>
        public EnumViewModel DataSortKindViewModel
        {
            get
            {
                return this.dataSortKindViewModel;
            }

            private set
            {
                this.dataSortKindViewModel = value;
            }
        }

        /// <summary>
        /// Gets / sets the geodetic datum.
        /// </summary>
        public GeodeticDatumKind GeodeticDatum
        {
            get
            {
                return this.geodeticDatum;
            }

            set
            {
                if (Equals(this.geodeticDatum, value))
                {
                    return;
                }

                this.geodeticDatum = value;
                this.NotifyOfPropertyChange(() => this.GeodeticDatum);

                // A Local datum drops the height kind to Undefined and moves a Geographic system
                // to Projected, because the filter offers Geographic only with Global. The fields
                // are written directly, so no nested setter logic runs; the name-based
                // notifications below cover them.
                if (this.geodeticDatum == GeodeticDatumKind.Local)
                {
                    this.heightKind = HeightKind.Undefined;
                    if (this.coordinateSystem == CoordinateSystemKind.Geographic)
                    {
                        this.coordinateSystem = CoordinateSystemKind.Projected;
                    }
                }

                // Rebuilt with the current CoordinateSystem as its value. The lambda reads
                // this.geodeticDatum when evaluated, so after a switch to Local the list holds
                // Engineering and Projected, and after a switch to Global it also holds
                // Geographic.
                this.CoordinateSystemViewModel = new EnumViewModel(typeof(CoordinateSystemKind), this.CoordinateSystem, o => FilterCoordinateSystemKind(o, this.geodeticDatum));

                // Raised whether or not the height kind or coordinate system actually changed.
                // Their fields may have been rewritten above without going through their setters.
                this.NotifyOfPropertyChange("HeightKind");
                this.NotifyOfPropertyChange("IsHeightKindEnabled");
                this.NotifyOfPropertyChange("CoordinateSystem");
                this.NotifyOfPropertyChange("CoordinateSystemViewModel");
            }
        }

        /// <summary>
        /// Gets the geodetic datum kind view-model.
        /// </summary>
        public EnumViewModel GeodeticDatumViewModel
        {
            get
            {
                return this.geodeticDatumViewModel;
            }

            private set
            {
                this.geodeticDatumViewModel = value;
            }
        }

        /// <summary>
        /// Gets / sets the height kind.
        /// </summary>
        public HeightKind HeightKind
        {
            get
            {
                return this.heightKind;
            }

            set
            {
                if (Equals(this.heightKind, value))
                {
                    return;
                }

                // No cross-check against the coordinate system or datum is made here. The view
                // disables this choice through IsHeightKindEnabled, and the CoordinateSystem,
                // GeodeticDatum and Kind setters reset the value where a combination is not kept.
                this.heightKind = value;
                this.NotifyOfPropertyChange(() => this.HeightKind);
            }
        }

        /// <summary>
        /// Gets the height kind view-model.
        /// </summary>
        public EnumViewModel HeightKindViewModel
        {
            get
            {
                return this.heightKindViewModel;
            }

            private set
            {
                this.heightKindViewModel = value;
            }
        }

        /// <summary>
        /// Gets / sets the IncludeAntennaHeightAndOffset property.
        /// </summary>
        public bool IncludeAntennaHeightAndOffset
        {
            get
            {
                return this.includeAntennaHeightAndOffset;
            }

            set
            {
                // All the include-flag setters share this guard: writing the current value raises
                // no notification. A real change raises one for that property only, because no
                // other property depends on these flags.
                if (this.includeAntennaHeightAndOffset == value)
                {
                    return;
                }

                this.includeAntennaHeightAndOffset = value;
                this.NotifyOfPropertyChange(() => this.IncludeAntennaHeightAndOffset);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeBaselineCovariance property.
        /// </summary>
        public bool IncludeBaselineCovariance
        {
            get
            {
                return this.includeBaselineCovariance;
            }

            set
            {
                if (this.includeBaselineCovariance == value)
                {
                    return;
                }

                this.includeBaselineCovariance = value;
                this.NotifyOfPropertyChange(() => this.IncludeBaselineCovariance);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeCode property.
        /// </summary>
        public bool IncludeCode
        {
            get
            {
                return this.includeCode;
            }

            set
            {
                if (this.includeCode == value)
                {
                    return;
                }

                this.includeCode = value;
                this.NotifyOfPropertyChange(() => this.IncludeCode);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeCodeAttributes property.      
        /// </summary>     
        public bool IncludeCodeAttributes
        {
            get
            {
                return this.includeCodeAttributes;
            }

            set
            {
                if (this.includeCodeAttributes == value)
                {
                    return;
                }

                this.includeCodeAttributes = value;
                this.NotifyOfPropertyChange(() => this.IncludeCodeAttributes);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeCoordinateClass property.
        /// </summary>
        public bool IncludeCoordinateClass
        {
            get
            {
                return this.includeCoordinateClass;
            }

            set
            {
                if (this.includeCoordinateClass == value)
                {
                    return;
                }

                this.includeCoordinateClass = value;
                this.NotifyOfPropertyChange(() => this.IncludeCoordinateClass);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeCoordinateQuality property.
        /// </summary>
        public bool IncludeCoordinateQuality
        {
            get
            {
                return this.includeCoordinateQuality;
            }

            set
            {
                if (this.includeCoordinateQuality == value)
                {
                    return;
                }

                this.includeCoordinateQuality = value;
                this.NotifyOfPropertyChange(() => this.IncludeCoordinateQuality);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeCovariance property.
        /// </summary>
        public bool IncludeCovariance
        {
            get
            {
                return this.includeCovariance;
            }

            set
            {
                if (this.includeCovariance == value)
                {
                    return;
                }

                this.includeCovariance = value;
                this.NotifyOfPropertyChange(() => this.IncludeCovariance);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeEpochInfo property.
        /// </summary>
        public bool IncludeEpochInfo
        {
            get
            {
                return this.includeEpochInfo;
            }

            set
            {
                if (this.includeEpochInfo == value)
                {
                    return;
                }

                this.includeEpochInfo = value;
                this.NotifyOfPropertyChange(() => this.IncludeEpochInfo);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeErrorEllipses property.
        /// </summary>
        public bool IncludeErrorEllipses
        {
            get
            {
                return this.includeErrorEllipses;
            }

            set
            {
                if (this.includeErrorEllipses == value)
                {
                    return;
                }

                this.includeErrorEllipses = value;
                this.NotifyOfPropertyChange(() => this.IncludeErrorEllipses);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeFreeCode property.
        /// </summary>
        public bool IncludeFreeCode
        {
            get
            {
                return this.includeFreeCode;
            }

            set
            {
                if (this.includeFreeCode == value)
                {
                    return;
                }

                this.includeFreeCode = value;
                this.NotifyOfPropertyChange(() => this.IncludeFreeCode);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeHeader property.
        /// </summary>
        public bool IncludeHeader
        {
            get
            {
                return this.includeHeader;
            }

            set
            {
                if (this.includeHeader == value)
                {
                    return;
                }

                this.includeHeader = value;
                this.NotifyOfPropertyChange(() => this.IncludeHeader);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeKeywords property.
        /// </summary>
        public bool IncludeKeywords
        {
            get
            {
                return this.includeKeywords;
            }

            set
            {
                if (this.includeKeywords == value)
                {
                    return;
                }

                this.includeKeywords = value;
                this.NotifyOfPropertyChange(() => this.IncludeKeywords);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeMovingEpochs property.
        /// </summary>
        public bool IncludeMovingEpochs
        {
            get
            {
                return this.includeMovingEpochs;
            }

            set
            {
                if (this.includeMovingEpochs == value)
                {
                    return;
                }

                this.includeMovingEpochs = value;
                this.NotifyOfPropertyChange(() => this.IncludeMovingEpochs);
            }
        }

        /// <summary>
        /// Gets / sets the IncludePointAnnotations property.
        /// </summary>
        public bool IncludePointAnnotations
        {
            get
            {
                return this.includePointAnnotations;
            }

            set
            {
                if (this.includePointAnnotations == value)
                {
                    return;
                }

                this.includePointAnnotations = value;
                this.NotifyOfPropertyChange(() => this.IncludePointAnnotations);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeRelativeErrorEllipses property.
        /// </summary>
        public bool IncludeRelativeErrorEllipses
        {
            get
            {
                return this.includeRelativeErrorEllipses;
            }

            set
            {
                if (this.includeRelativeErrorEllipses == value)
                {
                    return;
                }

                this.includeRelativeErrorEllipses = value;
                this.NotifyOfPropertyChange(() => this.IncludeRelativeErrorEllipses);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeReliability property.
        /// </summary>
        public bool IncludeReliability
        {
            get
            {
                return this.includeReliability;
            }

            set
            {
                if (this.includeReliability == value)
                {
                    return;
                }

                this.includeReliability = value;
                this.NotifyOfPropertyChange(() => this.IncludeReliability);
            }
        }

        /// <summary>
        /// Gets / sets the IncludeScaleFactorsAndConvergenceAngle property.
        /// </summary>
        public bool IncludeScaleFactorsAndConvergenceAngle
        {
            get
            {
                return this.includeScaleFactorsAndConvergenceAngle;
            }

            set
            {
                if (this.includeScaleFactorsAndConvergenceAngle == value)
                {
                    return;
                }

                this.includeScaleFactorsAndConvergenceAngle = value;
                this.NotifyOfPropertyChange(() => this.IncludeScaleFactorsAndConvergenceAngle);
            }
        }

        /// <summary>
        /// Gets whether it is baseline file.
        /// </summary>
        /// <remarks>Required for the correct enable / disable of geodetic datum.</remarks>
        public bool IsBaselineFileKind
        {
            get
            {
                // Derived from Kind; the Kind setter raises its name by hand, since no field of
                // its own changes.
                return this.Kind == SkiAsciiFileKind.Baselines;
            }
        }

        /// <summary>
        /// Gets whether the geodetic datum option is enabled.
        /// </summary>
        public bool IsGeodeticDatumEnabled
        {
            get
            {
                // Baseline files always use a Local datum, set by the Kind setter, so the datum
                // choice is turned off for them.
                return !this.IsBaselineFileKind;
            }
        }

        /// <summary>
        /// Gets whether the height kind is enabled.
        /// </summary>
        public bool IsHeightKindEnabled
        {
            get
            {
                // The conditional has the lowest precedence, so this reads as (not baseline and
                // Global) ? (system is not Engineering) : false. For example, a points file with
                // Global and Projected gives true; Global with Engineering gives false; any Local
                // datum gives false.
                return !this.IsBaselineFileKind && this.GeodeticDatum == GeodeticDatumKind.Global ? this.CoordinateSystem != CoordinateSystemKind.Engineering : false;
            }
        }

        /// <summary>
        /// Gets whether is the IncludeFree option is enabled.
        /// </summary>
        public bool IsIncludeFreeEnabled
        {
            get
            {
                // Only DateTime sorting enables free code, so PointId and every other sort kind
                // disable it.
                return this.DataSortKind == DataSortKind.DateTime;
            }
        }

        /// <summary>
        /// Gets / sets the Ski ASCII file kind.
        /// </summary>
        public SkiAsciiFileKind Kind
        {
            get
            {
                return this.skiAsciiFileKind;
            }

            set
            {
                if (Equals(this.skiAsciiFileKind, value))
                {
                    return;
                }

                this.skiAsciiFileKind = value;
                this.NotifyOfPropertyChange(() => this.Kind);

                // A baseline file forces a Local datum and Undefined height, and Geographic
                // becomes Projected because Geographic is not offered under Local. The fields are
                // set directly, so the GeodeticDatum setter's own logic does not run here.
                if (this.skiAsciiFileKind == SkiAsciiFileKind.Baselines)
                {
                    this.geodeticDatum = GeodeticDatumKind.Local;
                    this.heightKind = HeightKind.Undefined;

                    if (this.coordinateSystem == CoordinateSystemKind.Geographic)
                    {
                        this.coordinateSystem = CoordinateSystemKind.Projected;
                    }
                }

                // Rebuilt for every kind change, because leaving Baselines keeps the Local datum
                // and so the same filter result. Switching to Baselines from Global with
                // Geographic leaves a list of Engineering and Projected with Projected selected.
                this.CoordinateSystemViewModel = new EnumViewModel(typeof(CoordinateSystemKind), this.CoordinateSystem, o => FilterCoordinateSystemKind(o, this.geodeticDatum));

                // Every property that may have been rewritten directly, or that derives from Kind,
                // is announced by name. Skipping one would leave its bound control showing a stale
                // value or enabled state.
                this.NotifyOfPropertyChange("IsBaselineFileKind");
                this.NotifyOfPropertyChange("GeodeticDatum");
                this.NotifyOfPropertyChange("HeightKind");
                this.NotifyOfPropertyChange("CoordinateSystem");
                this.NotifyOfPropertyChange("CoordinateSystemViewModel");
                this.NotifyOfPropertyChange("IsGeodeticDatumEnabled");
                this.NotifyOfPropertyChange("IsHeightKindEnabled");
            }
        }

        /// <summary>
        /// Gets the catergoies.
        /// </summary>
        public BindableCollection<CheckStateItem<PointRoleCategory>> PointRolesCategories
        {
            get
            {
                return this.pointRoleCategories;
            }
        }

        /// <summary>
        /// Gets / sets the export items.
        /// </summary>
        public PointRoleSelectionKind PointRoleSelection
        {
            get
            {
                return this.pointRoleSelection;
            }

            set
            {
                // No equality guard. Setting the same selection again still runs
                // OnPointRoleSelectionChanged; for example, setting None twice unchecks every
                // category both times.
                this.pointRoleSelection = value;

                // The checks are rewritten before the selection is announced, so listeners
                // reacting to PointRoleSelection already see matching check states.
                this.OnPointRoleSelectionChanged();

                this.NotifyOfPropertyChange(() => this.PointRoleSelection);
            }
        }

        /// <summary>
        /// Gets the export selection variant view-model.
        /// </summary>
        public EnumViewModel PointRoleSelectionViewModel
        {
            get
            {
                return this.pointRoleSelectionViewModel;
            }

            private set
            {
                this.pointRoleSelectionViewModel = value;
            }
        }

        /// <summary>
        /// Gets / sets the Ski2Compatible property.
        /// </summary>
        public bool Ski2Compatible
        {
            get
            {
                return this.ski2Compatible;
            }

            set
            {
                if (this.ski2Compatible == value)
                {
                    return;
                }

                this.ski2Compatible = value;
                this.NotifyOfPropertyChange(() => this.Ski2Compatible);
            }
        }

        /// <summary>
        /// Gets the Ski ASCII type view-model.
        /// </summary>
        public EnumViewModel SkiAsciiFileKindViewModel
        {
            get
            {
                return this.skiAsciiFileKindViewModel;
            }

            private set
            {
                this.skiAsciiFileKindViewModel = value;
            }
        }

        /// <summary>
        /// Gets / sets the WGS84 position display kind.
        /// </summary>
        public WGS84PositionDisplayKind WGS84PositionDisplayKind
        {
            get
            {
                return this.wgs84PositionDisplayKind;
            }

            set
            {
                if (Equals(this.wgs84PositionDisplayKind, value))
                {
                    return;
                }

                // The field takes the new value before the local below is read, so that local
                // holds the new value, not the previous one.
                this.wgs84PositionDisplayKind = value;

                var oldWgs84PositionDisplayKind = this.wgs84PositionDisplayKind;

                // Goes through the property setters so their cascades run: GeodeticDatum becomes
                // Local first, which resets the height and moves Geographic to Projected, and then
                // CoordinateSystem becomes Projected. If the datum is already Local, its setter
                // returns early and nothing of its cascade runs.
                if (oldWgs84PositionDisplayKind == WGS84PositionDisplayKind.None)
                {
                    this.GeodeticDatum = GeodeticDatumKind.Local;
                    this.CoordinateSystem = CoordinateSystemKind.Projected;
                }
                else if (oldWgs84PositionDisplayKind == WGS84PositionDisplayKind.DoNotExport)
                {
                    // DoNotExport selects Local with Engineering. If the height was still
                    // Ellipsoidal at this point, the CoordinateSystem setter drops it to
                    // Undefined.
                    this.GeodeticDatum = GeodeticDatumKind.Local;
                    this.CoordinateSystem = CoordinateSystemKind.Engineering;
                }

                // Display kinds other than None and DoNotExport leave the datum and coordinate
                // system as they are; only this property is announced.
                this.NotifyOfPropertyChange("WGS84PositionDisplayKind");
            }
        }

        /// <summary>
        /// Gets the WGS84 position display kind view-model.
        /// </summary>
        public EnumViewModel WGS84PositionDisplayKindViewModel
        {
            get
            {
                return this.wgs84PositionDisplayKindViewModel;
            }

            private set
            {
                this.wgs84PositionDisplayKindViewModel = value;
            }
        }

        /// <summary>
        /// Creates the export options.
        /// </summary>
        /// <returns>Export options.</returns>
        public override IDataOptions CreateOptions()
        {
            // Copies the backing fields as they stand, so every value is taken without
            // re-checking: for example IncludeFreeCode is copied even when the sort kind disables
            // its control.
            var options = new SkiAsciiExportOptions()
            {
              Kind = this.skiAsciiFileKind,
              GeodeticDatum = this.geodeticDatum,
              CoordinateSystem = this.coordinateSystem,  
              HeightKind = heightKind,
              IncludeKeywords = this.includeKeywords,
              IncludeHeader = this.includeHeader, 
              IncludeCoordinateClass = this.includeCoordinateClass,
              IncludeCoordinateQuality = this.includeCoordinateQuality,
              IncludeCovariance = this.includeCovariance,             
              IncludeErrorEllipses = this.includeErrorEllipses,
              IncludeReliability = this.includeReliability,
              IncludeScaleFactorsAndConvergenceAngle = this.includeScaleFactorsAndConvergenceAngle,
              IncludeCode = this.includeCode,
              IncludeCodeAttributes = this.includeCodeAttributes,
              IncludePointAnnotations = this.includePointAnnotations,
              IncludeFreeCode = this.includeFreeCode,
              IncludeMovingEpochs = this.includeMovingEpochs,
              IncludeBaselineCovariance = this.includeBaselineCovariance,
              IncludeAntennaHeightAndOffset = this.includeAntennaHeightAndOffset,
              IncludeEpochInfo = this.includeEpochInfo,     
              IncludeRelativeErrorEllipses = this.includeRelativeErrorEllipses,
              Ski2Compatible = this.ski2Compatible,
              SortKind = this.dataSortKind
            };

            // Adds the values of the checked categories in collection order. For example, three
            // categories with the first and third checked add those two values, and an
            // all-unchecked list adds none.
            options.PointRoleCategories.AddRange(this.PointRolesCategories.Where(c => c.IsChecked).Select(c => c.Value));

            // Each call persists the options it returns under SettingsKey, so the last exported
            // choices are what is stored.
            SaveSetting(options, SettingsKey);

            return options;
        }

        /// <summary>
        /// Display-name selector for the sort kinds: PointId and DateTime get the sort-by resource
        /// strings, and any other value falls back to the generic enum translation. The cast
        /// expects a boxed DataSortKind.
        /// </summary>
        private static string DataSortKindNameSelector(object o)
        {
            var cap = (DataSortKind)o;

            if (cap == DataSortKind.PointId)
            {
                return Resources.SkiAsciiExportOptions_SortBy_PointId;
            }

            if (cap == DataSortKind.DateTime)
            {
                return Resources.SkiAsciiExportOptions_SortBy_Time;
            }

            return EnumTranslationProvider.GetTranslation(cap);
        }

        /// <summary>
        /// Coordinate system list filter: Engineering and Projected are always shown, Geographic
        /// only when the given datum is Global, and any other value never. For example, a Local
        /// datum yields Engineering and Projected.
        /// </summary>
        private static bool FilterCoordinateSystemKind(object o, GeodeticDatumKind geodeticDatumKind)
        {
            var cskind = (CoordinateSystemKind)o;

            switch (cskind)
            {
                case CoordinateSystemKind.Engineering:
                case CoordinateSystemKind.Projected:
                    return true;
                case CoordinateSystemKind.Geographic:
                    return geodeticDatumKind == GeodeticDatumKind.Global;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sort kind list filter that lets through only PointId and DateTime.
        /// </summary>
        private static bool FilterDataSortKind(object o)
        {
            var kind = (DataSortKind)o;
            switch (kind)
            {
                case DataSortKind.PointId:
                case DataSortKind.DateTime:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Datum list filter that lets through only Global and Local.
        /// </summary>
        private static bool FilterGeodeticDatumKind(object o)
        {
            var gkind = (GeodeticDatumKind)o;
            switch (gkind)
            {
                case GeodeticDatumKind.Global:
                case GeodeticDatumKind.Local:
                    return true;
                default:
                    return false;
            }
        }

 
        /// <summary>
        /// Height kind list filter that lets through only Undefined and Ellipsoidal.
        /// </summary>
        private static bool FilterHeightKind(object o)
        {
            var hKind = (HeightKind)o;
            switch (hKind)
            {
                case HeightKind.Undefined:
                case HeightKind.Ellipsoidal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Gets the export selection variant.</summary>
        /// <param name="checkStateItems">The list of check state enum variants.</param>
        private static PointRoleSelectionKind GetPointRoleSelection(IList<CheckStateItem<PointRoleCategory>> checkStateItems)
        {
            // All on an empty list is true, so no categories count as All. With three items, all
            // checked gives All, none checked gives None, and two checked gives Some.
            if (checkStateItems.All(item => item.IsChecked))
            {
                return PointRoleSelectionKind.All;
            }

            // Reached only when at least one item is unchecked, so an empty list never gets here.
            if (checkStateItems.All(item => !item.IsChecked))
            {
                return PointRoleSelectionKind.None;
            }

            return PointRoleSelectionKind.Some;
        }

        /// <summary>
        /// Recomputes the summary when items are added, removed or reset. It writes the field
        /// rather than the property, because the setter would rewrite the checks through
        /// OnPointRoleSelectionChanged.
        /// </summary>
        private void OnPointRoleCategoriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.pointRoleSelection = GetPointRoleSelection(this.PointRolesCategories);

            this.NotifyOfPropertyChange("PointRoleSelection");
        }

        /// <summary>
        /// Same recomputation for any property change of a single category, whatever its name, so a
        /// user ticking one box moves the summary between All, Some and None.
        /// </summary>
        private void OnPointRoleCategoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.pointRoleSelection = GetPointRoleSelection(this.PointRolesCategories);

            this.NotifyOfPropertyChange("PointRoleSelection");
        }

        private void OnPointRoleSelectionChanged()
        {
            // Applies the summary to the checks. Only None and All override every box; Some keeps
            // what the user chose where it can.
            var selection = this.pointRoleSelection;
            switch (selection)
            {
                case PointRoleSelectionKind.None:
                    {
                        // Notifications are turned off before each check is cleared, so the loop
                        // raises no per-item PropertyChanged. The collection refresh at the end
                        // announces the result once.
                        foreach (var item in this.PointRolesCategories)
                        {
                            item.IsNotifying = false;
                            item.IsChecked = false;
                        }

                        break;
                    }

                case PointRoleSelectionKind.Some:
                    {
                        // Some with at least one box already checked keeps the current checks.
                        // Only an all-unchecked list is changed, so the checks cannot show nothing
                        // while the summary says Some.
                        if (this.PointRolesCategories.Any(cat => cat.IsChecked))
                        {
                            break;
                        }

                        // FirstOrDefault gives null when no category has the value None. In that
                        // case nothing is checked, and notifications stay on, so this item
                        // announces its own change.
                        var selectionKind = this.PointRolesCategories.FirstOrDefault(item => item.Value == PointRoleCategory.None);
                        if (selectionKind != null)
                        {
                            selectionKind.IsChecked = true;
                        }

                        break;
                    }

                case PointRoleSelectionKind.All:
                    {
                        // Like the None case, but every box is checked with per-item notifications
                        // turned off.
                        foreach (var item in this.PointRolesCategories)
                        {
                            item.IsNotifying = false;
                            item.IsChecked = true;
                        }

                        break;
                    }

                default:
                    // Any value outside None, Some and All, such as an integer cast to the enum,
                    // throws before any checks are touched.
                    throw new ArgumentOutOfRangeException();
            }

            // Notifications are turned back on for every item, including in the Some path where
            // they were never turned off. The collection's Refresh afterwards then lets bound
            // views re-read the items whose checks changed silently.
            foreach (var item in this.PointRolesCategories)
            {
                item.IsNotifying = true;
            }

            // refresh
            this.PointRolesCategories.Refresh();
        }
    }
}
