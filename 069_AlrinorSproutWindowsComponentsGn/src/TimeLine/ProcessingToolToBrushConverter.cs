using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Using this converter means that this UI component understands the processing mode that is returned by this converter and how it is supposed to look like as such.
    /// </summary>
    public sealed class ProcessingToolToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Accepts either a single ProcessingTool or a HashSet of them; any other value, including
        /// null, returns null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter parameter carries the raw-data flag; anything that is not a boxed true
            // counts as false.
            bool rawDataAvailable = parameter is bool &&
                ((bool)parameter);

            if (value is Alrinor.Sprout.Dom.Gnss.ProcessingTool)
            {
                Alrinor.Sprout.Dom.Gnss.ProcessingTool processingTool = (Alrinor.Sprout.Dom.Gnss.ProcessingTool)value;
                // None is drawn transparent here, so the raw-data brushes that GetBrush returns
                // for None are never reached through this path.
                if (processingTool == Alrinor.Sprout.Dom.Gnss.ProcessingTool.Unknown)
                {
                    return Brushes.Transparent;
                }
                return processingTool.GetBrush(rawDataAvailable);
            }

            if (value is HashSet<Alrinor.Sprout.Dom.Gnss.ProcessingTool> processingTools)
            {
                return processingTools.GetBrush(rawDataAvailable);
            }

            return null;
        }

        /// <summary>
        /// One-way only; a binding that tries to write back gets NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
