/*
 * Exposes the CAD conversion settings as bindable properties for a settings screen. Most setters
 * compare the new value with the one stored in cadSettings.Value, skip if they match, and
 * otherwise write it and pass the property name to SaveAndNotify along with cadSettingsMediator.
 * Activate subscribes to both mediators' refresh events, pulls current settings, loads layers and
 * codes, marks the model active and refreshes every binding, and Deactivate undoes this.
 * Model-change messages reload layers or codes only while active. Static helpers turn a selected
 * code name into a CodeInstance or a summary, using a code list whose first entry is the NoCode
 * placeholder.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// A view model that handles data CAD interaction.
    /// </summary>
    public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
    {
        public CADConversionSettings.ConversionNamingScheme SelectedSurfacedNamingScheme
        {
            get { return cadSettings.Value.SurfaceNamingScheme; }
            set
            {
                // An equal value returns early, so reselecting the current scheme triggers no save
                // or notification.
                if (Equals(cadSettings.Value.SurfaceNamingScheme, value)) return;
                cadSettings.Value.SurfaceNamingScheme = value;
                SaveAndNotify(cadSettingsMediator, cadSettings, "SelectedSurfacedNamingScheme");
            }
        }

        /// <summary>
        /// Gets or sets the selected surface layer.
        /// </summary>
        public LayerViewModel SelectedSurfaceLayer
        {
            // On first read, picks the first layer flagged IsSource, falling back to
            // LayerViewModel.FromSource. The pick is cached in the field so later reads skip the
            // search.
            get { return this.selectedSurfaceLayer ?? (this.selectedSurfaceLayer = this.Layers.FirstOrDefault(c => c.IsSource) ?? LayerViewModel.FromSource); }
            set
            {
                if (this.selectedSurfaceLayer == value)
                {
                    return;
                }

                // The FromSource entry maps to the default settings' surface layer, and any other
                // layer is converted with ToOptional.
                var layerName = value == LayerViewModel.FromSource ? this.DefaultSettings.SurfaceLayer : value.ToOptional();

                // Both the field and the setting change only when the mapped name differs from the
                // stored one. If two layers map to the same name, picking the second leaves the
                // field on the first and saves nothing.
                if (!Equals(this.cadSettings.Value.SurfaceLayer, layerName))
                {
                    this.selectedSurfaceLayer = value;
                    this.cadSettings.Value.SurfaceLayer = layerName;
                    SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "SelectedSurfaceLayer");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the set default button should be visible
        /// </summary>
        public bool SetDefaultVisible
        {
            get
            {
                // A plain backing field: the setter raises no change notification, so the view
                // sees a new value only on the next Refresh.
                return this.setDefaultVisible;
            }

            set
            {
                this.setDefaultVisible = value;
            }
        }

        public bool ShowFilterComboBox
        {
            get
            {
                // Same pattern as SetDefaultVisible: no notification is raised on set.
                return this.showFilterComboBox;
            }

            set
            {
                this.showFilterComboBox = value;
            }
        }

        public string StringLineNameTemplate
        {
            get
            {
                return this.cadSettings.Value.StringLineNameTemplate;
            }

            set
            {
                // string.Equals is an ordinal comparison and treats two nulls as equal, so
                // clearing an already-null template does nothing.
                if (string.Equals(this.cadSettings.Value.StringLineNameTemplate, value))
                {
                    return;
                }

                this.cadSettings.Value.StringLineNameTemplate = value;
                this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "StringLineNameTemplate");
            }
        }

        public string SurfaceNameTemplate
        {
            get
            {
                return this.cadSettings.Value.SurfaceNameTemplate;
            }

            set
            {
                if (string.Equals(this.cadSettings.Value.SurfaceNameTemplate, value))
                {
                    return;
                }

                this.cadSettings.Value.SurfaceNameTemplate = value;
                this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "SurfaceNameTemplate");
            }
        }

        public IUnitSettings UnitSettings
        {
            get
            {
                return this.unitSettings.Value;
            }
        }

        public bool UseAlignmentNameTemplate
        {
            get
            {
                return this.cadSettings.Value.UseAlignmentNameTemplate;
            }

            set
            {
                if (Equals(this.cadSettings.Value.UseAlignmentNameTemplate, value))
                {
                    return;
                }

                this.cadSettings.Value.UseAlignmentNameTemplate = value;
                this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "UseAlignmentNameTemplate");
            }
        }

        public bool UseDefaultHeight
        {
            get
            {
                return this.cadSettings.Value.UseDefaultHeight;
            }

            set
            {
                // Writes and saves only on a real change, the same guard as the other setters with
                // an inverted condition.
                if (this.cadSettings.Value.UseDefaultHeight != value)
                {
                    this.cadSettings.Value.UseDefaultHeight = value;
                    this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "UseDefaultHeight");
                }
            }
        }

        public bool UseHeightToExclude
        {
            get
            {
                return this.cadSettings.Value.UseHeightToExclude;
            }

            set
            {
                if (this.cadSettings.Value.UseHeightToExclude != value)
                {
                    this.cadSettings.Value.UseHeightToExclude = value;
                    this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "UseHeightToExclude");
                }
            }
        }

        public bool UseRoadNameTemplate
        {
            get
            {
                return this.cadSettings.Value.UseRoadNameTemplate;
            }

            set
            {
                if (this.cadSettings.Value.UseRoadNameTemplate != value)
                {
                    this.cadSettings.Value.UseRoadNameTemplate = value;
                    this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "UseRoadNameTemplate");
                }
            }
        }

        public bool UseStringLineNameTemplate
        {
            get
            {
                return this.cadSettings.Value.UseStringLineNameTemplate;
            }

            set
            {
                if (Equals(this.cadSettings.Value.UseStringLineNameTemplate, value))
                {
                    return;
                }

                this.cadSettings.Value.UseStringLineNameTemplate = value;
                this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "UseStringLineNameTemplate");
            }
        }

        public void Activate()
        {
            // Subscribes both handlers so later refreshes from either mediator reach this model.
            // Deactivate removes the same two handlers.
            this.cadSettingsMediator.Refreshed.Subscribe(OnCADSettingsRefreshed);
            this.projectSettingsMediator.Refreshed.Subscribe(OnProjectSettingsRefresh);

            // Pulls the current settings before loading layers, so the layer loading starts from
            // up-to-date settings.
            UpdateCadSettings();
            UpdateProjectSettings();

            this.LoadLayers();
            this.LoadCodes();

            // Set only after layers and codes are loaded, so Handle ignores model changes until
            // the first load is done.
            this.isActive = true;

            // Caliburn's Refresh raises change notification for all properties, updating every
            // binding at once.
            this.Refresh();
        }

        public void Deactivate()
        {
            // Cleared first, so model-change messages that arrive during teardown are ignored.
            this.isActive = false;

            this.cadSettingsMediator.Refreshed.Unsubscribe(OnCADSettingsRefreshed);
            this.projectSettingsMediator.Refreshed.Unsubscribe(OnProjectSettingsRefresh);

            // Keeps only the first entry of Layers and removes the rest. ToArray copies the items
            // first, so the collection is not enumerated while it is being changed.
            this.Layers.RemoveRange(this.Layers.Skip(1).ToArray());
        }

        public bool FilterDefaultPointRole(object o)
        {
            // Unboxing requires o to be a boxed PointRole; any other type makes the cast throw.
            PointRole pointRole = (PointRole)o;

            // Only Default and SemiControl pass the filter. Every other role, including values not
            // listed, is rejected.
            switch (pointRole)
            {
                case PointRole.Default:
                case PointRole.SemiControl:
                    return true;

                case PointRole.FixedHeight:
                case PointRole.Check:
                case PointRole.Control:
                case PointRole.EstablishPoint:
                case PointRole.KnownGround:
                default:
                    return false;
            }
        }

        public void SetDefaultValues()
        {
            var settings = this.cadSettings.Value;
            // Each filter resets only its own section. Any other filter value resets all five
            // sections.
            if (this.selectedFilter == CADSettingsFilter.Points)
            {
                settings.ResetSettingsForPoints();
            }
            else if (this.selectedFilter == CADSettingsFilter.Lines)
            {
                settings.ResetSettingsForLines();
            }
            else if (this.selectedFilter == CADSettingsFilter.Surfaces)
            {
                settings.ResetSettungsForSurfaces();
            }
            else if (this.selectedFilter == CADSettingsFilter.Areas)
            {
                settings.ResetSettingsForAreas();
            }
            else if (this.selectedFilter == CADSettingsFilter.Roads)
            {
                settings.ResetSettingsForRoads();
            }
            else
            {
                settings.ResetSettingsForPoints();
                settings.ResetSettingsForLines();
                settings.ResetSettingsForAreas();
                settings.ResetSettungsForSurfaces();
                settings.ResetSettingsForRoads();
            }

            // Pushes the reset settings straight to the mediator's settings store instead of
            // calling SaveAndNotify, then calls Refresh so every bound property shows the
            // defaults.
            this.cadSettingsMediator.Settings.Update(settings);

            this.Refresh();
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (!this.isActive)
            {
                return;
            }

            // A Reload forces both reloads. Otherwise only the collection whose domain type
            // appears in the changes is rebuilt.
            if (message.Reload || message.AnyChangesOfType<Layer>())
            {
                this.LoadLayers();
            }

            if (message.Reload || message.AnyChangesOfType<CodeLookupTable>())
            {
                this.LoadCodes();
            }

            this.Refresh();
        }

        private static CodeInstance CreateCodeInstance(object codeId, IList<CodeInfoViewModel> codeList, IDictionary<string, object> pointCodeAttributes)
        {
            // codeId must be a string or null, or the cast throws.
            var selectedCode = (string)codeId;

            // An empty selection, or the name of the first entry (the NoCode placeholder added by
            // LoadCodes), means no code, so null is returned.
            if (string.IsNullOrEmpty(selectedCode) || codeList.FirstOrDefault()?.Name == selectedCode)
            {
                return null;
            }

            var code = codeList.FirstOrDefault(c => c.Name == selectedCode);

            if (code == null)
            {
                return null;
            }

            // Unwraps the persisted ICode behind the view model so its attribute definitions can
            // be read.
            ICode persistedCode = (ICode)((IDomainObjectContainer)code.Code).DomainObject;

            var codeInstance = new CodeInstance(persistedCode.Name)
            {
                Attributes = new Dictionary<string, object>()
            };

            // Starts with every attribute the code defines, set to its default. Example: a code
            // defining Width (default 0) and Depth (default 1) gives {Width:0, Depth:1}.
            codeInstance.Attributes.AddRange(persistedCode.Attributes.Select(attribute => new KeyValuePair<string, object>(attribute.Name, attribute.DefaultValue)));

            // Copies only the keys the code defines. Example: point attributes {Width:2,
            // Colour:red} turn {Width:0, Depth:1} into {Width:2, Depth:1}, and Colour is dropped.
            if (pointCodeAttributes != null)
            {
                // The keys are copied to a list because the loop writes into the same dictionary.
                var validKeyList = codeInstance.Attributes.Keys.ToList();

                foreach (var validKey in validKeyList)
                {
                    if (pointCodeAttributes.TryGetValue(validKey, out object value))
                    {
                        codeInstance.Attributes[validKey] = value;
                    }
                }
            }

            return codeInstance;
        }

        private static string CreateSummary(object codeInstance, IList<CodeInfoViewModel> list)
        {
            var codeInstanceValue = (CodeInstance)codeInstance;

            // A null codeInstance makes the lookup compare names with null, which finds nothing
            // unless a listed code has a null name.
            var code = list.FirstOrDefault(c => c.Name == codeInstanceValue?.CodeId);

            // Falls back to NaNText when no listed code matches the instance's CodeId.
            return code != null ? codeInstanceValue.GetCodeAttributeSummary((ICode)((IDomainObjectContainer)code.Code).DomainObject) : UnitAwareBaseControl.NaNText;
        }

        private static void LoadCodes(BindableCollection<CodeInfoViewModel> codes, IEnumerable<CodeInfoViewModel> existingCodes)
        {
            // All changes go through the appender inside a using block, which disposes it once the
            // list is rebuilt.
            using (var appender = new BindableCollectionAppender<CodeInfoViewModel>(codes))
            {
                appender.Clear();

                // NoCode is always added first, which CreateCodeInstance relies on when it treats
                // the first name as "no code".
                appender.Add(CodeInfoViewModel.NoCode);

                if (existingCodes != null)
                {
                    appender.AddRange(existingCodes);
                }
            }
        }

        private void AcceptCodeAnnotations(object obj)
        {
            // The four pending annotation fields reach the settings only here, when the flyout is
            // accepted.
            this.cadSettings.Value.PointCodeAnnotation1 = this.pointAnnotation1;
            this.cadSettings.Value.PointCodeAnnotation2 = this.pointAnnotation2;
            this.cadSettings.Value.PointCodeAnnotation3 = this.pointAnnotation3;
            this.cadSettings.Value.PointCodeAnnotation4 = this.pointAnnotation4;

            // Closes the flyout before saving, so the following notification carries the closed
            // state.
            this.isPointCodeAnnotationsFlyoutOpen = false;

            this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, string.Empty);
        }
    }
}
