/*
 * Draws a nullable integer thickness, read in hundredths, both as a number in a TextBlock and as
 * the height of a Rectangle taken from the control template. Value changes go through the static
 * callback to the instance handler and into UpdateByValue, which OnApplyTemplate also calls
 * because changes made before the parts exist cannot reach them.
 */
using System;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows;
using System.Globalization;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Controls
{
	public class LineThicknessControl : ContentControl
	{
		public static readonly DependencyProperty ValueProperty;

		static LineThicknessControl()
		{
			// The default is a boxed 0, which reads back as an int? of 0, so a fresh control shows
			// "0" and a rectangle one unit high.
			LineThicknessControl.ValueProperty = DependencyProperty.Register("Value", typeof(int?), typeof(LineThicknessControl), new PropertyMetadata(0, new PropertyChangedCallback(LineThicknessControl.OnValueChanged)));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LineThicknessControl), new FrameworkPropertyMetadata(typeof(LineThicknessControl)));
		}

		public int? Value
		{
			get
			{
				return (int?)this.GetValue(LineThicknessControl.ValueProperty);
			}
			set
			{
				this.SetValue(LineThicknessControl.ValueProperty, value);
			}
		}

		public override void OnApplyTemplate()
		{
			this.textBlock = (this.GetTemplateChild("PART_ThicknessText") as TextBlock);
			if (this.textBlock == null)
			{
				throw new NotImplementedException("PART_ThicknessText");
			}
			// Both named parts are required; a template missing either one makes this throw.
			this.rectangle = (this.GetTemplateChild("PART_Thickness") as Rectangle);
			if (this.rectangle == null)
			{
				throw new NotImplementedException("PART_Thickness");
			}
			base.OnApplyTemplate();
			this.UpdateByValue(this.Value);
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((LineThicknessControl)d).OnValueChanged(e);
		}

		private void OnValueChanged(DependencyPropertyChangedEventArgs e)
		{
			int? value = (int?)e.NewValue;
			this.UpdateByValue(value);
		}

		private void UpdateByValue(int? value)
		{
			if (this.textBlock != null && this.rectangle != null)
			{
				if (value != null)
				{
					// For example 150 becomes 1.5, shown with the current culture's decimal
					// separator, and the rectangle is 1.5 high; 50 shows 0.5 while the height is
					// clamped to 1.
					double num = Convert.ToDouble(value.Value) / 100.0;
					this.textBlock.Text = num.ToString(CultureInfo.CurrentCulture);
					if (num < 1.0)
					{
						num = 1.0;
					}
					this.rectangle.Height = num;
					this.textBlock.Visibility = Visibility.Visible;
					this.rectangle.Visibility = Visibility.Visible;
				}
				else
				{
					// A null value hides both parts instead of drawing anything.
					this.textBlock.Visibility = Visibility.Collapsed;
					this.rectangle.Visibility = Visibility.Collapsed;
				}
			}
		}

		private Rectangle rectangle;

		private TextBlock textBlock;
	}
}
