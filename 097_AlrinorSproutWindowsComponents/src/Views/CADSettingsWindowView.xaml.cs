/*
 * Fills the window's tab control from the filters of the view model's active item, the first time
 * the data context becomes a CADSettingsWindowViewModel. Each filter becomes a tab. Its header
 * shows an optional image and the filter name, and its drop-down content shows the same pair.
 * Selecting a tab stores the filter at that tab's index as the active item's selected filter, so
 * the tab order must match the Filters order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Converters;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Views
{
	public partial class CADSettingsWindowView
	{
		/// <summary>
		/// Used as a converter that turns a filter's ImageKey into an ImageSource.
		/// </summary>
		private readonly DynamicResourceProvider drp;

		public CADSettingsWindowView()
		{
			InitializeComponent();

			drp = new DynamicResourceProvider();

			DataContextChanged += OnDataContextChanged;
		}

		private Alrinor.Sprout.Windows.Controls.Telerik.TabItem GetItem(CADSettingsFilter filter)
		{
			var newTabItem = new Alrinor.Sprout.Windows.Controls.Telerik.TabItem();

			var grid = new Grid();
			// A fixed 20-unit first column holds the image, and the auto-sized second column holds
			// the name.
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			ImageSource image = null;

			// With no image key, the first column stays empty and the drop-down image is null.
			if (!string.IsNullOrEmpty(filter.ImageKey))
			{
				image = (ImageSource)drp.Convert(filter.ImageKey, typeof(ImageSource), null, System.Globalization.CultureInfo.InvariantCulture);

				grid.Children.Add(new Image { Source = image });
			}

			var textBlock = new TextBlock { Text = filter.Name };
			Grid.SetColumn(textBlock, 1);

			grid.Children.Add(textBlock);

			newTabItem.Header = grid;

			newTabItem.DropDownContent = new Alrinor.Sprout.Windows.Controls.ImageTextPresenter
			{
				Image = image,
				Text = filter.Name
			};

			return newTabItem;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var vm = DataContext as CADSettingsWindowViewModel;

			if (vm != null)
			{
				// Unsubscribing means the tabs are built only for the first view-model data
				// context. Later data context changes are ignored.
				DataContextChanged -= OnDataContextChanged;

				tabControl.Items.Clear();

				foreach (var filter in vm.ActiveItem.Filters)
				{
					tabControl.Items.Add(GetItem(filter));
				}

				tabControl.SelectionChanged += (se, sa) =>
					{
						// The index maps straight into Filters because the tabs were added in the
						// same order.
						vm.ActiveItem.SelectedFilter = vm.ActiveItem.Filters[tabControl.SelectedIndex];
					};
			}
		}
	}
}
