/*
 * Keeps the CAD settings screen in step with the active project: when CAD or project settings are
 * refreshed, it rebuilds lazily read settings, reselects codes and refreshes every binding. Layers
 * are reconciled with the project's thematic layers by name, so existing entries keep their
 * instances and stale ones are dropped. Edited values are pushed back through a settings mediator
 * before a property change is raised. The flyout openers snapshot a code instance or copy
 * annotation values into bindable properties before showing the flyout.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using Alrinor.Sprout.Workspace;
    using NLog;
    using Properties;

    /// <summary>
    /// Implementation of CAD Settings view model.
    /// </summary>
    public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
    {

        static CADSettingsViewModel()
        {
            Logger = NLog.LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// The order matters: the settings Lazy must be replaced before SetSelectedCodes reads it,
        /// and Refresh comes last so the view sees both the new settings and the new selections.
        /// </summary>
        private void OnCADSettingsRefreshed(
            object sender, ISettingsRefreshedEventArgs<CADConversionSettings> arg2)
        {
            this.UpdateCadSettings();
            this.SetSelectedCodes();
            this.Refresh();
        }

        private void OnProjectSettingsRefresh(
            object arg1, ISettingsRefreshedEventArgs<ProjectSettings> arg2)
        {
            this.UpdateProjectSettings();
            this.Refresh();
        }

        private void UpdateProjectSettings()
        {
            // Settings are read on first use of Value, not here; with no active project settings
            // the mediator's default unit settings are used.
            this.unitSettings = new Lazy<IUnitSettings>(
                () => this.projectSettingsMediator.Settings != null
                          ? this.projectSettingsMediator.Settings.Current.UnitSettings
                          : this.projectSettingsMediator.DefaultSettings.UnitSettings);
        }

        private void UpdateCadSettings()
        {
            // Active settings yield a writable copy; without them a writable clone of the defaults
            // is made, so later edits do not write into the default instance.
            this.cadSettings =
                new Lazy<CADConversionSettings>(
                () => this.cadSettingsMediator.Settings != null
                          ? this.cadSettingsMediator.Settings.GetWritableSettings()
                          : (CADConversionSettings)((Alrinor.Sprout.Model.IDomainObject)this.cadSettingsMediator.DefaultSettings).CreateWritableClone());

            // All six layer selections are cleared along with the settings swap.
            this.selectedPointLayer = null;
            this.selectedLineLayer = null;
            this.selectedAreaLayer = null;
            this.selectedStringLineLayer = null;
            this.selectedAlignmentLayer = null;
            this.selectedSurfaceLayer = null;
        }

        private void SetSelectedCodes()
        {
            var settings = this.cadSettings.Value;

            // Each code is found by name from the stored setting and falls back to the first entry
            // when no name matches; an empty list makes the indexer throw. The alignment code is
            // chosen from the line code list.
            this.SelectedPointCode = this.PointCodes.FirstOrDefault(c => c.Name == settings.PointCodeInformation)
                                     ?? this.PointCodes[0];

            this.SelectedLineCode = this.LineCodes.FirstOrDefault(c => c.Name == settings.LineCode)
                                    ?? this.LineCodes[0];

            this.SelectedAreaCode = this.AreaCodes.FirstOrDefault(c => c.Name == settings.AreaCode)
                                    ?? this.AreaCodes[0];

            this.SelectedAlignmentCode = this.LineCodes.FirstOrDefault(c => c.Name == settings.AlignmentCode)
                                         ?? this.LineCodes[0];
        }

        private void LoadLayers()
        {
            Dictionary<string, LayerViewModel> layersToDelete;
            List<LayerViewModel> stringLayers;
            IDocumentContext projectDocumentContext;

            try
            {
                // The first layer entry is skipped and always kept. ToDictionary throws
                // ArgumentException on a duplicate name; the list is then cut back to that first
                // entry.
                layersToDelete = this.Layers.Skip(1).ToDictionary(l => l.Name);
            }
            catch (ArgumentException ex)
            {
                Logger.Warn(ex, Resources.CadSettingsViewModel_Load_DuplicatedLayerName);
                layersToDelete = new Dictionary<string, LayerViewModel>();
                var strErrorLayer = this.Layers[0];
                this.Layers.Clear();
                this.Layers.Add(strErrorLayer);
            }

            stringLayers = new List<LayerViewModel>();
            if (this.contextManager.Value.TryGetProjectDocumentContext(out projectDocumentContext))
            {
                // Layers are visited by name; one already shown is taken out of the delete set and
                // only has its colour updated, so its view model instance is kept.
                foreach (var layer in ((ProjectDocumentContext)projectDocumentContext).LayerProvider.ThematicalLayers.OrderBy(l => l.Name))
                {
                    LayerViewModel viewModel;
                    if (layersToDelete.TryGetValue(layer.Name, out viewModel))
                    {
                        layersToDelete.Remove(viewModel.Name);
                        viewModel.UpdateColor(layer);
                        continue;
                    }

                    stringLayers.Add(new LayerViewModel(layer));
                }
            }

            // Leftovers are layers no longer in the project, or all of them when there is no
            // project context; new layers are appended after the survivors.
            this.Layers.RemoveRange(layersToDelete.Values);
            this.Layers.AddRange(stringLayers);
        }

        /// <summary>
        /// The value is written only when active settings exist, and setting.Value is read only in
        /// that case, yet the change notification is always raised for the calling property named
        /// by CallerMemberName.
        /// </summary>
        private void SaveAndNotify<T>(ActiveProjectSettingMediator<T> settingsMediator, Lazy<T> setting, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            where T : PersistenceSettings, new()
        {
            if (settingsMediator.Settings != null)
            {
                settingsMediator.Settings.Update(setting.Value);
            }

            this.NotifyOfPropertyChange(propertyName);
        }

        /// <summary>
        /// The string argument picks the flyout; the matching selected instance is cloned into one
        /// shared field before its flyout opens, and an unknown key opens nothing.
        /// </summary>
        private void OpenCodeAttributesFlyout(object obj)
        {
            if ("Alignment".Equals(obj))
            {
                this.orginalCodeInstance = this.SelectedAlignmentCodeInstance.Clone();
                this.IsAlignmentCodeAttributesFlyoutOpen = true;
                return;
            }

            if ("Points".Equals(obj))
            {
                this.orginalCodeInstance = this.SelectedPointCodeInstance.Clone();
                this.IsPointCodeAttributesFlyoutOpen = true;
                return;
            }

            if ("Lines".Equals(obj))
            {
                this.orginalCodeInstance = this.SelectedLineCodeInstance.Clone();
                this.IsLineCodeAttributesFlyoutOpen = true;
                return;
            }

            if ("Areas".Equals(obj))
            {
                this.orginalCodeInstance = this.SelectedAreaCodeInstance.Clone();
                this.IsAreaCodeAttributesFlyoutOpen = true;
            }
        }

        private void OpenCodeAnnotationFlyout(object obj)
        {
            // The argument is ignored; the four stored point annotations are copied into their
            // properties before the flyout is shown.
            this.PointAnnotation1 = this.cadSettings.Value.PointCodeAnnotation1;
            this.PointAnnotation2 = this.cadSettings.Value.PointCodeAnnotation2;
            this.PointAnnotation3 = this.cadSettings.Value.PointCodeAnnotation3;
            this.PointAnnotation4 = this.cadSettings.Value.PointCodeAnnotation4;
            this.IsPointCodeAnnotationsFlyoutOpen = true;
        }
    }
}
