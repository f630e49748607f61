/*
 * Keeps a Telerik breadcrumb and tree view in step. Clicking a breadcrumb button selects the tree
 * node behind it. A change of tree selection rebuilds the breadcrumb path from the selected node
 * upward, then puts the breadcrumb into edit mode when that node is an ISaveableChild. Both
 * controls arrive through dependency properties, whose callbacks store them in fields and
 * subscribe to their events once both are non-null.
 */
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
	public class BreadcrumbTreeviewSynchronisationBehaviour : Behavior<UIElement>
	{
		public static readonly DependencyProperty BreadcrumbProperty =
			DependencyProperty.Register("Breadcrumb",
			                            typeof (RadBreadcrumb),
			                            typeof (BreadcrumbTreeviewSynchronisationBehaviour),
			                            new PropertyMetadata(null, OnBreadcrumbChanged));

		public static readonly DependencyProperty TreeViewProperty =
			DependencyProperty.Register("TreeView",
			                            typeof (RadTreeView),
			                            typeof (BreadcrumbTreeviewSynchronisationBehaviour),
			                            new PropertyMetadata(null, OnTreeViewChanged));

		private RadBreadcrumb mBreadcrumb;
		private RadTreeView mTreeView;

		/// <summary>
		/// Setting this in code only stores the field and skips OnBreadcrumbChanged, so event
		/// wiring happens only when the value comes through BreadcrumbProperty, for example from a
		/// binding.
		/// </summary>
		public RadBreadcrumb Breadcrumb
		{
			get { return mBreadcrumb; }
			set { mBreadcrumb = value; }
		}

		public RadTreeView TreeView
		{
			get { return mTreeView; }
			set { mTreeView = value; }
		}

		protected override void OnAttached()
		{
			base.OnAttached();
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
		}

		private static void OnBreadcrumbChanged(object o, DependencyPropertyChangedEventArgs e)
		{
			var behavior = (BreadcrumbTreeviewSynchronisationBehaviour) o;
			behavior.mBreadcrumb = (RadBreadcrumb) e.NewValue;
			behavior.ConnectTreeViewWithBreadcrumb();
		}

		private static void OnTreeViewChanged(object o, DependencyPropertyChangedEventArgs e)
		{
			var behavior = (BreadcrumbTreeviewSynchronisationBehaviour) o;
			behavior.mTreeView = (RadTreeView) e.NewValue;
			behavior.ConnectTreeViewWithBreadcrumb();
		}

		/// <summary>
		/// Each call with both controls present adds the two handlers; until both callbacks have
		/// run, nothing is wired.
		/// </summary>
		private void ConnectTreeViewWithBreadcrumb()
		{
			if (mBreadcrumb == null || mTreeView == null)
				return;

			mBreadcrumb.Click += OnBreadcrumbClicked;
			mTreeView.SelectionChanged += OnTreeViewSelectedItemsChanged;
		}

		private void OnBreadcrumbClicked(object sender, RadRoutedEventArgs e)
		{
			// The tree selection is cleared first so that only the clicked node ends up selected;
			// the node is the DataContext given to each button when the path was built.
			mTreeView.SelectedItems.Clear();
			var selectedNode = ((TreeNode) ((RadBreadcrumbTextButton) e.OriginalSource).DataContext);
			if (selectedNode != null)
				selectedNode.IsSelected = true;
		}

		private void OnTreeViewSelectedItemsChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			UpdateBreadcrumbSelection();
		}

		/// <summary>
		/// The path is rebuilt before edit mode is considered, so editing starts on the freshly
		/// built path.
		/// </summary>
		private void UpdateBreadcrumbSelection()
		{
			UpdateBreadcrumbSelectionAndNotStartEditing();
			UpdateBreadcrumbEditing();
		}

		private void UpdateBreadcrumbSelectionAndNotStartEditing()
		{
			// The path is emptied even when nothing is selected, which leaves the breadcrumb
			// blank.
			if (mBreadcrumb.PathButtons.Count > 0)
			{
				mBreadcrumb.PathButtons.Clear();
			}
			if (mTreeView.SelectedItems.Count == 0)
				return;

			var selectedItem = mTreeView.SelectedItems[0];
			var parent = selectedItem as TreeNode;
			// The walk runs upward and inserts at index 0, so the root-most node comes first. For
			// example, a selected node at level 3 with parents at levels 2 and 1 yields three
			// buttons in order 1, 2, 3, because the walk stops after adding the level-1 node. It
			// also stops at a node named "Tree" without adding it. A selection that is not a
			// TreeNode yields no buttons.
			while ((parent != null) && (parent.Name != "Tree"))
			{
				var item = new RadBreadcrumbTextButton
				           	{
				           		DataContext = parent,
				           		Content = parent.Header
				           	};
				mBreadcrumb.PathButtons.Insert(0, item);
				if (parent.Level < 2)
					break;
				parent = parent.ParentTreeNode;
			}
		}

		private void UpdateBreadcrumbEditing()
		{
			if (mTreeView.SelectedItems.Count == 0)
				return;
			var selectedItem = mTreeView.SelectedItems[0];
			if (selectedItem is ISaveableChild)
			{
				mBreadcrumb.StartEdit();
			}
		}
	}
}
