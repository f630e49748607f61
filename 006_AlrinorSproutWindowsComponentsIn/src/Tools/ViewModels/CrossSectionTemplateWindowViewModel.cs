using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;

public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel
{
    private static readonly Lazy<ViewSettingsCache> InstanceField = new(GetCrossSectionTemplateViewSettings);
    private ICrossSectionTemplate? crossSectionTemplate;
    private string? crossSectionTemplateName;
    private NodeViewModel<CrossSectionTemplateGridViewModel?>? crossSectionTemplateNodeViewModel;
    private string defaultPointId;
    private Func<CrossSectionComponentTemplateGridViewModel?, bool>? elligibleMaterialValidator;
    private bool isCrossSectionTemplateGroupingEnabled;
    private bool canEditCrossSectionComponentTemplateName;
    private readonly IList<IGroupDescriptor> genericGroupDescriptors;

    internal CrossSectionTemplateWindowViewModel(InfrastructureManagerContext infrastructureManagerContext) : base(infrastructureManagerContext)
    {
        // A fresh identifier per window instance keeps the default point id unique.
        defaultPointId = Guid.NewGuid().ToString();
        var groupDescriptors = new List<IGroupDescriptor>();
        // Construction point rows are grouped by component id and the groups ordered by the first
        // item's ComponentIdSorting.
#if OTHER_DOMAIN_VERSION
        groupDescriptors.Add(new GroupDescriptor<NodeViewModel<CrossSectionConstructionPointGridViewModel?>, string?, IComparable>
        {
            GroupingExpression = item => item.Value.ComponentId,
            GroupSortingExpression = g => g.FirstOrDefault().Value.ComponentIdSorting,
            SortDirection = ListSortDirection.Ascending
        });
#endif
        genericGroupDescriptors = groupDescriptors;
#if OTHER_DOMAIN_VERSION
        NodeViewModel = new(new BaseViewModel(Properties.Resources.CrossSectionTemplate), nameof(NodeViewModel.DisplayName));
#endif
        Initialize();
    }

    public bool CanCopyToNewCrossSectionTemplate => crossSectionTemplate is not null;

    public bool CanCreateNewMateriaLayer => crossSectionTemplate is not null;

    public bool CanDeleteCrossSectionComponentTemplate
    {
        get
        {
            if (CanEditCrossSectionComponentTemplateName &&
                crossSectionTemplateNodeViewModel is not null)
                return crossSectionTemplateNodeViewModel.Children.Count > 1;
            return false;
        }
    }

    public bool CanEditCrossSectionComponentTemplateName
    {
        get => canEditCrossSectionComponentTemplateName;
        private set => canEditCrossSectionComponentTemplateName = value;
    }
    public bool CanSaveAsCrossSectionTemplate => crossSectionTemplate is not null;

    public NodeViewModel<CrossSectionTemplateGridViewModel?>? CrossSectionTemplate
    {
        get => crossSectionTemplateNodeViewModel;
        set
        {
            if (Equals(value, crossSectionTemplateNodeViewModel))
                return;
            SetCurrentCrossSectionTemplate(value);
        }
    }

    public string? CrossSectionTemplateName
    {
        get => crossSectionTemplateName;
        set
        {
            if (string.Equals(crossSectionTemplateName, value))
                return;
            crossSectionTemplateName = value;
            NotifyOfPropertyChange();
        }
    }

    public override string DefaultDisplayName => Properties.Resources.CrossSectionTemplateWindow;

    public IList<IGroupDescriptor> GenericGroupDescriptors => genericGroupDescriptors;

    public override string ImageKey => "RoadwayCrossSection";

    public bool IsCrossSectionGroupingEnabled
    {
        get
        {
            // The index must lie within Children before ElementAt; outside that range, or with no
            // template, the last computed value is returned unchanged.
            if (SelectedIndex >= 0              &&
                crossSectionTemplateNodeViewModel is not null &&
                SelectedIndex <= crossSectionTemplateNodeViewModel.Children.Count - 1)
            {
                // Grouping is enabled only for a component row whose SideOfAlignment is set; any
                // other row type or the default side turns it off.
                isCrossSectionTemplateGroupingEnabled = crossSectionTemplateNodeViewModel.Children.ElementAt(SelectedIndex) is NodeViewModel<CrossSectionComponentTemplateGridViewModel> componentNodeViewModel &&
                                                        componentNodeViewModel.Value.SideOfAlignment != default;
                return isCrossSectionTemplateGroupingEnabled;
            }

            return isCrossSectionTemplateGroupingEnabled;
        }
    }

    public override string SearchTextKey => nameof(SearchTextKey);
    public override ViewSettingsCache ViewSettingsCache => InstanceField.Value;

    /// <summary>
    /// Baseline-related construction points are excluded, so deletion is enabled only if at least
    /// one other point is selected.
    /// </summary>
    protected internal override bool CanDelete => SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel?>>().Where(vm => !vm.Value.IsPointOnCenterline).ToList().Count > 0;

    private string SelectedMaterial
    {
        get
        {
            if (SelectedIndex >= 0 &&
                crossSectionTemplateNodeViewModel is not null &&
                SelectedIndex <= crossSectionTemplateNodeViewModel.Children.Count - 1 &&
                crossSectionTemplateNodeViewModel.Children.ElementAt(SelectedIndex) is NodeViewModel<CrossSectionComponentTemplateGridViewModel> materialNodeViewModel)
            {
                return materialNodeViewModel.Value.Material ?? string.Empty;
            }

            return string.Empty;
        }
    }

    public void CopyToNewCrossSectionTemplate()
    {
        SaveAsCrossSectionTemplate();
    }

    public void CreateNewMateriaLayer()
    {
        // Material layers can be added only when the context item is a cross-section template.
        if (InfrastructureManagerContext.NewEntity is not ICrossSectionTemplate currentCrossSectionTemplate)
            return;
#if OTHER_DOMAIN_VERSION
        if (TryLoadDialog("CreateMaterialLayer", false) is not { } dialog)
            return;
        dialog.Show(new InfrastructureParameters(ProjectDocumentContext, ObjectProvider<ICrossSectionTemplate>.TryCreate(currentCrossSectionTemplate)));
#endif
    }

    public void DeleteCrossSectionComponentTemplate(object? obj)
    {
        if(obj is not NodeViewModel<CrossSectionComponentTemplateGridViewModel> nodeViewModel)
            return;
        // A node that is no longer a child only refreshes the delete state, so the button reflects
        // the current tree without touching the template.
        if(!crossSectionTemplateNodeViewModel!.Children.Contains(nodeViewModel))
        {
            NotifyOfPropertyChange(nameof(CanDeleteCrossSectionComponentTemplate));
            return;
        }
        var materialIndex = crossSectionTemplate?.Components.ElementAtOrDefault(nodeViewModel.Value.IndexCrossSectionComponentTemplate);
        var crossSectionComponentTemplate = nodeViewModel.Value.CrossSectionComponentTemplate;
        // The entry is cleared only when the component at that index still has the same side of
        // alignment, so a stale index does not null out a different component.
#if OTHER_DOMAIN_VERSION
        if (materialIndex is not null && materialIndex.SideOfAlignment==crossSectionComponentTemplate.SideOfAlignment)
        {
            // The slot is set to null rather than removed, so the indices held by the other
            // component rows stay valid.
            crossSectionTemplate!.Components[nodeViewModel.Value.IndexCrossSectionComponentTemplate] = null;
        }
#endif
        
        // Selection resets to the first row because the deleted row's index may no longer exist.
        SelectedIndex = 0;
        NotifyOfPropertyChange(nameof(CanDeleteCrossSectionComponentTemplate));
    }

    public void SaveAsCrossSectionTemplate()
    {
#if OTHER_DOMAIN_VERSION
        if (TryLoadDialog(nameof(CrossSectionTemplateWindowViewModel), false) is not { } dialog)
            return;
#endif
        // The newest template by DateTime seeds the numbered name; with no templates the resource
        // default name is used as the base.
#if OTHER_DOMAIN_VERSION
        var latestCrossSectionTemplate = ProjectDocumentContext.CrossSectionTemplates.OrderByDescending(cst => cst.DateTime).FirstOrDefault();
#endif
        // Name comparison ignores case, so a new name differing from an existing one only by case
        // is treated as taken.
#if OTHER_DOMAIN_VERSION
        var existingNames = ProjectDocumentContext.CrossSectionTemplates.Select(c => c.Name).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var newCrossSectionTemplate = new CrossSectionTemplate
                                      {
                                          Name = NumberedNameBuilder.GetNextName(latestCrossSectionTemplate?.Name, existingNames,
                                                                                 Properties.Resources.DefaultCrossSectionTemplateName),
                                      };
        newCrossSectionTemplate.SetDataSource(DataSource.UserEntered);
#endif
        // UTC time makes the copy the newest template for the next numbered name.
#if OTHER_DOMAIN_VERSION
        newCrossSectionTemplate.DateTime = DateTime.UtcNow;
#endif
        // This dereferences the current template without a check; callers are gated by
        // CanSaveAsCrossSectionTemplate, which is true only when a template is set.
#if OTHER_DOMAIN_VERSION
        newCrossSectionTemplate.SetDescription(crossSectionTemplate!.Description);
#endif
        // The copy shares the component entries of the source template.
#if OTHER_DOMAIN_VERSION
        newCrossSectionTemplate.Components.AddRange(crossSectionTemplate.Components);
        dialog.Show(new CrossSectionTemplateParameters(ProjectDocumentContext, ObjectProvider<ICrossSectionTemplate>.TryCreate(newCrossSectionTemplate)));
#endif
    }

    protected internal override bool CanCopyCrossSectionTemplate(object? o)
    {
        // Copying is offered only while this window is selected and a template is loaded.
#if OTHER_DOMAIN_VERSION
        if (IsSelected)
            return CanCopyToNewCrossSectionTemplate;
#endif
        return false;
    }
}
