using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;

using Alrinor.Sprout.Windows.Controls.Button;
using Alrinor.Sprout.Windows.Controls.EditControls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
	///	<summary>
	///	Column to display and control ShadingStyle settings.
	///	A <see cref="ComboBox"/> showing a list of strings describing
	///	fonts and background brushes is bound to the <see cref="ShadingStyleSelector"/> cell editor.
	///	</summary>
	public class ShadingStyleColumn : GridViewBoundColumnBase
	{
		/// <summary>
		/// Creates the cell editor for a ShadingStyle column.
		/// </summary>
		public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
		{
			// The selector gets both the current value and its list of choices from the data item.
			ShadingStyleSelector selector = new ShadingStyleSelector();

			Binding binding = new Binding("Value");
			binding.Source = dataItem;
			BindingOperations.SetBinding(selector, ShadingStyleSelector.ValueProperty, binding);

			binding = new Binding("ItemsSource");
			binding.Source = dataItem;
			// ItemsSource comes from each data item, so rows can offer different lists of shading
			// styles.
			BindingOperations.SetBinding(selector, ShadingStyleSelector.ItemsSourceProperty, binding);

			return selector;
		}

		/// <summary>
		/// Creates the entire (read-only) layout for a ShadingStyle row.
		/// </summary>
		public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
		{
			// Value is bound to Fill, so it must be a Brush or convertible to one. Otherwise the
			// rectangle stays unfilled.
			Binding binding = new Binding("Value");
			binding.Source = dataItem;

			Rectangle line = CreateShadingStyleLayout();
			line.SetBinding(Rectangle.FillProperty, binding);
			return line;
		}

		/// <summary>
		/// A 15-pixel-high bar stretched across the cell, with 6-pixel side margins, shows a sample
		/// of the shading.
		/// </summary>
		private static Rectangle CreateShadingStyleLayout()
		{
			Rectangle line = new Rectangle();
			line.VerticalAlignment = VerticalAlignment.Center;
			line.HorizontalAlignment = HorizontalAlignment.Stretch;
			line.Height = 15;
			line.Margin = new Thickness(6,0,6,0);

			return line;
		}
	}	
}
