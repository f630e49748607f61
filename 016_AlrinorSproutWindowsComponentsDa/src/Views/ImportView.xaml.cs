/*
 * Code-behind for an import screen that swaps between a file-browsing layout (file grid, settings,
 * extension filter and import button) and a custom group view supplied by the selected special
 * node of a file-system tree. It activates and deactivates that node's view model through the
 * Caliburn.Micro lifecycle and keeps it in oldVm between switches. It shows an extra command
 * button when the view model is an ISpecialImportAction. Two selection handlers copy the selection
 * between the file grid and the thumbnail list, and each reports it to ImportViewModel.
 */
namespace Alrinor.Sprout.Windows.Components.Data.Views
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using Caliburn.Micro;
	using Alrinor.Sprout.Windows.Components.Data.ViewModels;
	using Alrinor.Sprout.Windows.Controls.Telerik;
	using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
	using Telerik.Windows.Controls;
	using Telerik.Windows.Controls.GridView;

	public partial class ImportView : UserControl
	{
		/// <summary>
		/// View model of the special node shown last, kept so its Text handler can be detached and
		/// it can be deactivated when the tree leaves special nodes.
		/// </summary>
		private object oldVm;

		/// <summary>
		/// Runs on every special-node change and first detaches the Text handler from the previous
		/// view model so the button does not track two actions.
		/// </summary>
		private void FileSystemTree_OnCurrentSpecialNodeChanged(object sender, EventArgs e)
		{
			var oldSpecialAction = this.oldVm as ISpecialImportAction;
			if (oldSpecialAction != null)
			{
				oldSpecialAction.PropertyChanged -= this.SpecialActionPropertyChanged;
			}

			ISpecialImportAction specialAction = null;

			IDirectoryTreeSpecialNode currentSpecialNode = this.fileSystemTree.CurrentSpecialNode;
			if (currentSpecialNode != null && currentSpecialNode.GroupView != null)
			{
				this.fileGrid.Visibility = Visibility.Collapsed;
				SettingsPropertyGrid.Visibility = Visibility.Collapsed;
				this.extensionComboBox.Visibility = Visibility.Collapsed;
				ImportFile.Visibility = Visibility.Collapsed;
				this.contentControl.Visibility = Visibility.Visible;
				((FrameworkElement)currentSpecialNode.GroupView).DataContext = currentSpecialNode.GroupViewModel;
				this.contentControl.Content = currentSpecialNode.GroupView;
				// Clearing the model first makes the next call a real value change, so the group
				// view is rebound even when the same view model is set again.
				View.SetModel(this.contentControl, null);
				View.SetModel(this.contentControl, currentSpecialNode.GroupViewModel);

				var activate = currentSpecialNode.GroupViewModel as IActivate;
				if (activate != null)
				{
					activate.Activate();
				}

				specialAction = currentSpecialNode.GroupViewModel as ISpecialImportAction;
				// Only an IActivate view model is remembered; otherwise oldVm becomes null.
				this.oldVm = activate;
			}
			else
			{
				this.fileGrid.Visibility = Visibility.Visible;
				SettingsPropertyGrid.Visibility = Visibility.Visible;
				this.extensionComboBox.Visibility = Visibility.Visible;
				ImportFile.Visibility = Visibility.Visible;
				this.contentControl.Visibility = Visibility.Collapsed;

				if (this.oldVm != null)
				{
					var deactivate = this.oldVm as IDeactivate;
					if (deactivate != null)
					{
						// Passing true deactivates with close set, since the group view is hidden
						// until another special node supplies one.
						deactivate.Deactivate(true);
					}

					this.oldVm = null;
				}
			}

			if (specialAction != null)
			{
				this.SpeicalCommand.Visibility = Visibility.Visible;
				this.SpeicalCommand.Command = specialAction.Command;
				this.SpeicalCommand.Content = new TextBlock { Text = specialAction.Text };
				specialAction.PropertyChanged += this.SpecialActionPropertyChanged;
			}
			else
			{
				this.SpeicalCommand.Visibility = Visibility.Collapsed;
				this.SpeicalCommand.Command = null;
				this.SpeicalCommand.Content = null;
			}
		}

		/// <summary>
		/// Mirrors the grid selection into the thumbnail list and reports it to the view model.
		/// </summary>
		private void GridSelectionChanged(object sender, SelectionChangeEventArgs e)
		{
			var viewModel = (ImportViewModel)this.DataContext;

			// Returning while hidden keeps the mirrored changes from being echoed back when this
			// control is not the one shown.
			if (this.filesGrid.Visibility != Visibility.Visible)
			{
				return;
			}

			viewModel.OnFileGridSelectionChanged(this.filesGrid.SelectedItems);
			viewModel.SelectedFile = (FileSystemItemViewModel)this.filesGrid.SelectedItem;

			// Works on a set difference. With the grid on {A,B} and the list on {B,C}, C is
			// deselected, B stays, and A is added if the list contains it, giving {B,A}.
			var items = this.listView.SelectedItems.OfType<object>().ToArray();

			var added = new HashSet<object>(this.filesGrid.SelectedItems);

			foreach (var item in items)
			{
				if (!added.Remove(item))
				{
					this.listView.SelectedItems.Remove(item);
					continue;
				}
			}

			foreach (var item in added)
			{
				// Items missing from the list are skipped rather than added to its selection.
				if (this.listView.Items.Contains(item))
				{
					this.listView.SelectedItems.Add(item);
				}
			}
		}

		private void GridSelectionChanging(object sender, SelectionChangingEventArgs e)
		{
			((ImportViewModel)this.DataContext).OnSelectionChanging(e);
		}

		private void FilesGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			var source = e.OriginalSource as FrameworkElement;
			var row = source?.ParentOfType<GridViewRow>();
			if (row == null)
			{
				return;
			}

			((ImportViewModel)this.DataContext).OnFileGridDoubleClick(row.DataContext);
		}

		private void ThumbnailGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			var source = e.OriginalSource as FrameworkElement;
			if (source == null)
			{
				return;
			}

			((ImportViewModel)this.DataContext).OnFileGridDoubleClick(source.DataContext);
		}

		/// <summary>
		/// Same sync as GridSelectionChanged, run from the thumbnail list to the grid.
		/// </summary>
		private void WrapPanelSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			var viewModel = (ImportViewModel)this.DataContext;

			if (this.listView.Visibility != Visibility.Visible)
			{
				return;
			}

			viewModel.SelectedFile = (FileSystemItemViewModel)this.listView.SelectedItem;
			viewModel.OnFileGridSelectionChanged(this.listView.SelectedItems.OfType<object>());

			var added = this.listView.SelectedItems.OfType<object>().ToHashSet();
			// The grid selection is copied to an array first so that items can be removed from it
			// during the loop.
			var selected = this.filesGrid.SelectedItems.ToArray();

			for (var i = 0; i < selected.Length; i++)
			{
				var item = selected[i];
				if (!added.Remove(item))
				{
					this.filesGrid.SelectedItems.Remove(item);
					continue;
				}
			}

			foreach (var item in added)
			{
				if (this.filesGrid.Items.Contains(item))
				{
					this.filesGrid.SelectedItems.Add(item);
				}
			}
		}

		/// <summary>
		/// Rebuilds the button label only when Text changes. The cast holds because this handler is
		/// attached only to ISpecialImportAction instances.
		/// </summary>
		private void SpecialActionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			ISpecialImportAction specialAction = (ISpecialImportAction)sender;
			if (e.PropertyName == "Text")
			{
				this.SpeicalCommand.Content = new TextBlock { Text = specialAction.Text };
			}
		}
	}
}
