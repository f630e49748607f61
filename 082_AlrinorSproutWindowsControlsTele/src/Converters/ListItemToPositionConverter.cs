/*
 * Produces a 1-based numbering prefix such as "3. " for a RadListBoxItem. It finds the owning
 * RadListBox in the visual tree and looks the item up in that list's Items.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Converters
{
	public sealed class ListItemToPositionConverter : IValueConverter
	{
		#region Methods

		/// <summary>
		/// Checks the start element itself first, then walks parents recursively. Returns the first
		/// match of type T, or null once the root's parent is null.
		/// </summary>
		public static T FindAncestor<T>(DependencyObject from) where T : class
		{
			if (from == null)
			{
				return null;
			}

			var candidate = from as T ?? FindAncestor<T>(VisualTreeHelper.GetParent(@from));

			return candidate;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is RadListBoxItem item)
			{
				var ancestor = FindAncestor<RadListBox>(item);

				if (ancestor != null)
				{
					// Items may hold either data objects or the containers themselves, so content
					// is tried first and the container second. IndexOf's -1 becomes 0, meaning not
					// found.
					var index = 1 + ancestor.Items.IndexOf(item.Content);

					if (index == 0)
					{
						index = 1 + ancestor.Items.IndexOf(item);
					}

					if (index > 0)
					{
						// Example: an item at index 2 of Items gives "3. ".
						return $"{index.ToString(CultureInfo.CurrentUICulture)}. ";
					}
				}
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
