namespace Alrinor.Sprout.Windows.UserControls
{
    #region Using

	using System;
	using System.Collections.Generic;
	using System.IO;
    using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Markup;
	using System.Windows.Threading;

	using NLog;
	using Telerik.Windows;
	using Telerik.Windows.Controls;

	#endregion Using

	/// <summary>
	///     Interface which is implemented by classes which shall be used within
	///     an instance of <see cref="FileSystemBreadcrumb"/>.
	/// </summary>
	public interface IFileSystemDirectory
	{
        /// <summary>
		///     Gets the full path.
		/// </summary>
		/// <value>
		///     The full path.
		/// </value>
		string FullPath { get; }

		/// <summary>
		///     Gets or sets the expanded state.
		/// </summary>
		/// <value>
		///     The expanded state.
		/// </value>
		bool IsExpanded { get; set; }

		/// <summary>
		///     Gets the name.
		/// </summary>
		/// <value>
		///     The name.
		/// </value>
		string Name { get; }

		/// <summary>
		///     Gets the parent directory.
		/// </summary>
		/// <value>
		///     The parent directory.
		/// </value>
		IFileSystemDirectory Parent { get; }

		/// <summary>
		///     Gets the sub directory items of the current directory item.
		/// </summary>
		/// <value>
		///     The sub directory items.
		/// </value>
		IEnumerable<IFileSystemDirectory> Subdirectories { get; }

		/// <summary>
		///     Gets an item for a directory, also forced in case the case is not
		///     supported by the underlying structure.
		/// </summary>
		/// <param name="directoryInfo">The directory information.</param>
		/// <returns>
		///     Sub directory item.
		/// </returns>
		IFileSystemDirectory GetItemForced(DirectoryInfo directoryInfo);

		/// <summary>
		///     Gets an item which shall be automatically selected.
		/// </summary>
		bool GetSelectionItem(out IFileSystemDirectory itemToSelect);
	}

    /// <summary>
	///     User control which represents a file system breadcrumb.
	/// </summary>
	/// <seealso cref="System.Windows.Controls.UserControl" />
	/// <seealso cref="System.Windows.Markup.IComponentConnector" />
	public partial class FileSystemBreadcrumb
	{
		#region Constant, Static and Readonly Fields

		/// <summary>
		///     Identifies the <see cref="Header"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderProperty =
			DependencyProperty.Register(
				nameof(Header),
				typeof(object),
				typeof(FileSystemBreadcrumb),
				new PropertyMetadata(null, OnHeaderPropertyChanged));

		/// <summary>
		///     Identifies the <see cref="SourceTreeView"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SourceTreeViewProperty =
			DependencyProperty.Register(
				nameof(SourceTreeView),
				typeof(RadTreeView),
				typeof(FileSystemBreadcrumb),
				new PropertyMetadata(null, OnSourceTreeViewChanged));

		/// <summary>
		///     Provides the logging services.
		/// </summary>
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		#endregion

		#region Fields

		/// <summary>
		///     The current top level directory shown within the breadcrumb.
		/// </summary>
		private string currentPath;

		/// <summary>
		///     The assigned source tree view control.
		/// </summary>
		private RadTreeView sourceTreeViewField;

		/// <summary>
		///     A value indicating whether the synchronization is busy.
		/// </summary>
		private bool synchronizationBusy;

		#endregion

		#region Constructors

		/// <summary>
		///     Initializes a new instance of the <see cref="FileSystemBreadcrumb"/> class.
		/// </summary>
		public FileSystemBreadcrumb()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		///     Gets or sets the header.
		/// </summary>
		/// <value>
		///     The header.
		/// </value>
		public object Header
		{
			get { return (object) this.GetValue(HeaderProperty); }
			set { this.SetValue(HeaderProperty, value); }
		}

		/// <summary>
		///     Gets or sets the source tree view, which has been used to create
		///     the breadcrumb or in which the breadcrumb object shall be used.
		/// </summary>
		/// <value>
		///     The source tree view control.
		/// </value>
		public RadTreeView SourceTreeView
		{
			get { return (RadTreeView) this.GetValue(SourceTreeViewProperty); }
			set { this.SetValue(SourceTreeViewProperty, value); }
		}

		#endregion

		#region Methods

		/// <summary>
		///     Handles the <see cref="HeaderProperty"/> change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void OnHeaderPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var senderControl = (FileSystemBreadcrumb) sender;
			senderControl.UpdateHeader(e);
		}

		/// <summary>
		///     Handles the <see cref="SourceTreeViewProperty"/> change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void OnSourceTreeViewChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var senderControl = (FileSystemBreadcrumb) sender;
			senderControl.UpdateSourceTreeView(e);
		}

		/// <summary>
		///     Handles the Unselected event of the SourceTreeView control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RadRoutedEventArgs"/> instance containing the event data.</param>
		private void sourceTreeView_Unselected(object sender, RadRoutedEventArgs e)
		{
			IFileSystemDirectory sourceDirectory = null;
			if (!string.IsNullOrEmpty(this.currentPath))
			{
				sourceDirectory =
					this.FindItemInTreeViewForced(this.SourceTreeView, this.currentPath);
			}

			// The path is cleared before the tree item is collapsed, so any handler reacting to
			// the collapse already sees no current path.
			this.currentPath = string.Empty;

			if (sourceDirectory != null)
			{
				sourceDirectory.IsExpanded = false;
			}

			// Passing null makes the refresh fall back to whatever the tree view has selected at
			// the time the queued refresh runs.
			this.UpdateUi(null);
		}

		/// <summary>
		///     Handles the MouseDown event of the HomeImage control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void HomeImage_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Clearing the items source first makes the breadcrumb rebuild from scratch on the
			// next refresh, even if the same source is assigned again.
			this.breadcrumb.ItemsSource = null;

			//ATTENTION: Setting the ItemsSource to null is important, dirty-checking does not work otherwise.
			RadTreeViewItem singleRootItem =
				this.SourceTreeView.Items.Cast<RadTreeViewItem>().FirstOrDefault(i => !i.IsExpanded);

			// The first collapsed root item is used if more than one is collapsed, and nothing happens
			// if every root item is already expanded.
			if (singleRootItem != null)
			{
				singleRootItem.IsSelected = true;
				singleRootItem.IsExpanded = true;
			}
		}

		/// <summary>
		///     Opens the text box to edit the current path.
		/// </summary>
		private void OpenPathEditor()
		{
			try
			{
				this.textBox.Text = this.currentPath;
				this.textBox.Visibility = Visibility.Visible;
				this.textBox.Focus();
			}
			catch (Exception exception)
			{
				logger.LogExceptionWithContext(exception);
			}
		}

		/// <summary>
		/// Selects item within a parent item.
		/// </summary>
		/// <param name="parentItem">The parent item.</param>
		/// <param name="header">The searched header.</param>
		/// <returns>The found item.</returns>
		private IFileSystemDirectory FindItemInDirectoriesForced(
			string header,
			IFileSystemDirectory parentItem)
		{
			//ATTENTION: Case-sensitivity is not observed at all, as the difference of uppercase and lowercase does not work with different file systems/ string representations of relative/ ... to the same path!
			var subDirInfo =
				parentItem.Subdirectories.FirstOrDefault(
					item => string.Compare(item.FullPath, header, StringComparison.OrdinalIgnoreCase) == 0);

			// When no existing subdirectory matches, the parent is asked to create one, so this
			// only returns null if GetItemForced does.
			return subDirInfo ?? parentItem.GetItemForced(new DirectoryInfo(header));
		}

		/// <summary>
		///     Provides the current full path of the currently selected item
		///     within the file system tree view inside this breadcrumb.
		/// </summary>
		/// <param name="directory">The selected directory.</param>
		/// <param name="appendLastSeparator">Indicates whether the last separator shall be appended.</param>
		/// <returns>
		///     The current path.
		/// </returns>
		private string GetCurrentDirectoryPath(
			IFileSystemDirectory directory,
			bool appendLastSeparator)
		{
			string breadcrumbPath = directory.FullPath;

			if (appendLastSeparator)
			{
				// With appendLastSeparator set, a path such as C:\Data becomes C:\Data\ on
				// Windows; a path that already ends in a separator gets a second one.
				breadcrumbPath += Path.DirectorySeparatorChar;
			}

			return breadcrumbPath;
		}

		/// <summary>
		///     Shows the given directory, or the directory selected within the
		///     <see cref="SourceTreeView"/>, within the breadcrumb.
		/// </summary>
		/// <param name="overrideItem">The directory to show instead of the selected one.</param>
		private void UpdateUi(IFileSystemDirectory overrideItem)
		{
			// The refresh is queued at Background priority, so it runs after the tree view has
			// finished its own selection work and reads the final selected item.
			this.Dispatcher.BeginInvoke(
				new Action(
					() =>
					{
						// This flag drops refreshes that arrive while one is running, for example
						// when setting CurrentItem raises a change that leads back here.
						if (this.synchronizationBusy)
						{
							return;
						}

						this.synchronizationBusy = true;
						try
						{
							IFileSystemDirectory directory = overrideItem;
							// An override item takes precedence over the tree view selection; the
							// selection is only read when no override is given.
							if (directory == null && this.sourceTreeViewField != null)
							{
								directory = this.sourceTreeViewField.SelectedItem as IFileSystemDirectory;
							}

							// The breadcrumb shares the tree view's items source, so both controls
							// navigate the same directory objects.
							this.breadcrumb.ItemsSource =
								this.sourceTreeViewField == null ? null : this.sourceTreeViewField.ItemsSource;
							this.breadcrumb.CurrentItem = directory;

							// The path is stored without a trailing separator, and it is empty
							// when nothing is selected.
							this.currentPath =
								directory == null ? string.Empty : this.GetCurrentDirectoryPath(directory, false);
							this.textBox.Text = this.currentPath;
						}
						finally
						{
							// The flag is reset in finally so that a failed refresh does not block
							// all later refreshes.
							this.synchronizationBusy = false;
						}
					}),
				DispatcherPriority.Background);
		}

		/// <summary>
		///     Selects item within a parent item.
		/// </summary>
		/// <param name="parentItem">The parent item.</param>
		/// <param name="header">The searched header.</param>
		/// <returns>The found item.</returns>
		private IFileSystemDirectory FindItemInTreeViewForced(
			RadTreeView parentItem,
			string header)
		{
			//ATTENTION: Case-sensitivity is not observed at all, as the difference of uppercase and lowercase does not work with different file systems/ string representations of relative/ ... to the same path!
			var subDirInfo =
				parentItem.Items.Cast<RadTreeViewItem>().FirstOrDefault(
					item =>
						string.Compare(
							item.GetBoundItem<IFileSystemDirectory>().FullPath,
							header,
							StringComparison.OrdinalIgnoreCase) == 0);

			// When no root item matches, the search continues through the directory bound to the
			// tree view itself and may create the item there.
			return subDirInfo == null
				? this.FindItemInDirectoriesForced(
					header,
					parentItem.GetBoundItem<IFileSystemDirectory>())
				: subDirInfo.GetBoundItem<IFileSystemDirectory>();
		}

		/// <summary>
		///     Applies a changed <see cref="Header"/> to the breadcrumb.
		/// </summary>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private void UpdateHeader(DependencyPropertyChangedEventArgs e)
		{
			this.breadcrumb.Header = e.NewValue;
		}

		/// <summary>
		///     Attaches the breadcrumb to a changed <see cref="SourceTreeView"/>.
		/// </summary>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private void UpdateSourceTreeView(DependencyPropertyChangedEventArgs e)
		{
			// The handler is removed from the previous tree view first, so a replaced tree view no
			// longer drives this control and is not kept alive by the subscription.
			if (this.sourceTreeViewField != null)
			{
				this.sourceTreeViewField.Unselected -= this.sourceTreeView_Unselected;
			}

			this.sourceTreeViewField = e.NewValue as RadTreeView;
			if (this.sourceTreeViewField != null)
			{
				this.sourceTreeViewField.Unselected += this.sourceTreeView_Unselected;
			}

			// The refresh also runs when the tree view is cleared, which empties the breadcrumb
			// and the stored path.
			this.UpdateUi(null);
		}

		#endregion

		#region KeyEvents

		/// <summary>
		///     Handles the KeyDown event of the TextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.Escape:

					//When the 'Esc' button is pressed revert changes and close the textbox.
					this.textBox.Text = this.currentPath;
					this.textBox.Visibility = Visibility.Collapsed;
					break;

				case Key.Enter:
					// The typed text goes to the tree view unchanged; the breadcrumb only updates
					// once the tree view changes its selection.
					this.SourceTreeView.SelectPath(this.textBox.Text);
					this.textBox.Visibility = Visibility.Collapsed;
					break;

				default:
					// Every other key keeps the editor open, so typing into it never hides it.
					this.textBox.Visibility = Visibility.Visible;
					break;
			}

			//Prevent the Return and Tab keys from bubbling further.
			if (e.Key == Key.Return || e.Key == Key.Tab)
			{
				// Key.Return and Key.Enter have the same value, so Enter is always marked handled
				// here, as is Tab.
				e.Handled = true;
			}
		}

		/// <summary>
		///     Handles the LostFocus event of the TextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void TextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			// Losing focus always discards the edit; only Enter commits the typed path.
			this.textBox.Visibility = Visibility.Collapsed;

			//Cancel the textbox change (no change possible in case the content shall remain in read mode).
			this.textBox.Text = this.currentPath;
		}

		#endregion
	}
}
