/*
 * Exposes the CAD conversion settings that the settings view binds to: naming schemes, default
 * point role, point and line codes, and point, line and string-line layers, plus a filter that
 * picks which groups are shown. Each setter writes straight into the shared cadSettings.Value
 * object and then calls SaveAndNotify with the settings mediator and the key "CADSettings". Layer
 * getters build their selection lazily from the stored layer name and cache it in a field. Code
 * setters also derive a code instance, an attribute summary and a matching layer, and they persist
 * only while canSaveSettings is set.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System.Windows;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Interactivity;
    using System;
    using System.Linq;

    /// <summary>
    /// Provides the logic behind the <see cref="CADSettingsView"/> view.
    /// </summary>
    public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
    {
        #region public Properties

        /// <summary>
        /// Reads and writes the area naming scheme on the shared settings object; assigning the
        /// value already stored returns early, so no save is triggered.
        /// </summary>
        public CADConversionSettings.ConversionNamingScheme SelectedAreaNamingScheme
        {
            get
            {
                return this.cadSettings.Value.AreaNamingScheme;
            }

            set
            {
                if (this.cadSettings.Value.AreaNamingScheme == value)
                {
                    return;
                }

                this.cadSettings.Value.AreaNamingScheme = value;
                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        /// <summary>
        /// Same pattern as the naming schemes: only a real change to the default point role reaches
        /// SaveAndNotify.
        /// </summary>
        public PointRole SelectedDefaultPointRole
        {
            get
            {
                return this.cadSettings.Value.DefaultPointRole;
            }

            set
            {
                if (this.cadSettings.Value.DefaultPointRole == value)
                {
                    return;
                }

                this.cadSettings.Value.DefaultPointRole = value;
                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        /// <summary>
        /// Drives the visibility flags of the settings groups; nothing is saved, only the view
        /// state changes.
        /// </summary>
        public CADSettingsFilter SelectedFilter
        {
            get { return this.selectedFilter; }

            set
            {
                // Values not listed in Filters are ignored, as is re-selecting the current filter.
                if (!this.Filters.Contains(value) || this.selectedFilter == value) return;
                this.selectedFilter = value;

                // All turns every flag on; any other filter turns on only its own group, e.g.
                // Lines sets IsLineFilterActive and clears the rest, including IsAllFilterActive.
                this.IsPointFilterActive = value == CADSettingsFilter.Points || value == CADSettingsFilter.All;
                this.IsLineFilterActive = value == CADSettingsFilter.Lines || value == CADSettingsFilter.All;
                this.IsAreaFilterActive = value == CADSettingsFilter.Areas || value == CADSettingsFilter.All;
                this.IsSurfaceFilterActive = value == CADSettingsFilter.Surfaces || value == CADSettingsFilter.All;
                this.IsAlignmentFilterActive = value == CADSettingsFilter.Alignments || value == CADSettingsFilter.All;
                this.IsRoadFilterActive = value == CADSettingsFilter.Roads || value == CADSettingsFilter.All;
                this.IsAllFilterActive = value == CADSettingsFilter.All;

                // Caliburn.Micro's Refresh raises a change notification for every property, so all
                // the bound flags update together.
                this.Refresh();
            }
        }

        public CodeInfoViewModel SelectedLineCode
        {
            get { return this.selectedLineCode; }
            set
            {
                if (this.selectedLineCode == value)
                {
                    return;
                }

                // The instance is built from the new code's name (null when value is null) and the
                // attributes stored for line codes.
                this.SelectedLineCodeInstance = CreateCodeInstance(value?.Name, this.LineCodes,
                    this.cadSettings.Value.LineCodeAttributes);

                // Captured before selectedLineCode is overwritten, because it describes the
                // previous code; the layer logic below needs it.
                var hadCodeLayer = this.selectedLineCode?.CodeInfo?.CodeLayer != null;

                this.LineCodeAttributeSummary = CreateSummary(this.SelectedLineCodeInstance, LineCodes);

                this.selectedLineCode = value;

                // While saving is disabled, the code, instance and summary still update for the
                // view, but nothing is written to the settings.
                if(!this.canSaveSettings)
                {
                    return;
                }

                // The first entry of LineCodes stands for the default, so choosing it stores
                // DefaultSettings.LineCode rather than that entry's name; LineCodes must therefore
                // be non-empty here.
                this.cadSettings.Value.LineCode = value == this.LineCodes[0] ? this.DefaultSettings.LineCode : value?.Name;

                LayerViewModel userLayer = null;
                var selectedLineLayer = value?.CodeInfo?.CodeLayer;
                // A code that carries its own layer looks for the equal entry in Layers.
                if (selectedLineLayer != null) {
                    userLayer = Layers.FirstOrDefault(l => l.Equals(value.CodeInfo.CodeLayer));
                }

                // Three outcomes: the new code's layer is found and its name is stored; otherwise,
                // if the old code had a layer, the default line layer is restored; otherwise the
                // stored layer stays as it is.
                if (userLayer != null) {
                    this.cadSettings.Value.LineLayer = userLayer.Name;
                } else if (hadCodeLayer) {
                    this.cadSettings.Value.LineLayer = this.DefaultSettings.LineLayer;
                }

                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        public CodeInstance SelectedLineCodeInstance
        {
            get { return this.selectedLineCodeInstance; }
            private set { this.selectedLineCodeInstance = value; }
        }

        /// <summary>
        /// The first read looks up the layer whose name equals the stored LineLayer and falls back
        /// to LayerViewModel.FromSource when none matches; the result is cached in
        /// selectedLineLayer for later reads.
        /// </summary>
        public LayerViewModel SelectedLineLayer
        {
            get
            {
                return this.selectedLineLayer ??
                       (this.selectedLineLayer =
                           this.Layers.FirstOrDefault(
                               l => string.Equals(l.Name, this.cadSettings.Value.LineLayer)) ??
                           LayerViewModel.FromSource);
            }
            set
            {
                if (this.selectedLineLayer == value) return;

                string layerName;
                // FromSource has no name of its own, so it maps to the default line layer name.
                if (value == LayerViewModel.FromSource)
                {
                    layerName = this.DefaultSettings.LineLayer;
                }
                else
                {
                    layerName = value.Name;
                }

                // When the stored name already equals the one chosen, the setter returns before
                // updating the cached selection, so nothing is saved.
                if (string.Equals(this.cadSettings.Value.LineLayer, layerName)) return;

                this.selectedLineLayer = value;
                this.cadSettings.Value.LineLayer = layerName;

                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        /// <summary>
        /// Only a real change to the line naming scheme reaches SaveAndNotify.
        /// </summary>
        public CADConversionSettings.ConversionNamingScheme SelectedLineNamingScheme
        {
            get
            {
                return this.cadSettings.Value.LineNamingScheme;
            }

            set
            {
                if (this.cadSettings.Value.LineNamingScheme == value)
                {
                    return;
                }

                this.cadSettings.Value.LineNamingScheme = value;
                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        /// <summary>
        /// Mirrors SelectedLineCode, using PointCodes, the point code attributes and the point
        /// layer.
        /// </summary>
        public CodeInfoViewModel SelectedPointCode
        {
            get { return this.selectedPointCode; }
            set
            {
                if (this.selectedPointCode == value)
                {
                    return;
                }

                this.SelectedPointCodeInstance = CreateCodeInstance(value?.Name, this.PointCodes,
                    this.cadSettings.Value.PointCodeAttributes);

                // Read from the old selection before it is replaced; it decides whether the point
                // layer falls back to the default below.
                var hadCodeLayer = this.selectedPointCode?.CodeInfo?.CodeLayer != null;

                this.PointCodeAttributeSummary = CreateSummary(this.SelectedPointCodeInstance, PointCodes);

                this.selectedPointCode = value;

                if (!this.canSaveSettings)
                {
                    return;
                }

                // Picking the first PointCodes entry stores DefaultSettings.PointCode; any other
                // choice stores its name.
                this.cadSettings.Value.PointCode = value == this.PointCodes[0] ? this.DefaultSettings.PointCode : value?.Name;

                LayerViewModel userLayer = null;
                var selectedPointLayer = value?.CodeInfo?.CodeLayer;
                if (selectedPointLayer != null)
                {
                    userLayer = this.Layers.FirstOrDefault(l => l.Equals(value.CodeInfo.CodeLayer));
                }

                // Found layer name wins; otherwise the default point layer is restored only when
                // the previous code brought a layer; else the point layer is kept.
                if (userLayer != null)
                {
                    this.cadSettings.Value.PointLayer = userLayer.Name;
                }
                else if (hadCodeLayer)
                {
                    this.cadSettings.Value.PointLayer = this.DefaultSettings.PointLayer;
                }

                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        public CodeInstance SelectedPointCodeInstance
        {
            get { return this.selectedPointCodeInstance; }
            private set { this.selectedPointCodeInstance = value; }
        }

        /// <summary>
        /// Lazily resolves the stored PointLayer name against Layers, using FromSource when no
        /// entry matches, and caches the result in selectedPointLayer.
        /// </summary>
        public LayerViewModel SelectedPointLayer
        {
            get
            {
                return this.selectedPointLayer ??
                       (this.selectedPointLayer =
                           this.Layers.FirstOrDefault(l => string.Equals(l.Name, this.cadSettings.Value.PointLayer)) ??
                           LayerViewModel.FromSource);
            }
            set
            {
                if (this.selectedPointLayer == value) return;

                string layerName;
                // Selecting FromSource stores the default point layer name.
                if (value == LayerViewModel.FromSource)
                {
                    layerName = this.DefaultSettings.PointLayer;
                }
                else
                {
                    layerName = value.Name;
                }

                // Returns early when the resolved name is already stored, which also leaves the
                // cached selection unchanged.
                if (string.Equals(this.cadSettings.Value.PointLayer, layerName)) return;

                this.selectedPointLayer = value;
                this.cadSettings.Value.PointLayer = layerName;

                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        /// <summary>
        /// Only a real change to the point naming scheme reaches SaveAndNotify.
        /// </summary>
        public CADConversionSettings.ConversionNamingScheme SelectedPointNamingScheme
        {
            get
            {
                return this.cadSettings.Value.PointNamingScheme;
            }

            set
            {
                if (this.cadSettings.Value.PointNamingScheme == value)
                {
                    return;
                }

                this.cadSettings.Value.PointNamingScheme = value;
                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        /// <summary>
        /// Same pattern: the road naming scheme is saved only when it differs from the stored
        /// value.
        /// </summary>
        public CADConversionSettings.ConversionNamingScheme SelectedRoadNamingScheme
        {
            get
            {
                return this.cadSettings.Value.RoadNamingScheme;
            }

            set
            {
                if (this.cadSettings.Value.RoadNamingScheme == value)
                {
                    return;
                }

                this.cadSettings.Value.RoadNamingScheme = value;
                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        /// <summary>
        /// Works like the point and line layers: the first read resolves StringLineLayer against
        /// Layers and caches the match or FromSource.
        /// </summary>
        public LayerViewModel SelectedStringLineLayer
        {
            get
            {
                return this.selectedStringLineLayer ??
                       (this.selectedStringLineLayer =
                           this.Layers.FirstOrDefault(l => string.Equals(l.Name, this.cadSettings.Value.StringLineLayer)) ??
                           LayerViewModel.FromSource);
            }

            set
            {
                if (this.selectedStringLineLayer == value)
                    return;

                string layerName;
                // FromSource maps to DefaultSettings.StringLineLayer.
                if (value == LayerViewModel.FromSource)
                {
                    layerName = this.DefaultSettings.StringLineLayer;
                }
                else
                {
                    layerName = value.Name;
                }

                // String equality with == compares ordinally, as string.Equals does in the other
                // layer setters, so an unchanged name returns before caching or saving.
                if (this.cadSettings.Value.StringLineLayer == layerName)
                    return;

                this.selectedStringLineLayer = value;
                this.cadSettings.Value.StringLineLayer = layerName;

                this.SaveAndNotify(this.cadSettingsMediator, cadSettings,
                    "CADSettings");
            }
        }

        #endregion
    }
}
