using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Converters
{
   /// <summary>
   /// Converts bucket data into a brush
   /// </summary>
   [ValueConversion(typeof(BucketDataViewModel), typeof(Brush))]
   public class BucketDataToBrushConverter : IValueConverter
   {
      /// <summary>
      /// Converts a value. 
      /// </summary>
      /// <returns>
      /// A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Anything that is not a bucket view model, including null, gives null so the target
         // falls back to its default brush.
         BucketDataViewModel bucketData = value as BucketDataViewModel;

         if (bucketData != null)
         {
            return CreateBrush(bucketData);
         }

         return null;
      }

      /// <summary>
      /// Converts a value. 
      /// </summary>
      /// <returns>
      /// A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// The parameter is typed object and is cast to BucketDataViewModel at each use, so a caller
      /// passing any other type gets an InvalidCastException.
      /// </summary>
      private static Brush CreateBrush(object bucketData)
      {
         GradientStopCollection colorStops;

         if (bucketData == null)
         {
            throw new ArgumentNullException(nameof(bucketData));
         }

         colorStops = new GradientStopCollection();
         // The lower bound colour sits at offset 0, the start of the gradient.
         colorStops.Add(new GradientStop(Color.FromArgb(((BucketDataViewModel)bucketData).LowerBoundColor.A, ((BucketDataViewModel)bucketData).LowerBoundColor.R, ((BucketDataViewModel)bucketData).LowerBoundColor.G, ((BucketDataViewModel)bucketData).LowerBoundColor.B), 0));

         // The intermediate stop is optional; without it the gradient blends straight from the
         // lower to the upper colour.
         if (((BucketDataViewModel)bucketData).IntermediateColor != null)
         {
            colorStops.Add(new GradientStop(Color.FromArgb(((BucketDataViewModel)bucketData).IntermediateColor.Value.A, ((BucketDataViewModel)bucketData).IntermediateColor.Value.R, ((BucketDataViewModel)bucketData).IntermediateColor.Value.G, ((BucketDataViewModel)bucketData).IntermediateColor.Value.B), 0.5));
         }
         // The upper bound colour sits at offset 1, so stops stay in ascending order 0, 0.5, 1.
         colorStops.Add(new GradientStop(Color.FromArgb(((BucketDataViewModel)bucketData).UpperBoundColor.A, ((BucketDataViewModel)bucketData).UpperBoundColor.R, ((BucketDataViewModel)bucketData).UpperBoundColor.G, ((BucketDataViewModel)bucketData).UpperBoundColor.B), 1));

         LinearGradientBrush gradientBrush = new LinearGradientBrush(colorStops);

         // Start and end share y = 0.5, so the gradient runs horizontally from left to right
         // across the target.
         gradientBrush.StartPoint = new Point(0, 0.5);
         gradientBrush.EndPoint = new Point(1, 0.5);

         return gradientBrush;
      }
   }
}
