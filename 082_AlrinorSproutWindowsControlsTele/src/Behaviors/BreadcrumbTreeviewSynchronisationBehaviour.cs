using System.Windows;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    /// <summary>
    /// Behaviour to synchronize a <see cref="RadBreadcrumb"/> and <see cref="RadTreeView"/>.
    /// </summary>
    public class BreadcrumbTreeviewSynchronisationBehaviour : System.Windows.Interactivity.Behavior<UIElement>
    {
        /// <summary>
        /// Dependency property used for the binding to the <see cref="RadBreadcrumb"/>.
        /// </summary>
        public static readonly DependencyProperty BreadcrumbProperty = DependencyProperty.Register(
            "Breadcrumb", typeof (RadBreadcrumb), typeof (BreadcrumbTreeviewSynchronisationBehaviour), new PropertyMetadata(null, OnBreadcrumbChanged));

        /// <summary>
        /// Dependency property used for the binding to the <see cref="RadTreeView"/>.
        /// </summary>
        public static readonly DependencyProperty TreeViewProperty =
            DependencyProperty.Register(
                "TreeView", typeof (RadTreeView), typeof (BreadcrumbTreeviewSynchronisationBehaviour),
                new PropertyMetadata(null, OnTreeViewChanged));

        /// <summary>
        /// The <see cref="RadBreadcrumb"/> that has been attached.
        /// </summary>
        private RadBreadcrumb attachedBreadcrumb;

        /// <summary>
        /// The <see cref="RadTreeView"/> that has been attached.
        /// </summary>
        private RadTreeView attachedTreeView;

        /// <summary>
        /// Gets or sets the breadcrumb.
        /// </summary>
        /// <value>
        /// The breadcrumb.
        /// </value>
        public RadBreadcrumb Breadcrumb
        {
            get { return (RadBreadcrumb) GetValue(BreadcrumbProperty); }
            set { SetValue(BreadcrumbProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tree view.
        /// </summary>
        /// <value>
        /// The tree view.
        /// </value>
        public RadTreeView TreeView
        {
            get { return (RadTreeView) GetValue(TreeViewProperty); }
            set { SetValue(TreeViewProperty, value); }
        }

        /// <summary>
        /// Is called when [attached].
        /// </summary>
        protected override void OnAttached()
        {
            Attach();
            base.OnAttached();
        }

        /// <summary>
        /// Called when [detaching].
        /// </summary>
        protected override void OnDetaching()
        {
            Detaching();
            base.OnDetaching();
        }

        private static void OnBreadcrumbChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BreadcrumbTreeviewSynchronisationBehaviour) d).OnElementChanged();
        }

        private static void OnTreeViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BreadcrumbTreeviewSynchronisationBehaviour) d).OnElementChanged();
        }

        /// <summary>
        /// Attaches to the needed <see cref="RadBreadcrumb"/> and <see cref="RadTreeView"/> events.
        /// </summary>
        private void Attach()
        {
            // Both controls must be set before hooking, because each handler writes to the other
            // control. The property callbacks also run this, so the first of the two bindings to
            // resolve attaches nothing and the second completes the pair.
            if (Breadcrumb != null && TreeView != null)
            {
                // The hooked instances are kept apart from the properties so that Detaching
                // unhooks exactly these controls, even after the properties have changed.
                attachedBreadcrumb = Breadcrumb;
                attachedTreeView = TreeView;

                attachedBreadcrumb.CurrentItemChanged += AttachedBreadcrumbCurrentItemChanged;
                attachedTreeView.SelectionChanged += AttachedTreeViewSelectionChanged;
            }
        }

        /// <summary>
        /// Called when [current item changed] of the attached <see cref="RadBreadcrumb"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RadRoutedEventArgs"/> instance containing the event data.</param>
        private void AttachedBreadcrumbCurrentItemChanged(object sender, RadRoutedEventArgs e)
        {
            // The path is brought into view before selecting. Setting SelectedItem raises the
            // tree's SelectionChanged, whose handler needs a container for the item to write the
            // breadcrumb path back.
            attachedTreeView.BringPathIntoView(attachedBreadcrumb.Path);
            attachedTreeView.SelectedItem = attachedBreadcrumb.CurrentItem;
        }

        /// <summary>
        /// Called when [selection changed] of the attached <see cref="RadTreeView"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void AttachedTreeViewSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only the first added item is mirrored. A change that only removes items leaves the
            // breadcrumb as it is.
            if (e.AddedItems.Count > 0)
            {
                // An item without a container in the tree is skipped, and the breadcrumb keeps its
                // current path.
                if (attachedTreeView.ContainerFromItemRecursive(e.AddedItems[0]) != null)
                {
                    attachedBreadcrumb.Path = attachedTreeView.ContainerFromItemRecursive(e.AddedItems[0]).FullPath;
                }
            }
        }

        /// <summary>
        /// Detaches from the used <see cref="RadBreadcrumb"/> and <see cref="RadTreeView"/> events.
        /// </summary>
        private void Detaching()
        {
            // The two fields are always set or cleared together, so this check means a pair is
            // currently hooked.
            if (attachedBreadcrumb != null && attachedTreeView != null)
            {
                attachedBreadcrumb.CurrentItemChanged -= AttachedBreadcrumbCurrentItemChanged;
                attachedTreeView.SelectionChanged -= AttachedTreeViewSelectionChanged;

                attachedBreadcrumb = null;
                attachedTreeView = null;
            }
        }

        /// <summary>
        /// Detaches from the old element and attaches to the new one.
        /// </summary>
        private void OnElementChanged()
        {
            // Detaching first keeps a handler from being subscribed twice. If either property
            // becomes null, the behaviour stays unhooked until both are set again.
            Detaching();
            Attach();
        }
    }
}
