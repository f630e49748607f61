/*
 * Backs a settings page that edits the active project's feature-coding display strings and its arc
 * dimension kind. Two mediators supply the project's ProjectSettings and the FeatureCodingSettings
 * nested inside it. OnActivate takes a working copy of each, or falls back to defaults when none
 * exists. Getters read those copies; each setter changes its copy, pushes the whole object back
 * through its mediator's Update and raises change notifications. CanSetDefaultValues compares the
 * current state with the defaults, and SetDefaultValues replaces both copies and pushes them.
 * OnActivate must run before any setting property is read, because the working copies stay null
 * until then.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    using System;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;
    using Alrinor.Sprout.Workspace;

    using Resources = Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources;

    /// <summary>
    /// NotifyOfPropertyChange, Refresh, OnActivate and OnInitialize come from SettingGroupBase. The
    /// DisplayName and DisplayImageKey set in the constructor label this group.
    /// </summary>
    public sealed class FeatureCodingParametersViewModel : SettingGroupBase
    {
        #region Fields

        /// <summary>
        /// Its Settings can be null. SetDefaultValues and OnActivate check for that, but the string
        /// setters call Update on it directly.
        /// </summary>
        private readonly ActiveProjectSettingMediator<FeatureCodingSettings> featureCodingSettingsMediator;
        /// <summary>
        /// Besides Settings, its DefaultSettings is the baseline that CanSetDefaultValues compares
        /// the arc kind against and that OnActivate and SetDefaultValues clone when no project
        /// settings exist.
        /// </summary>
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
        /// <summary>
        /// Assigned once in OnInitialize, so ArcDimensionKindViewModel returns null until
        /// initialization has run.
        /// </summary>
        private EnumViewModel arcDimensionKindViewModel;
        /// <summary>
        /// Working copy that every string setter edits in place. It is null until OnActivate and is
        /// replaced as a whole by OnActivate and SetDefaultValues.
        /// </summary>
        private FeatureCodingSettings featureCodingSettings;
        /// <summary>
        /// Working copy holding ArcDimensionKind, assigned only in OnActivate and SetDefaultValues.
        /// SelectedArcDimensionKind and CanSetDefaultValues dereference it, so they need activation
        /// first.
        /// </summary>
        private ProjectSettings projectSettings;

        #endregion

        #region Constructors and Destructors

        public FeatureCodingParametersViewModel()
        {
            // The selector hands the mediator the project's ProjectSettings object itself, not a
            // child of it.
            this.projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings);
            this.DisplayName = Resources.Backstage_FeatureCodingParameters_Header;
            this.DisplayImageKey = BackstageImageKeys.FeatureCodingParameters_32x32;
            
            // Feature-coding settings live inside ProjectSettings. The getter lambda casts the
            // parent's FeatureCodingSettings to FeatureCodingSettings, and the setter lambda
            // writes a new value back into the parent. A stored object of another type makes the
            // cast throw InvalidCastException.
            this.featureCodingSettingsMediator = new ActiveProjectSettingMediator<FeatureCodingSettings>(
                p => ChildSettingGovernor.Create(p.ProjectSettings, s => (FeatureCodingSettings)s.FeatureCodingSettings, (ps, f) => ps.FeatureCodingSettings = f));
        }

        #endregion

        #region Public Properties

        public EnumViewModel ArcDimensionKindViewModel
        {
            get
            {
                return this.arcDimensionKindViewModel;
            }
        }

        /// <summary>
        /// Each string property below follows the same cycle: return early on equal text, write the
        /// working copy, push it with Update, then notify for itself and for CanSetDefaultValues.
        /// </summary>
        public string BeginAreaDisplay
        {
            get
            {
                return this.featureCodingSettings.BeginAreaDisplay;
            }

            set
            {
                // Static string.Equals compares ordinally and counts two nulls as equal. Writing
                // the same text, or null over null, therefore returns before any Update or
                // notification.
                if (string.Equals(this.featureCodingSettings.BeginAreaDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.BeginAreaDisplay = value;
                // The whole working object is pushed, not just this field, so the mediator
                // receives every current code in one update.
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.BeginAreaDisplay);
                // Any edit can move the settings away from, or back onto, their localized default.
                // The reset command's availability must therefore be re-raised after each change.
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string BeginCurveDisplay
        {
            get
            {
                return this.featureCodingSettings.BeginCurveDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.BeginCurveDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.BeginCurveDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.BeginCurveDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string BeginLineDisplay
        {
            get
            {
                return this.featureCodingSettings.BeginLineDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.BeginLineDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.BeginLineDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.BeginLineDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string BeginSplineDisplay
        {
            get
            {
                return this.featureCodingSettings.BeginSplineDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.BeginSplineDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.BeginSplineDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.BeginSplineDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string BeginThreePtCurveDisplay
        {
            get
            {
                return this.featureCodingSettings.BeginThreePtCurveDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.BeginThreePtCurveDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.BeginThreePtCurveDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.BeginThreePtCurveDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        /// <summary>
        /// When the selected arc kind differs from the project default, the answer is always true.
        /// When the kinds match, it depends only on whether the feature-coding copy still reports
        /// IsLocalizedDefault.
        /// </summary>
        public bool CanSetDefaultValues
        {
            get
            {
                // Example: default XYZ with XY selected gives true without looking at codes.
                // Default XYZ with XYZ selected and IsLocalizedDefault true gives false.
                if (this.projectSettingsMediator.DefaultSettings.ArcDimensionKind == this.SelectedArcDimensionKind)
                {
                    return !this.featureCodingSettings.IsLocalizedDefault;
                }

                return true;
            }
        }

        /// <summary>
        /// Only areas have a center code; no other feature type has a Center property here.
        /// </summary>
        public string CenterAreaDisplay
        {
            get
            {
                return this.featureCodingSettings.CenterAreaDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.CenterAreaDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.CenterAreaDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.CenterAreaDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        /// <summary>
        /// Close codes exist for areas and lines only. Curves, splines and three-point curves have
        /// no Close property.
        /// </summary>
        public string CloseAreaDisplay
        {
            get
            {
                return this.featureCodingSettings.CloseAreaDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.CloseAreaDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.CloseAreaDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.CloseAreaDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string CloseLineDisplay
        {
            get
            {
                return this.featureCodingSettings.CloseLineDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.CloseLineDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.CloseLineDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.CloseLineDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string ContinueAreaDisplay
        {
            get
            {
                return this.featureCodingSettings.ContinueAreaDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.ContinueAreaDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.ContinueAreaDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.ContinueAreaDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string ContinueCurveDisplay
        {
            get
            {
                return this.featureCodingSettings.ContinueCurveDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.ContinueCurveDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.ContinueCurveDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.ContinueCurveDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string ContinueLineDisplay
        {
            get
            {
                return this.featureCodingSettings.ContinueLineDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.ContinueLineDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.ContinueLineDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.ContinueLineDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string ContinueSplineDisplay
        {
            get
            {
                return this.featureCodingSettings.ContinueSplineDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.ContinueSplineDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.ContinueSplineDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.ContinueSplineDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string ContinueThreePtCurveDisplay
        {
            get
            {
                return this.featureCodingSettings.ContinueThreePtCurveDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.ContinueThreePtCurveDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.ContinueThreePtCurveDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.ContinueThreePtCurveDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        /// <summary>
        /// The End group has no area member, while the Begin and Continue groups each cover areas,
        /// curves, lines, splines and three-point curves.
        /// </summary>
        public string EndCurveDisplay
        {
            get
            {
                return this.featureCodingSettings.EndCurveDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.EndCurveDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.EndCurveDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.EndCurveDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string EndLineDisplay
        {
            get
            {
                return this.featureCodingSettings.EndLineDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.EndLineDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.EndLineDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.EndLineDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string EndSplineDisplay
        {
            get
            {
                return this.featureCodingSettings.EndSplineDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.EndSplineDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.EndSplineDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.EndSplineDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        public string EndThreePtCurveDisplay
        {
            get
            {
                return this.featureCodingSettings.EndThreePtCurveDisplay;
            }

            set
            {
                if (string.Equals(this.featureCodingSettings.EndThreePtCurveDisplay, value))
                {
                    return;
                }

                this.featureCodingSettings.EndThreePtCurveDisplay = value;
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);

                this.NotifyOfPropertyChange(() => this.EndThreePtCurveDisplay);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        /// <summary>
        /// This reads the project working copy, not the feature-coding one, although it appears on
        /// the same page.
        /// </summary>
        public DimensionKind SelectedArcDimensionKind
        {
            get
            {
                return this.projectSettings.ArcDimensionKind;
            }

            set
            {
                // object.Equals boxes both enum values and compares them by value, so reselecting
                // the current kind does nothing.
                if (object.Equals(this.projectSettings.ArcDimensionKind, value))
                {
                    return;
                }

                this.projectSettings.ArcDimensionKind = value;
                // Unlike the string setters, this update passes an UpdateArcDimensionKindOperation
                // along with the settings.
                this.projectSettingsMediator.Settings.Update(this.projectSettings, new UpdateArcDimensionKindOperation());

                this.NotifyOfPropertyChange(() => this.SelectedArcDimensionKind);
                this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The enum view model uses this to limit the choices to XY and XYZ. The argument is
        /// unboxed directly, so null throws NullReferenceException and a non-DimensionKind object
        /// throws InvalidCastException instead of returning false.
        /// </summary>
        public static bool FilterArcDimensionKind(object o)
        {
            var kind = (DimensionKind)o;
            switch (kind)
            {
                case DimensionKind.XY:
                case DimensionKind.XYZ:
                    return true;
                default:
                    return false;
            }
        }

        public void SetDefaultValues()
        {
            // Project settings are fetched again rather than reusing the field, so the reset
            // starts from the mediator's current state. With no active Settings it starts from a
            // clone of DefaultSettings.
            this.projectSettings = this.projectSettingsMediator.Settings != null
                                       ? this.projectSettingsMediator.Settings.GetWritableSettings()
                                       : this.projectSettingsMediator.DefaultSettings.CreateWritableClone();

            // Only ArcDimensionKind is reset; any other project settings in the copy keep their
            // current values.
            this.projectSettings.ArcDimensionKind = this.projectSettingsMediator.DefaultSettings.ArcDimensionKind;

            // Without active Settings only the working copy changes and nothing is pushed.
            // CanSetDefaultValues then compares equal kinds and defers to the feature-coding copy.
            if (this.projectSettingsMediator.Settings != null)
            {
                this.projectSettingsMediator.Settings.Update(this.projectSettings, new UpdateArcDimensionKindOperation());
            }

            // This replaces the whole object rather than editing fields, so every code goes back
            // to its localized default in one update. The feature-coding mediator is
            // null-checked here, like the project one above.
            this.featureCodingSettings = FeatureCodingSettings.LocalizedDefaults.CreateWritableClone();

            if (this.featureCodingSettingsMediator.Settings != null)
            {
                this.featureCodingSettingsMediator.Settings.Update(this.featureCodingSettings);
            }

            // Refresh follows both replacements so the view re-reads every bound property,
            // including CanSetDefaultValues, from the new objects.
            this.Refresh();
        }

        #endregion

        #region Methods

        protected override void OnActivate()
        {
            base.OnActivate();

            // Same fallback as SetDefaultValues: a writable copy of live settings, or a clone of
            // DefaultSettings when the mediator has none.
            this.projectSettings = this.projectSettingsMediator.Settings != null
                                       ? this.projectSettingsMediator.Settings.GetWritableSettings()
                                       : this.projectSettingsMediator.DefaultSettings.CreateWritableClone();

            // Stored feature-coding settings that are missing or report EqualsDefault are swapped
            // for a clone of LocalizedDefaults. The page then shows localized codes rather than
            // the stored default object. Example: a project whose settings equal the default edits
            // a fresh localized clone, and its first change pushes that clone.
            this.featureCodingSettings = this.featureCodingSettingsMediator.Settings != null && !this.featureCodingSettingsMediator.Settings.EqualsDefault
                                             ? this.featureCodingSettingsMediator.Settings.GetWritableSettings()
                                             : FeatureCodingSettings.LocalizedDefaults.CreateWritableClone();

            // Refresh is needed because the two fields were replaced directly, bypassing the
            // setters and their notifications.
            this.Refresh();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The filter keeps only XY and XYZ, and the name selector supplies their labels.
            // DimensionKind.XYZ is passed as the second argument.
            this.arcDimensionKindViewModel = new EnumViewModel(typeof(DimensionKind), DimensionKind.XYZ, FilterArcDimensionKind, NameSelectorArcDimensionKind);
            this.Refresh();
        }

        /// <summary>
        /// XY and XYZ map to their resource labels; XY uses the resource named Arcs_XYH. Any other
        /// value gets the undefined label instead of throwing.
        /// </summary>
        private static string NameSelectorArcDimensionKind(object o)
        {
            var kind = (DimensionKind)o;
            if (kind == DimensionKind.XY)
            {
                return Resources.FeatureCodingParametersView_Arcs_XYH;
            }

            if (kind == DimensionKind.XYZ)
            {
                return Resources.FeatureCodingParametersView_Arcs_XYZ;
            }

            return Resources.FeatureCodingParametersView_Arcs_Undefined;
        }

        #endregion
    }
}
