/*
 * Base for input-validating controls that show a TimeSpan, with TimeSpanFormat and Value as
 * dependency properties and an error border brush that defaults to red. Changes to TimeSpanFormat
 * or Value reach the derived control through the abstract PropertyChanged hook; a new
 * TimeSpanFormat also rewrites the plain Format string and CultureInfo, and AssumeNegativeFormat
 * is built from Format.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls
{
	public abstract class TimeSpanBaseControl : ControlWithInputValidation
	{
		public static readonly DependencyProperty TimeSpanFormatProperty;

		public static readonly DependencyProperty ValueProperty;

		public static readonly DependencyProperty ErrorBorderBrushProperty;

		static TimeSpanBaseControl()
		{
			TimeSpanBaseControl.TimeSpanFormatProperty = DependencyProperty.Register("TimeSpanFormat", typeof(TimeSpanFormat), typeof(TimeSpanBaseControl), new FrameworkPropertyMetadata(TimeSpanFormat.Default, new PropertyChangedCallback(TimeSpanBaseControl.OnPropertyChanged))
			{
				BindsTwoWayByDefault = false
			});
			TimeSpanBaseControl.ValueProperty = DependencyProperty.Register("Value", typeof(TimeSpan), typeof(TimeSpanBaseControl), new FrameworkPropertyMetadata(TimeSpan.MinValue, new PropertyChangedCallback(TimeSpanBaseControl.OnPropertyChanged))
			{
				BindsTwoWayByDefault = false
			});
			// ErrorBorderBrush has no change callback, so changing it never reaches
			// PropertyChanged.
			TimeSpanBaseControl.ErrorBorderBrushProperty = DependencyProperty.Register("ErrorBorderBrush", typeof(Brush), typeof(TimeSpanBaseControl), new PropertyMetadata(Brushes.Red));
		}

		protected TimeSpanBaseControl()
		{
			this.format = "h:mm:ss.fff";
		}

		public string AssumeNegativeFormat
		{
			get
			{
				// With the default Format this yields "0;-h:mm:ss.fff".
				return "0;-" + this.Format;
			}
		}

		public CultureInfo CultureInfo
		{
			get
			{
				return this.cultureInfo;
			}
			set
			{
				this.cultureInfo = value;
			}
		}

		public Brush ErrorBorderBrush
		{
			get
			{
				return (Brush)GetValue(TimeSpanBaseControl.ErrorBorderBrushProperty);
			}
			set
			{
				SetValue(TimeSpanBaseControl.ErrorBorderBrushProperty, value);
			}
		}

		/// <summary>
		/// Format and CultureInfo are plain fields with no change notification; besides direct
		/// assignment, only the TimeSpanFormat callback updates them.
		/// </summary>
		public string Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}

		public TimeSpanFormat TimeSpanFormat
		{
			get
			{
				return (TimeSpanFormat)GetValue(TimeSpanBaseControl.TimeSpanFormatProperty);
			}
			set
			{
				SetValue(TimeSpanBaseControl.TimeSpanFormatProperty, value);
			}
		}

		public TimeSpan Value
		{
			get
			{
				return (TimeSpan)GetValue(TimeSpanBaseControl.ValueProperty);
			}
			set
			{
				SetValue(TimeSpanBaseControl.ValueProperty, value);
			}
		}

		protected abstract void PropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs);

		private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TimeSpanBaseControl timeSpanBaseControl = d as TimeSpanBaseControl;
			if (timeSpanBaseControl != null)
			{
				// The derived control is notified before Format and CultureInfo are refreshed, so
				// during that call they still hold the values from the previous format.
				timeSpanBaseControl.PropertyChanged(e);
				TimeSpanFormat timeSpanFormat = e.NewValue as TimeSpanFormat;
				// For a Value change NewValue is a TimeSpan, so this cast yields null and Format
				// and CultureInfo stay as they were; a TimeSpanFormat set to null behaves the
				// same.
				if (timeSpanFormat != null)
				{
					if (!string.IsNullOrEmpty(timeSpanFormat.CustomFormat))
					{
						timeSpanBaseControl.Format = timeSpanFormat.CustomFormat;
						// A custom pattern is paired with the current culture, whereas the
						// built-in patterns below set CultureInfo to null.
						timeSpanBaseControl.CultureInfo = CultureInfo.CurrentCulture;
						return;
					}
					timeSpanBaseControl.Format = "h:mm:ss.fff";
					// Any positive precision replaces the fraction with the separator and one
					// fraction digit per unit of precision.
					if (timeSpanFormat.Precision > 0)
					{
						// Precision 2 gives "h:mm:ss" plus the MathNumberFormat separator plus
						// "ff"; zero or less keeps "h:mm:ss.fff".
						timeSpanBaseControl.Format = "h:mm:ss" + MathNumberFormat.Default.DecimalSeparator + new string('f', (int)timeSpanFormat.Precision);
					}
					timeSpanBaseControl.CultureInfo = null;
				}
			}
		}

		private CultureInfo cultureInfo;

		private string format;
	}
}
