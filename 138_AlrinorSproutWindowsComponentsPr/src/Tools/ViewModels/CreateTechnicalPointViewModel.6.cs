using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

using CodeInfo = Alrinor.Sprout.Dom.Coding.CodeInfo;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateTechnicalPointViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
		#region Methods

        private void InitializeTechnicalPointViewModel(TechnicalPointViewModel technicalPointViewModel)
        {
            if (technicalPointViewModel == null)
            {
                return;
            }
            technicalPointViewModel.Role.DisplayPredicate = PointRolePredicate;
            technicalPointViewModel.Role.PropertyChanged += this.OnPointRoleViewModelPropertyChanged;
            ((IAbstractPointViewModel) technicalPointViewModel).PropertyChanged +=
                this.OnAbstractPointPropertyChanged;
            this.InitializeCode(technicalPointViewModel);
            this.InitializeLayer(technicalPointViewModel, false);
            this.CanOpenEditPointAnnotationsFlyout = true;
            this.EditPointAnnotationsFlyoutViewModel = new EditPointAnnotationsFlyoutViewModel(technicalPointViewModel);
            // An overlay id is assigned only once; keeping an existing id lets the shape be found
            // and replaced later instead of duplicated.
            if (string.IsNullOrEmpty(technicalPointViewModel.OverlayShapeId))
            {
                technicalPointViewModel.OverlayShapeId = Guid.NewGuid().ToString();
            }
            ExtendedTechnicalPoint extendedTechnicalPoint = technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext);
            // The overlay is drawn only when the point has at least one local grid coordinate. Any
            // earlier shape with the same id is removed first, so there is one shape per point.
            if (extendedTechnicalPoint != null && this.projectPerspective != null &&
                extendedTechnicalPoint.Position?.LocalGridPosition != null &&
                extendedTechnicalPoint.Position.LocalGridPosition.HasXYOrZ())
            {
                this.RemoveOverlayShape(technicalPointViewModel.OverlayShapeId);
                this.CreateOverlayShape(technicalPointViewModel.OverlayShapeId, technicalPointViewModel.Name, extendedTechnicalPoint.Position.LocalGridPosition, 15, 15);
            }
            RegisterExtendedPropertyChanged(extendedTechnicalPoint);
            if (technicalPointViewModel.Position.Quality == null)
            {
                return;
            }
            // Extended-property tracking is registered again whenever the position quality
            // changes.
            technicalPointViewModel.Position.Quality.PropertyChanged += delegate
            {
                this.RegisterExtendedPropertyChanged(extendedTechnicalPoint);
            };
        }

        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel =
                sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerPropertyViewModel == null)
            {
                return;
            }

            ILayer layer = (ILayer) layerPropertyViewModel.BoxedObject();
            // Nothing is saved unless the default or locked flag actually differs from the stored
            // layer.
            if (layerPropertyViewModel.Layer.IsDefault == layerPropertyViewModel.IsDefault &&
                layer.IsLocked == layerPropertyViewModel.IsLocked)
            {
                return;
            }

            // A read-only layer is cloned so the edit never touches the shared instance; the copy
            // is what gets saved.
            ILayer layerToModify = layer.CloneIfReadOnly();
            layerToModify.IsDefault = layerPropertyViewModel.IsDefault;
            layerToModify.IsLocked = layerPropertyViewModel.IsLocked;
            projectPerspective.LayerProvider.SaveChanges(null, new List<ILayer> {layerToModify}, null);
        }

        private void LoadCursor()
        {
            var dictionary = new SharedResourceDictionary {Source = new Uri("ResourceDictionaries/SharedResources.xaml")};
            // The creation cursor is read from the shared resource dictionary through the Cursor
            // of the keyed element.
            this.cursor = ((FrameworkElement) dictionary[ComponentResources.KeyedResources.PointCreationCursor]).Cursor;
        }

        private void OnAbstractPointPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IAbstractPointViewModel abstractPointViewModel = sender as IAbstractPointViewModel;
            if (abstractPointViewModel == null)
            {
                return;
            }
            if (e.PropertyName == "CodeInfoViewModel")
            {
                this.InitializeLayer(this.SelectedTechnicalPointViewModel, true);
                // The cached code info follows the point's current selection, so the next point
                // created starts with the same code.
                this.defaultCodeInfoViewModel =
                    (CodeInfoViewModel) abstractPointViewModel.CodeInfoViewModel;
                // A remembered code instance belongs to one code name; once the code changes, its
                // attribute values no longer apply, so it is dropped.
                if (this.defaultCodeInstanceViewModel != null &&
                    this.defaultCodeInfoViewModel.Name != this.defaultCodeInstanceViewModel.CodeName)
                {
                    this.defaultCodeInstanceViewModel = null;
                }
                if (this.defaultCodeInfoViewModel != null &&
                    this.defaultCodeInfoViewModel != CodeInfoViewModel.NoCode)
                {
                    // The code instance is rebuilt only when the point has none or its code name
                    // differs from the chosen code; otherwise the user's edits to the existing
                    // instance stay.
                    if (abstractPointViewModel.CodeInstances == null ||
                        abstractPointViewModel.CodeInstances.Count == 0 ||
                        this.defaultCodeInfoViewModel.Name != abstractPointViewModel.CodeInstance?.CodeName)
                    {
                        ICodeInstance codeInstance;
                        if (this.defaultCodeInstanceViewModel != null)
                        {
                            // Pending edits are committed before cloning, so the clone carries the
                            // latest attribute values into the new point without sharing the
                            // instance between points.
                            this.defaultCodeInstanceViewModel.Commit();
                            codeInstance = (ICodeInstance) this.defaultCodeInstanceViewModel.BoxedObject().Clone();
                        }
                        else
                        {
                            codeInstance = new CodeInstance(this.defaultCodeInfoViewModel.Name);
                        }
                        this.defaultCodeInstanceViewModel =
                            abstractPointViewModel.TryBoxAdditional<ICodeInstance>(codeInstance) as CodeInstanceViewModel;
                        // The point keeps exactly one code instance, the default one, replacing
                        // any earlier list.
                        abstractPointViewModel.CodeInstances =
                            new List<ICodeInstance> {(ICodeInstance) this.defaultCodeInstanceViewModel};
                    }
                    // Attributes that the selected code does not define are pruned using this
                    // point's loose-code entries, then the code's missing attributes are added, so
                    // the instance matches the code's attribute set.
                    if (this.defaultCodeInfoViewModel.CodeInfo?.Code != null &&
                        this.looseCodes.TryGetValue(this.SelectedTechnicalPointViewModel,
                            out IDictionary<string, object> looseCodeDictionary))
                    {
                        CodeInstance.PruneAttributes(this.defaultCodeInfoViewModel.CodeInfo.Code,
                            abstractPointViewModel.CodeInstance, looseCodeDictionary);
                        CodeInstance.AddMissingAttributes(this.defaultCodeInfoViewModel.CodeInfo.Code,
                            abstractPointViewModel.CodeInstance);
                    }
                }
                // These notifications and the refresh make bindings pick up the replaced instance,
                // since the list is swapped rather than changed in place.
                abstractPointViewModel.NotifyOfPropertyChange("CodeInstance");
                abstractPointViewModel.NotifyOfPropertyChange("CodeInstances");
                abstractPointViewModel.Refresh();
                // The attributes flyout can open only when there is an instance and the code
                // defines at least one attribute; a code without attributes leaves nothing to
                // edit.
                this.CanOpenEditCodeAttributesFlyout =
                    abstractPointViewModel.CodeInstances?.Count > 0 && abstractPointViewModel.CodeInfo?.Attributes.Count > 0;
                this.CanShowBlock = abstractPointViewModel.IsLocalGridPositionSet() == true;
            }
            else if (e.PropertyName == "Layer")
            {
                var layerPropertyViewModel = abstractPointViewModel.Layer as LayerViewModelProvider.LayerPropertyViewModel;
                if (layerPropertyViewModel != null)
                {
                    // The layer is watched so that default and lock changes made through the point
                    // are saved to the project's layers.
                    layerPropertyViewModel.SettingsChanged += this.LayerSettingsChanged;
                    // The chosen layer is remembered as the default for the next point.
                    this.defaultLayer = (ILayer) layerPropertyViewModel.BoxedObject();
                }
            }
            else if (e.PropertyName == "Name")
            {
                this.defaultPointId = abstractPointViewModel.Name;
                IAbstractPoint abstractPoint = abstractPointViewModel.BoxedObject() as IAbstractPoint;
                if (abstractPoint != null)
                {
                    // The old name is removed before the new one is added, so the set of taken
                    // names tracks the rename instead of keeping both.
                    this.existingPointNames.Remove(abstractPoint.Name);
                    this.existingPointNames.Add(abstractPointViewModel.Name);
                }
            }
            // Quality is refreshed after every handled change, because edits to the code, layer or
            // name can affect what it shows.
            abstractPointViewModel.Position?.Quality?.Refresh();
        }

        private void OnAcceptEditCodeAttributesFlyout(object obj)
        {
            if (this.EditCodeAttributesFlyoutViewModel == null)
            {
                return;
            }

            // The values are applied before errors are checked, so the point is refreshed and its
            // validation errors re-raised even when the flyout stays open.
            this.EditCodeAttributesFlyoutViewModel.OnOk(obj);
            var abstractPointViewModel =
                this.EditCodeAttributesFlyoutViewModel.DataContext as IAbstractPointViewModel;
            if (abstractPointViewModel != null)
            {
                this.defaultCodeInstanceViewModel =
                    abstractPointViewModel.CodeInstance as CodeInstanceViewModel;
                abstractPointViewModel.Refresh();

                // Error notifications are raised for every validated property, because new
                // attribute values can change which properties are invalid.
                foreach (string item in abstractPointViewModel.ValidationContext.GetValidatedProperties(abstractPointViewModel))
                {
                    abstractPointViewModel.NotifyOfErrorChange(item);
                }
            }
            
            // The flyout closes only when it has no errors, so the user can correct invalid input.
            if (!this.EditCodeAttributesFlyoutViewModel.HasErrors)
            {
                this.IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(this.EditCodeAttributesFlyoutViewModel);
            }
        }

        private void OnAcceptEditPointAnnotationsFlyout(object obj)
        {
            if (this.EditPointAnnotationsFlyoutViewModel == null)
            {
                return;
            }

            this.EditPointAnnotationsFlyoutViewModel.OnOk(obj);

            var abstractPointViewModel =
                this.EditPointAnnotationsFlyoutViewModel.DataContext as IAbstractPointViewModel;
            if (abstractPointViewModel != null)
            {
                // The annotations are raised as changed even when there are errors, so the point
                // shows what was applied.
                abstractPointViewModel.NotifyOfPropertyChange("Annotations");
            }

            if (this.EditPointAnnotationsFlyoutViewModel.HasErrors)
            {
                return;
            }

            this.IsEditPointAnnotationsFlyoutOpen = DeactivateFlyout(this.EditPointAnnotationsFlyoutViewModel);
        }

        private void OnCancelEditCodeAttributesFlyout(object obj)
        {
            if (this.EditCodeAttributesFlyoutViewModel == null)
            {
                return;
            }

            // After cancel the point is refreshed so bindings show its values again, and the
            // flyout always closes.
            this.EditCodeAttributesFlyoutViewModel.OnCancel(obj);

            var abstractPointViewModel =
                this.EditCodeAttributesFlyoutViewModel.DataContext as IAbstractPointViewModel;
            if (abstractPointViewModel != null)
            {
                abstractPointViewModel.Refresh();
            }

            this.IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(this.EditCodeAttributesFlyoutViewModel);
        }

        #endregion
    }
}
