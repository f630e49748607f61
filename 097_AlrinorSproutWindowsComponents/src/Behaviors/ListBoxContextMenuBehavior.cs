using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Behaviors
{
    /// <summary>
    /// Behavior managing the context menu of a ListBox.
    /// </summary>
    public class ListBoxContextMenuBehavior : Behavior<ListBox>
    {
        public static readonly DependencyProperty DocumentContextProperty = DependencyProperty.Register("DocumentContext", typeof(IDocumentContext), typeof(ListBoxContextMenuBehavior), new PropertyMetadata(null));

        private readonly IDocumentContextManager documentContextManager;
        private ListBox listBox;

        public ListBoxContextMenuBehavior()
        {
            // Resolved once per behavior instance, so the service must be registered before the
            // behavior is created.
            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
        }

        public IDocumentContext DocumentContext { get => (IDocumentContext)GetValue(DocumentContextProperty); set => SetValue(DocumentContextProperty, value); }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Initialized += AssociatedObjectInitialized;
        }

        private void AssociatedObjectInitialized(object sender, EventArgs e)
        {
            listBox = sender as ListBox;
            if (listBox != null)
            {
                var contextMenu = RadContextMenu.GetContextMenu(listBox);
                if (contextMenu == null)
                {
                    contextMenu = new RadContextMenu();
                    RadContextMenu.SetContextMenu(listBox, contextMenu);
                }

                // Runs once at initialization, so a context menu assigned to the list box
                // afterwards is never hooked.
                contextMenu.Opening += OnContextMenuOpening;
            }

            // The handler only needs to run once; removing it keeps a second Initialized from
            // adding Opening twice.
            AssociatedObject.Initialized -= AssociatedObjectInitialized;
        }

        /// <summary>
        /// Checks if a dynamic context menu can be added by <see cref="RadContextMenuManager"/> and defuses it.
        /// </summary>
        private void OnContextMenuOpening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // Telerik hides the contextmenu if RoutedEventArgs are not handled.
            // This contextmenu only gets stuff from this behavior attached to the object. 
            // Handling this RoutedEventArgs is save, since we don't need other contextmenus.
            if (!(sender is RadContextMenu contextMenu))
            {
                e.Handled = true;
                return;
            }

            OnContextMenuOpening(contextMenu);
        }

        /// <summary>
        /// Adds a context menu that opens outside of the Set or CSV view.
        /// </summary>
        /// <param name="contextMenu">The context menu that is opening.</param>
        private void OnContextMenuOpening(RadContextMenu contextMenu)
        {
            var entityVm = (contextMenu.GetClickedElement<FrameworkElement>()?.DataContext as NodeViewModel);

            // Only domain items get a menu; for anything else the menu is left as it is.
            if (!(entityVm?.ValueViewModel is IDomainItemViewModel))
            {
                return;
            }

            var entityVms = listBox.SelectedItems.OfType<NodeViewModel>().Where(v => v.ValueViewModel is IDomainItemViewModel).ToList();

            // An explicitly bound DocumentContext wins; without one the menu falls back to the
            // project document context.
            var context = DocumentContext ?? documentContextManager.GetProjectDocumentContext();
            var contextMenuFactory = EntityContextMenuFactory.Create(context);

            // Deactivate multi context menu when right clicking another item with transient pinned EntityViewModels
            if (entityVms.Count == 1 && !entityVms.First().ValueViewModel.GetType().GetAttributes<ForceMultiContextMenuAttribute>().Any())
            {
                // Adds the clicked item rather than the selected one, so a right-click on an
                // unselected item still targets what was clicked.
                contextMenuFactory.Add(entityVm);
            }
            else
            {
                contextMenuFactory.Add(entityVms).MultiEdit();
            }

            contextMenuFactory.Build(contextMenu);
        }
    }
}
