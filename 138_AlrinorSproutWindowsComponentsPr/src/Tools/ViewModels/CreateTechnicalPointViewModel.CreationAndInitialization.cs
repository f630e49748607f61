using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateTechnicalPointViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Builds an in-memory point with a Z-dimension position and a mean error of 1, marked as
        /// user-entered and stamped with the local time. It then becomes the selected view model
        /// and is appended to the list.
        /// </summary>
        private void CreateAndSelectTechnicalPoint(IPoint3 point, ICoordinateReferenceSystem coordinateReferenceSystem, string pointId, PointRole pointRole)
        {
            TechnicalPoint technicalPoint = new TechnicalPoint
            {
                Position = new Position(coordinateReferenceSystem, point)
                {
#if OTHER_DOMAIN_VERSION
                    DimensionKind = DimensionKind.Z,
                    Quality = new Quality()
                    {
                        MeanError = 1D
                    }
#endif
                },
                PointRole = pointRole,
                AbstractPoint = new AbstractPoint(pointId),
                DataSource = DataSource.UserEntered,
                DateTime = DateTime.Now
            };

            SelectedTechnicalPointViewModel = SproutDomainViewModel.TryBox<TechnicalPointViewModel>(technicalPoint);
            TechnicalPointViewModels.Add(SelectedTechnicalPointViewModel);
        }

        /// <summary>
        /// Picks a unique name for a new point and reserves it in existingPointNames, so two calls
        /// in a row never return the same name.
        /// </summary>
        private string CreateNewPointId(string nameForCreatedPoint)
        {
            string baseName = null;
            // A requested name that is already taken becomes the base to number from. A free name
            // is not used as the base, so numbering continues from the most recently created
            // library point instead.
            if (existingPointNames.Contains(nameForCreatedPoint))
            {
                baseName = nameForCreatedPoint;
            }

            if (string.IsNullOrEmpty(baseName))
            {
                // Newest by DateTime wins. With no library points baseName stays null, and
                // GetNextName is given CreatePoint_NewPointOne as its fallback.
#if OTHER_DOMAIN_VERSION
                TechnicalPoint lastCreatedPoint = DocumentContext.LibraryTechnicalPoints
                    .OrderByDescending(p => p.DateTime)
                    .FirstOrDefault();
#endif
#if OTHER_DOMAIN_VERSION
                baseName = lastCreatedPoint?.Name;
#endif
            }

            string nextName = NumberedNameBuilder.GetNextName(baseName, existingPointNames,
                Resources.CreatePoint_NewPointOne);
            // Reserving the name here keeps the next call from handing it out again before the
            // point is committed.
            existingPointNames.Add(nextName);

            return nextName;
        }

        private void CreateOverlayShape(string label, string id, IPoint3 position, double width, double height)
        {
            // An overlay needs a position and finite sizes, so when any is missing nothing is
            // drawn and no overlay is replaced.
            if (position == null)
            {
                return;
            }

            if (double.IsNaN(width))
            {
                return;
            }

            if (double.IsNaN(height))
            {
                return;
            }

            // SingleOrDefault throws if more than one layer matches. The rectangle constructor
            // dereferences drawingTemplateLayer, so a project without a drawing template layer
            // fails here.
#if OTHER_DOMAIN_VERSION
            IPredefinedLayer drawingTemplateLayer = projectPerspective.PredefinedLayers.SingleOrDefault(q => PredefinedLayerDefinitions.IsDrawingTemplateLayer(q.Id));
#endif

#if OTHER_DOMAIN_VERSION
            IPredefinedLayer labelLayer =
                (IPredefinedLayer)projectPerspective.AvailableLayerDefinitions.SingleOrDefault(q => q.Id == PredefinedLayerDefinitions.Label);
#endif

#if OTHER_DOMAIN_VERSION
            ShapeManager shapeManager = ShapeManager.Instance;
#endif
            List<OverlayShape> overlayShapes = new List<OverlayShape>();
#if OTHER_DOMAIN_VERSION
            overlayShapes.Add(new OverlayRectangle(width, height, position, drawingTemplateLayer,
                drawingTemplateLayer.GetStyle())
            { Id = id });
#endif
            // Rectangle and label share the same Id so that they are shown together as one virtual
            // preview.
#if OTHER_DOMAIN_VERSION
            overlayShapes.Add(new OverlayLabel(string.IsNullOrEmpty(label) ? WorkspaceResources.EntityLabel_Unknown : label, position, labelLayer) { Id = id });
#endif
#if OTHER_DOMAIN_VERSION
            shapeManager.ShowVirtualOverlayShapes(overlayShapes);
#endif
        }

        private void InitializeCode(TechnicalPointViewModel technicalPointViewModel)
        {
            ICodeInstance codeInstance = technicalPointViewModel.AbstractPoint.CodeInstances?.FirstOrDefault();
            IAbstractPointViewModel abstractPointViewModel = (IAbstractPointViewModel)technicalPointViewModel.AbstractPoint;

            // NoCode is always first, followed by the point codes sorted by code.
            BindableCollection<object> availableCodes = new BindableCollection<object> { CodeInfoViewModel.NoCode };

#if OTHER_DOMAIN_VERSION
            availableCodes.AddRange(
                GetInstance<CodeViewModelProvider>().PointCodes.OrderBy(code => code.Code));
#endif

            ICodeContainer codeContainer = (ICodeContainer)abstractPointViewModel;
            codeContainer.AvailableCodes = availableCodes;

            // An existing code choice is kept. Otherwise the first code instance is matched by
            // CodeId. When no listed code matches, a placeholder for that CodeId is added to the
            // list so the stored code is not lost.
#if OTHER_DOMAIN_VERSION
            if (CodeInfoViewModel.GetCode(abstractPointViewModel) == null)
            {
                if (codeInstance != null)
                {
                    codeContainer.Code = codeContainer.AvailableCodes.FirstOrDefault(code => code is CodeInfoViewModel codeInfo && codeInfo.CodeId == codeInstance.CodeId);
                    if (CodeInfoViewModel.GetCode(abstractPointViewModel) == null)
                    {
                        CodeInfoViewModel codeInfoViewModel = new CodeInfoViewModel(codeInstance.CodeId);
                        codeContainer.AvailableCodes.Add(codeInfoViewModel);
                        codeContainer.Code = codeInfoViewModel;
                    }
                }
                else
                {
                    // A point without any code instance gets the screen's default code.
                    codeContainer.Code = defaultCodeInfoViewModel;
                }
            }
#endif

            // TryAdd keeps the first entry for a view model, so loose codes from a repeated
            // initialization are ignored.
#if OTHER_DOMAIN_VERSION
            looseCodes.TryAdd(technicalPointViewModel, CodeInfoViewModel.GetLooseCodes(codeInstance, CodeInfoViewModel.GetCode(abstractPointViewModel)));
#endif
            // This runs after Code is settled, so the reprocessing sees the final choice.
#if OTHER_DOMAIN_VERSION
            abstractPointViewModel.ReprocessCodeInfoForCurrentCode();
#endif

#if OTHER_DOMAIN_VERSION
            IPointInfo pointInfo = technicalPointViewModel.PointInfo;
#endif

#if OTHER_DOMAIN_VERSION
            if (pointInfo != null)
            {
                technicalPointViewModel.Annotation1 = pointInfo.Annotation1;
                technicalPointViewModel.Annotation2 = pointInfo.Annotation2;
                technicalPointViewModel.Annotation3 = pointInfo.Annotation3;
                technicalPointViewModel.Annotation4 = pointInfo.Annotation4;
                technicalPointViewModel.Note = pointInfo.Note;
            }
#endif

            // PointInfo is added again before each leaf property, so the path holds three parallel
            // branches, Name, DateTime and Remark, rather than one nested chain.
            ValidationTargetPath validationTargetPath = new ValidationTargetPath(ObjectPath.Create<ITechnicalPoint, IAbstractPoint>(point => point.AbstractPoint));

#if OTHER_DOMAIN_VERSION
            validationTargetPath.AddProperty(nameof(IAbstractPoint.PointInfo));
#endif
#if OTHER_DOMAIN_VERSION
            validationTargetPath.AddProperty(nameof(PointInfo.Name));
#endif
#if OTHER_DOMAIN_VERSION
            validationTargetPath.AddProperty(nameof(IAbstractPoint.PointInfo));
#endif
#if OTHER_DOMAIN_VERSION
            validationTargetPath.AddProperty(nameof(PointInfo.DateTime));
#endif
#if OTHER_DOMAIN_VERSION
            validationTargetPath.AddProperty(nameof(IAbstractPoint.PointInfo));
#endif
#if OTHER_DOMAIN_VERSION
            validationTargetPath.AddProperty(nameof(PointInfo.Remark));
#endif

            ValidationRuleContainer validationRuleContainer = new ValidationRuleContainer(technicalPointViewModel, () => Resources.CreatePoint_Validation_InvalidName, validationTargetPath);

            abstractPointViewModel.ValidationContext.ValidationRules.Add(validationRuleContainer);

            abstractPointViewModel.ValidationContext.ValidationRules.Add(ValidationRuleContainer.Simple(technicalPointViewModel, nameof(technicalPointViewModel.DateTime), () => Resources.CreatePoint_Validation_InvalidDate));

#if OTHER_DOMAIN_VERSION
            CanOpenEditCodeAttributesFlyout =
                abstractPointViewModel.HasAttributesToShowInEditor();
#endif
            EditCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel(codeContainer);
#if OTHER_DOMAIN_VERSION
            CanShowBlock = abstractPointViewModel.IsBlockShowable();
#endif
        }

        private void InitializeLayer(TechnicalPointViewModel technicalPointViewModel, bool ignoreSelection)
        {
            IAbstractPointViewModel abstractPointViewModel = (IAbstractPointViewModel)technicalPointViewModel.AbstractPoint;
#if OTHER_DOMAIN_VERSION
            CodeInfoViewModel code = CodeInfoViewModel.GetCode(abstractPointViewModel);
#endif
            ILayer technicalPointLayer = layerFactory.GetDefaultLayer(technicalPointViewModel);
            ILayer layer = (abstractPointViewModel.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel)?.Layer;

            // Precedence for choosing the layer is as follows. Unless the selection is ignored, a
            // layer the user already chose wins. Next comes the point's own LayerId, then the
            // layer from the code's layout, then defaultLayer, and finally the technical point
            // default layer.
            if (ignoreSelection || layer == null)
            {
#if OTHER_DOMAIN_VERSION
                if (abstractPointViewModel.LayerId != null)
                {
                    layer = layerProvider.Layers.FirstOrDefault(l => l.Id == abstractPointViewModel.LayerId) ?? defaultLayer ?? technicalPointLayer;
                }
                else if (code != null && code != CodeInfoViewModel.NoCode && code.Code != null)
                {
                    layer = layerProvider.Layers.FirstOrDefault(l => l.Id == code.Code?.Layout?.LayerId) ?? defaultLayer ?? technicalPointLayer;
                }
                else
                {
                    layer = defaultLayer ?? technicalPointLayer;
                }
#endif
            }

            BindableCollection<object> thematicLayers = (BindableCollection<object>)abstractPointViewModel.Layers;

            // Notifications are suspended during the rebuild, so the bound list refreshes once
            // instead of once per add.
            thematicLayers.IsNotifying = false;
            thematicLayers.Clear();
            // The technical point layer always sits at index 0, so thematicLayers[0] is a valid
            // fallback.
            thematicLayers.Add(new LayerViewModelProvider.LayerPropertyViewModel(technicalPointLayer));
#if OTHER_DOMAIN_VERSION
            thematicLayers.AddRange(GetInstance<LayerViewModelProvider>().ThematicLayers.ToList());
#endif
            thematicLayers.IsNotifying = true;
            thematicLayers.Refresh();

            // If the chosen layer is not in the list, the first entry, the technical point layer,
            // is selected instead.
            abstractPointViewModel.SelectedLayer = thematicLayers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault(q => q.Layer == layer) ?? thematicLayers[0];
            LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel = (LayerViewModelProvider.LayerPropertyViewModel)abstractPointViewModel.SelectedLayer;
            // The handler is attached on every call and is never detached here, so repeated calls
            // on the same selection subscribe it more than once.
#if OTHER_DOMAIN_VERSION
            layerPropertyViewModel.SettingsChanged += LayerSettingsChanged;
#endif
        }
    }
}
