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
	///   A ListView column for a line thickness, which is displayed
	///   as a <see cref="ComboBox"/> showing the LineThicknessStyles.
	///   </summary>
	public class LineStyleColumn : GridViewBoundColumnBase
	{
		/// <summary>
		/// Creates the cell editor for a LineThicknessStyle column.
		/// </summary>
		public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
		{
			// The selector gets both the current value and its list of choices from the data item.
			LineThicknessStyleSelector lineStyleSelector = new LineThicknessStyleSelector();

			Binding binding = new Binding("Value");
			binding.Source = dataItem;
			BindingOperations.SetBinding(lineStyleSelector, LineThicknessStyleSelector.ValueProperty, binding);

			binding = new Binding("ItemsSource");
			binding.Source = dataItem;
			// ItemsSource comes from each data item, so rows can offer different lists of
			// thickness styles.
			BindingOperations.SetBinding(lineStyleSelector, LineThicknessStyleSelector.ItemsSourceProperty, binding);

			return lineStyleSelector;
		}

		///	<summary>
		///	Creates the entire (read-only) layout for a LineThicknessStyle row.
		///	</summary>
		public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
		{
			// Value drives the stroke thickness directly, so it must be a number usable as a
			// double.
			Binding binding = new Binding("Value");
			binding.Source = dataItem;

			// The rectangle is 1 pixel high and stretches across the cell between 6-pixel side
			// margins. The bound thickness makes the line look thicker.
			Rectangle line = CreateLayout();
			line.SetBinding(Shape.StrokeThicknessProperty, binding);
			return line;
		}

		private static Rectangle CreateLayout()
		{
			Rectangle line = new Rectangle();
			line.Margin = new Thickness(6, 0, 6, 0);
			line.Height = 1;
			line.Stroke = SystemColors.ControlTextBrush;
			line.VerticalAlignment = VerticalAlignment.Center;
			line.HorizontalAlignment = HorizontalAlignment.Stretch;
			return line;
		}

	}

}
