/*
 * Chooses a cell template for a chart data row: an editable ChartDataItemCollection gets the
 * check-box template, and any other item gets the default one.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
	public sealed class VisibilityCellTemplateSelector : DataTemplateSelector
	{
		#region Instance Fields
		private DataTemplate checkBoxTemplate;
		private DataTemplate defaultTemplate;
		#endregion

		#region Instance Properties

		public DataTemplate CheckBoxDataTemplate
		{
			get
			{
				return this.checkBoxTemplate;
			}
			set
			{
				this.checkBoxTemplate = value;
			}
		}

		public DataTemplate DefaultDataTemplate
		{
			get
			{
				return this.defaultTemplate;
			}
			set
			{
				this.defaultTemplate = value;
			}
		}
		#endregion

		#region Instance Methods
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			ChartDataItemCollection items = item as ChartDataItemCollection;
			// A null item or any other item type falls back to the default template, which is
			// itself null if it was never set.
			if (items == null)
			{
				return this.DefaultDataTemplate;
			}

			if (items.IsEditable)
			{
				return this.CheckBoxDataTemplate;
			}
			return this.DefaultDataTemplate;
		}
		#endregion
	}
}
