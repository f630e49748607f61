/*
 * Turns a bound processing-tool value into a collection for one-way binding. A single
 * ProcessingTool is wrapped in a one-element array, a HashSet is passed through unchanged, and any
 * other value, including null, yields null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	/// <summary>
	/// Converts from a observable collection of ProcessingTools to a ProcessingTool array
	/// </summary>
	public sealed class ProcessingToolCollectionConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is ProcessingTool)
			{
				var tool = (ProcessingTool)value;
				return new ProcessingTool[] { tool };
			}

			if (value is HashSet<ProcessingTool>)
				return value;

			return null;
		}

		/// <summary>
		/// Conversion back to the source is not supported and throws.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
