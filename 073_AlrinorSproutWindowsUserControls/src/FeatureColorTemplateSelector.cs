/*
 * Picks the template for each FeatureColorSelectorItem from its HasText flag: TextAndColorTemplate
 * when it has text, ColorOnlyTemplate otherwise.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls
{
	/// <summary>
	///   Represents <see cref="DataTemplateSelector" /> for <see cref="FeatureColorSelector" />.
	/// </summary>
	public class FeatureColorTemplateSelector : DataTemplateSelector
	{
		#region Properties

		public DataTemplate ColorOnlyTemplate { get; set; }

		public DataTemplate TextAndColorTemplate { get; set; }

		#endregion

		#region Public Methods

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// The direct cast assumes every item is a FeatureColorSelectorItem; any other type
			// throws InvalidCastException.
			var tItem = (FeatureColorSelectorItem)item;
			if ( tItem.HasText )
				return TextAndColorTemplate;

			return ColorOnlyTemplate;
		}

		#endregion
	}
}
