// File: ProjectNavigatorView.xaml.cs
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeView;
// File: ProjectNavigatorView.xaml.cs

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Views;

/// <summary>
/// Interaction logic for ProjectNavigatorView.xaml
/// </summary>
public partial class ProjectNavigatorView : IWeakEventListener<ProjectActivatingEventArgs>,
                                            IWeakEventListener<ProjectDeactivatedEventArgs>
{
    /// <summary>
    /// Resolved once in the constructor and reused on every project activation to look up the
    /// matching document context.
    /// </summary>
    private readonly IDocumentContextManager documentContextManager;

    /// <summary>
    /// Replaced when a project activates and set to null when it deactivates; whatever it holds
    /// when the menu opens is passed to the context menu factory.
    /// </summary>
    private IDocumentContext documentContext;

    public ProjectNavigatorView()
    {
        InitializeComponent();

        // Without an active session the view cannot be built; subscribing registers this view for
        // both project activation and deactivation events.
        var session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();
        session.ProjectManager.EventAggregator.Subscribe(this);

        documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

        // The result of the lookup is ignored, so the context may stay unset until a project
        // activation event supplies one.
        documentContextManager.TryGetProjectDocumentContext(out documentContext);
    }

    void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
    {
        documentContext = documentContextManager.GetProjectDocumentContext(message.Project);
    }

    void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
    {
        documentContext = null;
    }

    /// <summary>
    /// Setting Handled before returning leaves the menu unbuilt when the click did not land on a
    /// tree item that holds a domain item.
    /// </summary>
    private void OnContextMenuOpening(object sender, RadRoutedEventArgs e)
    {
        if (sender is not RadContextMenu ctxMenu)
        {
            e.Handled = true;
            return;
        }

        var treeView = ctxMenu.GetClickedElement<RadTreeView>();
        if (treeView is null)
        {
            e.Handled = true;
            return;
        }

        var clickedItem = ctxMenu.GetClickedElement<RadTreeViewItem>();
        if (clickedItem is null)
        {
            e.Handled = true;
            return;
        }

        NodeViewModel clickedItemViewModel;

        // Right-clicking an unselected item replaces the selection with that item alone, while
        // right-clicking an already selected item keeps the current multi-selection.
        if (!clickedItem.IsSelected)
        {
            treeView.SelectedItems.Clear();
            clickedItem.IsSelected = true;
        }

        clickedItemViewModel = clickedItem.DataContext as NodeViewModel;
        if (clickedItemViewModel?.ValueViewModel is not IDomainItemViewModel)
        {
            e.Handled = true;
            return;
        }

        // Only domain items take part, so non-domain nodes in a mixed selection get no menu
        // entries.
        var selectedItems = treeView.SelectedItems.OfType<NodeViewModel>().Where(v => v.ValueViewModel is IDomainItemViewModel).ToList();
        // The first selected item's domain view model alone decides whether a forced multi-item
        // menu is needed.
        var firstViewModel = selectedItems.First().ValueViewModel as IDomainItemViewModel;

        var domainViewModel = firstViewModel!.DomainViewModel;

        EntityContextMenuFactory contextMenuFactory;

        // Two selected domain items take this branch, and so does a single item whose domain view
        // model matches a forced type.
        if (selectedItems.Count != 1 || EntityContextMenuFactory.ForceMultiContextMenuTypes.Any(t => t.IsInstanceOfType(domainViewModel)))
        {
            contextMenuFactory = EntityContextMenuFactory.Create(documentContext);
            contextMenuFactory.Add(selectedItems);
            contextMenuFactory.MultiEdit();
        }
        else
        {
            contextMenuFactory = EntityContextMenuFactory.Create(documentContext);
            contextMenuFactory.Add(clickedItemViewModel);
        }

        // The factory fills the menu that is opening with the entries for the items added above.
        contextMenuFactory.Build(ctxMenu);
    }
}
