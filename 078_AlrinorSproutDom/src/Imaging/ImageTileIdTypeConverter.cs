/*
 * Lets component-model tooling build ImageTileId values from strings through the struct's string
 * constructor, and turn ids back into the pipe-separated text from ToString. Other source and
 * target types go to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Alrinor.Sprout.Dom.Imaging
{
	public sealed class ImageTileIdTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				return new ImageTileId(text);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// Unboxes directly, so value must be an ImageTileId whenever a string is
				// requested.
				ImageTileId imageTileId = (ImageTileId)value;
				return imageTileId.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
