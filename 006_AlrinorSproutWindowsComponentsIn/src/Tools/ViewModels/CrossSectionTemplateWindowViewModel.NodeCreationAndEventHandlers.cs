using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;

/// <summary>
/// ViewModel for the <see cref="CrossSectionTemplateWindow"/>.
/// </summary>
public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel
{
    #region Methods
 
    /// <summary>
    /// Builds one material node from the component templates grouped under the same material label.
    /// Returns null for an empty label or an empty group, so callers can skip undefined materials.
    /// </summary>
    private NodeViewModel CreateCrossSectionComponentTemplateNodeViewModel(
        IGrouping<string, CrossSectionComponentTemplateGridViewModel> group)
    {
        // Skip undefined Material
        if (string.IsNullOrEmpty(group.Key) ||
            !group.Any())
        {
            return null;
        }

        // The node wraps the first grid view model of the group, even when that entry has no
        // component template or no points.
        NodeViewModel materialNodeViewModel = null;
        var materialConstructionPoints = new List<CrossSectionConstructionPointGridViewModel>();
        CrossSectionComponentTemplateGridViewModel centerlinePointCrossSectionComponentTemplateGridViewModel = null;

        foreach (var crossSectionComponentTemplateGridViewModel in group)
        {
            if (materialNodeViewModel == null)
            {
                materialNodeViewModel = new NodeViewModel<CrossSectionComponentTemplateGridViewModel>(crossSectionComponentTemplateGridViewModel);
            }

            if (crossSectionComponentTemplateGridViewModel.CrossSectionComponentTemplate == null)
            {
                continue;
            }

            // A component without points can only donate the centerline point's template data. It
            // is used only if no construction point has been collected yet, so a later empty
            // component does not replace the first one.
            if (crossSectionComponentTemplateGridViewModel.CrossSectionComponentTemplate.Points.Count == 0)
            {
                if (materialConstructionPoints.Count == 0)
                {
                    centerlinePointCrossSectionComponentTemplateGridViewModel = crossSectionComponentTemplateGridViewModel;
                }

                continue;
            }

            // The predecessor chain restarts for each component, so points are linked only within
            // their own component and never across components.
            CrossSectionConstructionPointGridViewModel predecessor = null;

            // The index is taken before null points are skipped, so the point index given to the
            // grid view model stays the position in the template's Points list.
            for (var indexOfPoint = 0; indexOfPoint < crossSectionComponentTemplateGridViewModel.CrossSectionComponentTemplate.Points.Count; indexOfPoint++)
            {
                var crossSectionConstructionPoint = crossSectionComponentTemplateGridViewModel.CrossSectionComponentTemplate.Points[indexOfPoint];

                if (crossSectionConstructionPoint == null)
                {
                    continue;
                }

                var crossSectionConstructionPointGridViewModel = CreateCrossSectionConstructionPointGridViewModel(
                    crossSectionComponentTemplateGridViewModel.CrossSectionTemplate,
                    crossSectionComponentTemplateGridViewModel.CrossSectionComponentTemplate,
                    crossSectionConstructionPoint,
                    crossSectionComponentTemplateGridViewModel.IndexCrossSectionComponentTemplate,
                    indexOfPoint,
                    crossSectionComponentTemplateGridViewModel.SideOfAlignment,
                    crossSectionComponentTemplateGridViewModel.SideOfAlignmentPosition,
                    ref predecessor);

                materialConstructionPoints.Add(crossSectionConstructionPointGridViewModel);
            }
        }

        // With no construction points the node has no children and no centerline point is
        // synthesised.
        if (materialConstructionPoints.Count == 0)
        {
            return materialNodeViewModel;
        }

        // The synthetic centerline point is built and spliced into the predecessor chain before
        // the references are initialised, so it takes part in them. GetCenterlinePoint may return
        // null.
        InfrastructureDataMediator.InitializeReferences(
            materialConstructionPoints,
            GetCenterlinePoint(
                materialConstructionPoints,
                centerlinePointCrossSectionComponentTemplateGridViewModel));

        foreach (var crossSectionConstructionPointGridViewModel in materialConstructionPoints)
        {
            // Centerline points that belong to a left or right component are left out of the tree.
            // A centerline point with an undefined side is still listed.
            if (crossSectionConstructionPointGridViewModel.IsPointOnCenterline && crossSectionConstructionPointGridViewModel.ComponentSideOfAlignment != SideOfAlignment.Undefined)
            {
                continue;
            }

            materialNodeViewModel?.Children.Add(new NodeViewModelWithErrorInfo<CrossSectionConstructionPointGridViewModel>(crossSectionConstructionPointGridViewModel));
        }

        // Notification is enabled only after every point is linked and referenced. Turning it on
        // earlier would raise PropertyChanged and GeometryChanged while the chain is only half
        // built.
        foreach (var crossSectionConstructionPointGridViewModel in materialConstructionPoints)
        {
            crossSectionConstructionPointGridViewModel.IsNotifying = true;
        }

        return materialNodeViewModel;
    }

    /// <summary>
    /// Creates a point grid view model with notification switched off and links it after the
    /// previous point. The ref parameter then advances to the new point, so successive calls form a
    /// chain in creation order.
    /// </summary>
    private CrossSectionConstructionPointGridViewModel CreateCrossSectionConstructionPointGridViewModel(
    ICrossSectionTemplate template,
    ICrossSectionComponentTemplate crossSectionComponentTemplate,
    ICrossSectionConstructionPoint crossSectionConstructionPoint,
    int indexCrossSectionComponentTemplate,
    int indexCrossSectionConstructionPoint,
    SideOfAlignment sideOfAlignment,
    int sideOfAlignmentPosition,
    ref CrossSectionConstructionPointGridViewModel predecessor)
    {
        var crossSectionConstructionPointGridViewModel = CreateCrossSectionConstructionPointGridViewModel(
            template,
            crossSectionComponentTemplate,
            crossSectionConstructionPoint,
            indexCrossSectionComponentTemplate,
            indexCrossSectionConstructionPoint,
            false,
            sideOfAlignment,
            sideOfAlignmentPosition);

        crossSectionConstructionPointGridViewModel.IsNotifying = false;

        // The first point of a chain keeps whatever Predecessor the producer gave it.
        if (predecessor != null)
        {
            crossSectionConstructionPointGridViewModel.Predecessor = predecessor;
        }

        predecessor = crossSectionConstructionPointGridViewModel;

        return crossSectionConstructionPointGridViewModel;
    }

    private CrossSectionConstructionPointGridViewModel CreateCrossSectionConstructionPointGridViewModel(
        ICrossSectionTemplate template,
        ICrossSectionComponentTemplate crossSectionComponentTemplate,
        ICrossSectionConstructionPoint crossSectionConstructionPoint,
        int indexCrossSectionComponentTemplate,
        int indexCrossSectionConstructionPoint,
        bool isPointOnCenterLine,
        SideOfAlignment sideOfAlignment,
        int sideOfAlignmentPosition)
    {
        // Every point view model, the synthetic centerline included, is subscribed here, so edits
        // reach OnPropertyChanged and OnGeometryChanged.
        var crossSectionConstructionPointGridViewModel = InfrastructureDataProducer.CreateCrossSectionConstructionPointGridViewModel(
            template,
            crossSectionComponentTemplate,
            crossSectionConstructionPoint,
            indexCrossSectionComponentTemplate,
            indexCrossSectionConstructionPoint,
            isPointOnCenterLine,
            sideOfAlignment,
            sideOfAlignmentPosition);

        crossSectionConstructionPointGridViewModel.PropertyChanged += OnPropertyChanged;
        crossSectionConstructionPointGridViewModel.GeometryChanged += OnGeometryChanged;

        return crossSectionConstructionPointGridViewModel;
    }

    /// <summary>
    /// Starts from the last PointId the user typed (see OnPropertyChanged) and numbers on from it.
    /// Names already used in the component are skipped, and null or empty names are ignored.
    /// </summary>
    private string CreateNewPointId(ICrossSectionComponentTemplate crossSectionComponentTemplate)
    {
        var nextName = defaultPointId;

        return NumberedNameBuilder.GetNextName(
            nextName,
            crossSectionComponentTemplate.Points
                .Select(x => x.Name)
                .WhereNotNullOrEmpty()
                .ToHashSet(), nextName);
    }

    /// <summary>
    /// Returns null only when there is neither a predecessor at the centerline index nor a
    /// point-less component to attach the centerline to.
    /// </summary>
    private CrossSectionConstructionPointGridViewModel GetCenterlinePoint(
        IReadOnlyList<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPointGridViewModels,
        CrossSectionComponentTemplateGridViewModel defaultCrossSectionComponentTemplateGridViewModel)
    {
        var indexCenterline = GetIndexCenterline(crossSectionConstructionPointGridViewModels, out var predecessorCrossSectionConstructionPointGridViewModel, out var successorCrossSectionConstructionPointGridViewModel);

        if (predecessorCrossSectionConstructionPointGridViewModel == null && defaultCrossSectionComponentTemplateGridViewModel == null)
        {
            return null;
        }

        // The name is built from the centerline resource and made unique against the material's
        // existing point names. The point sits at the origin.
        var centerlinePoint = new CrossSectionConstructionPoint
        {
            Name = NumberedNameBuilder.GetNextName(
                string.Empty,
                crossSectionConstructionPointGridViewModels
                    .Select(viewModel => viewModel.Name)
                    .ToHashSet(),
                Properties.Resources.CrossSection_ConstructionPoint_Centerline),
            Position = Vector2D.Zero
        };

        var centerlineGridViewModel = predecessorCrossSectionConstructionPointGridViewModel == null
            ? CreateCrossSectionConstructionPointGridViewModel(
                defaultCrossSectionComponentTemplateGridViewModel.CrossSectionTemplate,
                defaultCrossSectionComponentTemplateGridViewModel.CrossSectionComponentTemplate,
                centerlinePoint,
                defaultCrossSectionComponentTemplateGridViewModel.IndexCrossSectionComponentTemplate,
                0,
                true,
                defaultCrossSectionComponentTemplateGridViewModel.SideOfAlignment,
                defaultCrossSectionComponentTemplateGridViewModel.SideOfAlignmentPosition)
            : CreateCrossSectionConstructionPointGridViewModel(
                predecessorCrossSectionConstructionPointGridViewModel.CrossSectionTemplate,
                predecessorCrossSectionConstructionPointGridViewModel.CrossSectionComponentTemplate,
                centerlinePoint,
                predecessorCrossSectionConstructionPointGridViewModel.IndexCrossSectionComponentTemplate,
                predecessorCrossSectionConstructionPointGridViewModel.CrossSectionComponentTemplate.Points.Count < indexCenterline
                    ? predecessorCrossSectionConstructionPointGridViewModel.CrossSectionComponentTemplate.Points.Count - 1
                    : indexCenterline,
                true,
                predecessorCrossSectionConstructionPointGridViewModel.ComponentSideOfAlignment,
                predecessorCrossSectionConstructionPointGridViewModel.ComponentSidePosition);

        // Inserts the centerline between the two neighbours: successor, then centerline, then
        // predecessor. When both neighbours are the same point, only the centerline link is set,
        // so no point becomes its own predecessor.
        if (predecessorCrossSectionConstructionPointGridViewModel != null)
        {
            if (successorCrossSectionConstructionPointGridViewModel != null)
            {
                centerlineGridViewModel.Predecessor = successorCrossSectionConstructionPointGridViewModel;
            }

            if (predecessorCrossSectionConstructionPointGridViewModel != successorCrossSectionConstructionPointGridViewModel)
            {
                predecessorCrossSectionConstructionPointGridViewModel.Predecessor = centerlineGridViewModel;
            }
        }

        return centerlineGridViewModel;
    }

    /// <summary>
    /// A material is eligible only if it has a label and its selected material is not already used
    /// by another component of the current template. The comparison is trimmed and
    /// case-insensitive, so " Asphalt" and "asphalt" count as duplicates.
    /// </summary>
    private bool HasEligibleMaterial(CrossSectionComponentTemplateGridViewModel crossSectionComponentTemplateGridViewModel)
    {
#if OTHER_DOMAIN_VERSION
        if (string.IsNullOrEmpty(crossSectionComponentTemplateGridViewModel?.Material?.Label))
        {
            return false;
        }
#endif

        return !crossSectionTemplateNodeViewModel.Children
            .OfType<NodeViewModel<CrossSectionComponentTemplateGridViewModel>>()
            .Where(x => x.Value != crossSectionComponentTemplateGridViewModel)
            .Select(x => x.Value.Material)
            .ContainsTrimmed(crossSectionComponentTemplateGridViewModel.Material, StringComparison.InvariantCultureIgnoreCase);
    }

    private void Initialize()
    {
        crossSectionTemplate = InfrastructureManagerContext.GetCrossSectionTemplate(out _);

#if OTHER_DOMAIN_VERSION
        DisplayName = crossSectionTemplate != null
            ? crossSectionTemplate.Translate(InfrastructureManagerContext).Label
            : DefaultDisplayName;
#endif
        elligibleMaterialValidator = HasEligibleMaterial;

        // The flag is set once any component of the template is referenced by at least one road.
        // The loop stops at the first such component, and renaming is then disabled.
        var crossSectionTemplateIsDefault = false;
        if (crossSectionTemplate != null)
        {
            foreach (var crossSectionComponentTemplate in crossSectionTemplate.Components)
            {
#if OTHER_DOMAIN_VERSION
                if (ProjectDocumentContext.CrossSectionComponentTemplateToRoad[crossSectionComponentTemplate].Count <= 0)
                {
                    continue;
                }
#endif

                crossSectionTemplateIsDefault = true;
                break;
            }
        }

        CanEditCrossSectionComponentTemplateName = !crossSectionTemplateIsDefault;
    }

    /// <summary>
    /// Any geometry edit redraws the view and refreshes IsDirty and IsValid. The changed point is
    /// selected only when it has both a construction point and ERef.
    /// </summary>
    private void OnGeometryChanged(object sender, EventArgs e)
    {
#if OTHER_DOMAIN_VERSION
        ControlHost.InvalidateVisual(true);
        Refresh("IsDirty");
        Refresh("IsValid");
#endif

        var crossSectionConstructionPointGridViewModel = sender as CrossSectionConstructionPointGridViewModel;

        if (crossSectionConstructionPointGridViewModel?.CrossSectionConstructionPoint == null ||
            crossSectionConstructionPointGridViewModel.ERef == null)
        {
            return;
        }

#if OTHER_DOMAIN_VERSION
        Select(new ObjectProvider<ICrossSectionConstructionPoint>(
            crossSectionConstructionPointGridViewModel.CrossSectionConstructionPoint,
            crossSectionConstructionPointGridViewModel.ObjectProvider?.Provider));
#endif
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var crossSectionConstructionPointGridViewModel = sender as CrossSectionConstructionPointGridViewModel;
        if (crossSectionConstructionPointGridViewModel == null)
        {
            return;
        }

        // Empty ids are ignored, so the last non-empty PointId typed is kept as the seed for the
        // next new point id.
        if (string.IsNullOrEmpty(crossSectionConstructionPointGridViewModel.PointId))
        {
            return;
        }

        if (e.PropertyName != nameof(CrossSectionConstructionPointGridViewModel.PointId))
        {
            return;
        }

        defaultPointId = crossSectionConstructionPointGridViewModel.PointId;
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        SetDefaultCamera();
#if OTHER_DOMAIN_VERSION
        ControlHost.InvalidateVisual(true);
#endif
    }

    /// <summary>
    /// The material is read before the template changes. The same material can then be selected
    /// again by label in the new template, or index 0 is used.
    /// </summary>
    private void SetCurrentCrossSectionTemplate(NodeViewModel<CrossSectionTemplateGridViewModel> nodeViewModel)
    {
        var material = SelectedMaterial;

        crossSectionTemplateNodeViewModel = nodeViewModel;
        DisplayName = crossSectionTemplateNodeViewModel != null ? crossSectionTemplateNodeViewModel.Value.Name : DefaultDisplayName;
        crossSectionTemplate = crossSectionTemplateNodeViewModel?.Value.CrossSectionTemplate;

        if (crossSectionTemplate != null)
        {
            // Selection events are suppressed while the template itself is selected, so this
            // selection is not handled as a user selection.
            IsSelectionIgnored = true;
#if OTHER_DOMAIN_VERSION
            Select(new ObjectProvider<ICrossSectionTemplate>(ObjectReference.Create(crossSectionTemplate)));
#endif
            IsSelectionIgnored = false;
        }
        else
        {
            // When no template is selected, the name is cleared and the view is reloaded and
            // refitted. Component building is skipped.
            CrossSectionTemplateName = string.Empty;
            Refresh();
            ControlHost?.Reload(false);
            SetDefaultCamera();
            return;
        }

        CrossSectionTemplateName = crossSectionTemplate.Name;
        AddOrUpdateCrossSectionComponents(nodeViewModel);
        Refresh();

        if (ShowDetail)
        {
            SelectedIndex = TryGetIndexMaterialByName(material, out var selectedIndex)
                ? selectedIndex
                : 0;
        }
        else
        {
            ControlHost?.Reload(false);
        }
    }

    /// <summary>
    /// Fits the camera extent to the scene bounds and then forces an orthographic projection. The
    /// previous camera is passed to the new one.
    /// </summary>
    private void SetDefaultCamera()
    {
        if (ControlHost == null)
        {
            return;
        }

        // GetBoundingBox().Value is read without a check, so a bounding box must exist whenever
        // ControlHost is set.
#if OTHER_DOMAIN_VERSION
        ControlHost.Camera.Extent = ControlHost.CameraHandler.GetBoundingBox().Value.AsBoundingBox();
#endif

        if (ControlHost.Camera.ProjectionType != ProjectionType.Orthographic)
        {
            ControlHost.Camera = new OrthographicCamera(ControlHost.Camera);
        }
    }

    /// <summary>
    /// Returns the index of the first child whose material label matches exactly, including case.
    /// An empty name or no match gives false with index 0.
    /// </summary>
    private bool TryGetIndexMaterialByName(string currentRoadElementName, out int selectedIndex)
    {
        if (string.IsNullOrEmpty(currentRoadElementName))
        {
            selectedIndex = 0;
            return false;
        }

        for (var index = 0; index < crossSectionTemplateNodeViewModel.Children.Count; index++)
        {
            var crossSectionDefinitionNode =
                crossSectionTemplateNodeViewModel.Children.ElementAt(index);

#if OTHER_DOMAIN_VERSION
            var materialDefinition =
                crossSectionDefinitionNode?.Value
                    as CrossSectionComponentTemplateGridViewModel;
#endif

#if OTHER_DOMAIN_VERSION
            if (currentRoadElementName != materialDefinition?.Material?.Label)
            {
                continue;
            }
#endif

            selectedIndex = index;
            return true;
        }

        selectedIndex = 0;
        return false;
    }
 
    #endregion
}
