/*
 * Chooses one of four settable DataTemplates for a LineStyleSelectorItem from whether it has a
 * line style, text, and a custom definition that can be parsed. Any other kind of item, or a
 * template property left unset, yields null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls
{
	public class LineStyleTemplateSelector : DataTemplateSelector
	{
		public DataTemplate TextAndStyleTemplate
		{
			get
			{
				return this.textAndStyleTemplate;
			}
			set
			{
				this.textAndStyleTemplate = value;
			}
		}

		public DataTemplate StyleOnlyTemplate
		{
			get
			{
				return this.styleOnlyTemplate;
			}
			set
			{
				this.styleOnlyTemplate = value;
			}
		}

		public DataTemplate CustomStyleTemplate
		{
			get
			{
				return this.customStyleTemplate;
			}
			set
			{
				this.customStyleTemplate = value;
			}
		}

		public DataTemplate TextOnlyTemplate
		{
			get
			{
				return this.textOnlyTemplate;
			}
			set
			{
				this.textOnlyTemplate = value;
			}
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			DataTemplate result;
			if (!(item is LineStyleSelectorItem))
			{
				result = null;
			}
			else
			{
				LineStyleSelectorItem lineStyleSelectorItem = (LineStyleSelectorItem)item;
				// Any LineStyle other than int.MinValue counts as a set style and picks between
				// the two style templates by HasText; int.MinValue moves on to the custom
				// definition checks.
				if (lineStyleSelectorItem.LineStyle != -2147483648)
				{
					if (!lineStyleSelectorItem.HasText)
					{
						result = this.StyleOnlyTemplate;
					}
					else
					{
						result = this.TextAndStyleTemplate;
					}
				}
				else if (!string.IsNullOrEmpty(lineStyleSelectorItem.CustomDefinition))
				{
					// A custom definition that cannot be parsed is shown with the text-only
					// template, a parsable one with the custom style template.
					if (!lineStyleSelectorItem.CanParseCustomDefinition)
					{
						result = this.TextOnlyTemplate;
					}
					else
					{
						result = this.CustomStyleTemplate;
					}
				}
				else
				{
					// int.MinValue together with a null or empty custom definition gets no
					// template.
					result = null;
				}
			}
			return result;
		}

		private DataTemplate textAndStyleTemplate;

		private DataTemplate styleOnlyTemplate;

		private DataTemplate customStyleTemplate;

		private DataTemplate textOnlyTemplate;
	}
}
