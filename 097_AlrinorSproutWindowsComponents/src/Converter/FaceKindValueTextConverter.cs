/*
 * Turns a PointFace value into its localized label from the resources: Face1 and Face2 each have
 * their own text. Any other enum value, and anything that is not a PointFace, gives an empty
 * string, so the bound text shows blank instead of null.
 */
using System;
using System.Windows.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Properties;

namespace Alrinor.Sprout.Windows.Components.Converter
{
    public class FaceKindValueTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is PointFace)
            {
                switch ((PointFace)value)
                {

                    case PointFace.Face1:
                        return Properties.Resources.LabelFaceDescription1;
                    case PointFace.Face2:
                        return Properties.Resources.LabelFaceDescription2;

                    default:
                        return string.Empty;

                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
