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
            technicalPointViewModel.PointRoleViewModel.DisplayPredicate = PointRolePredicate;
            technicalPointViewModel.PointRoleViewModel.PropertyChanged += this.OnPointRoleViewModelPropertyChanged;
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
            ExtendedTechnicalPoint extendedTechnicalPoint = technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
            // The overlay is drawn only when the point has at least one local grid coordinate. Any
            // earlier shape with the same id is removed first, so there is one shape per point.
            if (extendedTechnicalPoint != null && this.projectPerspective != null &&
                extendedTechnicalPoint.Position?.LocalGridPosition != null &&
                extendedTechnicalPoint.Position.LocalGridPosition.HasXYOrZ())
            {
#if OTHER_DOMAIN_VERSION
                this.RemoveOverlayShape(technicalPointViewModel.OverlayShapeId);
#endif
#if OTHER_DOMAIN_VERSION
                this.CreateOverlayShape(technicalPointViewModel.OverlayShapeId, technicalPointViewModel.Name, extendedTechnicalPoint.Position.LocalGridPosition, 15, 15);
#endif
            }
            RegisterExtendedPropertyChanged(extendedTechnicalPoint);
            if (technicalPointViewModel.Position.Quality == null)
            {
                return;
            }
            // Extended-property tracking is registered again whenever the position quality
            // changes.
#if OTHER_DOMAIN_VERSION
            technicalPointViewModel.Position.Quality.PropertyChanged += delegate
            {
                this.RegisterExtendedPropertyChanged(extendedTechnicalPoint);
            };
#endif
        }

        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel =
                sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerPropertyViewModel == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            ILayer layer = (ILayer) layerPropertyViewModel.BoxedObject();
#endif
            // Nothing is saved unless the default or locked flag actually differs from the stored
            // layer.
#if OTHER_DOMAIN_VERSION
            if (layerPropertyViewModel.Layer.IsDefault == layerPropertyViewModel.IsDefault &&
                layer.IsLocked == layerPropertyViewModel.IsLocked)
            {
                return;
            }
#endif

            // A read-only layer is cloned so the edit never touches the shared instance; the copy
            // is what gets saved.
#if OTHER_DOMAIN_VERSION
            ILayer layerToModify = layer.CloneIfReadOnly();
#endif
#if OTHER_DOMAIN_VERSION
            layerToModify.IsDefault = layerPropertyViewModel.IsDefault;
#endif
#if OTHER_DOMAIN_VERSION
            layerToModify.IsLocked = layerPropertyViewModel.IsLocked;
#endif
#if OTHER_DOMAIN_VERSION
            projectPerspective.LayerProvider.SaveChanges(null, new List<ILayer> {layerToModify}, null);
#endif
        }

        private void LoadCursor()
        {
            var dictionary = new SharedResourceDictionary {Source = new Uri("ResourceDictionaries/SharedResources.xaml", UriKind.Relative)};
            // The creation cursor is read from the shared resource dictionary through the Cursor
            // of the keyed element.
#if OTHER_DOMAIN_VERSION
            this.cursor = ((FrameworkElement) dictionary[ComponentResources.KeyedResources.PointCreationCursor]).Cursor;
#endif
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
#if OTHER_DOMAIN_VERSION
                this.defaultCodeInfoViewModel =
                    (CodeInfoViewModel) abstractPointViewModel.CodeInfoViewModel;
#endif
                // A remembered code instance belongs to one code name; once the code changes, its
                // attribute values no longer apply, so it is dropped.
#if OTHER_DOMAIN_VERSION
                if (this.defaultCodeInstanceViewModel != null &&
                    this.defaultCodeInfoViewModel?.Name != this.defaultCodeInstanceViewModel.CodeName)
                {
                    this.defaultCodeInstanceViewModel = null;
                }
#endif
                if (this.defaultCodeInfoViewModel != null &&
                    this.defaultCodeInfoViewModel != CodeInfoViewModel.NoCode)
                {
                    // The code instance is rebuilt only when the point has none or its code name
                    // differs from the chosen code; otherwise the user's edits to the existing
                    // instance stay.
#if OTHER_DOMAIN_VERSION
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
#endif
                    // Attributes that the selected code does not define are pruned using this
                    // point's loose-code entries, then the code's missing attributes are added, so
                    // the instance matches the code's attribute set.
                    if (this.defaultCodeInfoViewModel.CodeInfo?.Code != null &&
                        this.looseCodes.TryGetValue(this.SelectedTechnicalPointViewModel,
                            out IDictionary<string, object> looseCodeDictionary))
                    {
                        CodeInstance.PruneAttributes(this.defaultCodeInfoViewModel.CodeInfo.Code,
                            abstractPointViewModel.CodeInstance, looseCodeDictionary);
#if OTHER_DOMAIN_VERSION
                        CodeInstance.AddMissingAttributes(this.defaultCodeInfoViewModel.CodeInfo.Code,
                            abstractPointViewModel.CodeInstance);
#endif
                    }
                }
                // These notifications and the refresh make bindings pick up the replaced instance,
                // since the list is swapped rather than changed in place.
                abstractPointViewModel.NotifyOfPropertyChange("CodeInstance");
                abstractPointViewModel.NotifyOfPropertyChange("CodeInstances");
                ((INotifyPropertyChangedEx)abstractPointViewModel).Refresh();
                // The attributes flyout can open only when there is an instance and the code
                // defines at least one attribute; a code without attributes leaves nothing to
                // edit.
#if OTHER_DOMAIN_VERSION
                this.CanOpenEditCodeAttributesFlyout =
                    abstractPointViewModel.CodeInstances?.Count > 0 && abstractPointViewModel.CodeInfo?.Attributes.Count > 0;
#endif
#if OTHER_DOMAIN_VERSION
                this.CanShowBlock = abstractPointViewModel.IsLocalGridPositionSet() == true;
#endif
            }
            else if (e.PropertyName == "Layer")
            {
                var layerPropertyViewModel = abstractPointViewModel.Layer as LayerViewModelProvider.LayerPropertyViewModel;
                if (layerPropertyViewModel != null)
                {
                    // The layer is watched so that default and lock changes made through the point
                    // are saved to the project's layers.
#if OTHER_DOMAIN_VERSION
                    layerPropertyViewModel.SettingsChanged += this.LayerSettingsChanged;
#endif
                    // The chosen layer is remembered as the default for the next point.
#if OTHER_DOMAIN_VERSION
                    this.defaultLayer = (ILayer) layerPropertyViewModel.BoxedObject();
#endif
                }
            }
            else if (e.PropertyName == "Name")
            {
#if OTHER_DOMAIN_VERSION
                this.defaultPointId = abstractPointViewModel.Name;
#endif
                IAbstractPoint abstractPoint = abstractPointViewModel.BoxedObject() as IAbstractPoint;
                if (abstractPoint != null)
                {
                    // The old name is removed before the new one is added, so the set of taken
                    // names tracks the rename instead of keeping both.
#if OTHER_DOMAIN_VERSION
                    this.existingPointNames.Remove(abstractPoint.Name);
#endif
#if OTHER_DOMAIN_VERSION
                    this.existingPointNames.Add(abstractPointViewModel.Name);
#endif
                }
            }
            // Quality is refreshed after every handled change, because edits to the code, layer or
            // name can affect what it shows.
#if OTHER_DOMAIN_VERSION
            abstractPointViewModel.Position?.Quality?.Refresh();
#endif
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
#if OTHER_DOMAIN_VERSION
            var abstractPointViewModel =
                this.EditCodeAttributesFlyoutViewModel.DataContext as IAbstractPointViewModel;
#endif
#if OTHER_DOMAIN_VERSION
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
#endif
            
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

#if OTHER_DOMAIN_VERSION
            var abstractPointViewModel =
                this.EditPointAnnotationsFlyoutViewModel.DataContext as IAbstractPointViewModel;
#endif
#if OTHER_DOMAIN_VERSION
            if (abstractPointViewModel != null)
            {
                // The annotations are raised as changed even when there are errors, so the point
                // shows what was applied.
                abstractPointViewModel.NotifyOfPropertyChange("Annotations");
            }
#endif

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

#if OTHER_DOMAIN_VERSION
            var abstractPointViewModel =
                this.EditCodeAttributesFlyoutViewModel.DataContext as IAbstractPointViewModel;
#endif
#if OTHER_DOMAIN_VERSION
            if (abstractPointViewModel != null)
            {
                abstractPointViewModel.Refresh();
            }
#endif

            this.IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(this.EditCodeAttributesFlyoutViewModel);
        }

        #endregion
    }
}
