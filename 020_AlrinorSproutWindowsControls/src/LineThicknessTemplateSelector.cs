/*
 * Picks the text-and-thickness or the thickness-only DataTemplate for a LineThicknessSelectorItem
 * according to its HasText flag, and returns null for any other item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls
{
	public class LineThicknessTemplateSelector : DataTemplateSelector
	{
		public DataTemplate TextAndThicknessTemplate
		{
			get
			{
				return this.textAndThicknessTemplate;
			}
			set
			{
				this.textAndThicknessTemplate = value;
			}
		}

		public DataTemplate ThicknessOnlyTemplate
		{
			get
			{
				return this.thicknessOnlyTemplate;
			}
			set
			{
				this.thicknessOnlyTemplate = value;
			}
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			DataTemplate result;
			if (!(item is LineThicknessSelectorItem))
			{
				result = null;
			}
			else
			{
				LineThicknessSelectorItem lineThicknessSelectorItem = (LineThicknessSelectorItem)item;
				// Only HasText decides here; the thickness itself plays no part, and a template
				// property left unset comes back as null.
				if (!lineThicknessSelectorItem.HasText)
				{
					result = this.ThicknessOnlyTemplate;
				}
				else
				{
					result = this.TextAndThicknessTemplate;
				}
			}
			return result;
		}

		private DataTemplate textAndThicknessTemplate;

		private DataTemplate thicknessOnlyTemplate;
	}
}
