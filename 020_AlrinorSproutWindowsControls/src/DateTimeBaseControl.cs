/*
 * Holds a DateTime value and a DateTimeFormat as dependency properties and routes a change of
 * either into one abstract PropertyChanged hook, so a derived control can redraw from both values
 * in one place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Math.Units;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls
{
	public abstract class DateTimeBaseControl : ContentControl
	{
		public static readonly DependencyProperty DateTimeFormatProperty;

		public static readonly DependencyProperty ValueProperty;

		static DateTimeBaseControl()
		{
			// Both registrations turn off two-way binding by default, so a binding on either
			// property flows only from source to control unless its mode says otherwise.
			DateTimeBaseControl.DateTimeFormatProperty = DependencyProperty.Register("DateTimeFormat", typeof(DateTimeFormat), typeof(DateTimeBaseControl), new FrameworkPropertyMetadata(DateTimeFormat.Default, new PropertyChangedCallback(DateTimeBaseControl.OnPropertyChanged))
			{
				BindsTwoWayByDefault = false
			});
			// Value starts at DateTime.MinValue until it is set or bound.
			DateTimeBaseControl.ValueProperty = DependencyProperty.Register("Value", typeof(DateTime), typeof(DateTimeBaseControl), new FrameworkPropertyMetadata(DateTime.MinValue, new PropertyChangedCallback(DateTimeBaseControl.OnPropertyChanged))
			{
				BindsTwoWayByDefault = false
			});
		}

		public DateTimeFormat DateTimeFormat
		{
			get
			{
				return (DateTimeFormat)GetValue(DateTimeBaseControl.DateTimeFormatProperty);
			}
			set
			{
				SetValue(DateTimeBaseControl.DateTimeFormatProperty, value);
			}
		}

		public DateTime Value
		{
			get
			{
				return (DateTime)GetValue(DateTimeBaseControl.ValueProperty);
			}
			set
			{
				SetValue(DateTimeBaseControl.ValueProperty, value);
			}
		}

		protected abstract void PropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs);

		/// <summary>
		/// The direct cast relies on this callback being registered only for properties owned by
		/// this class, so the sender is always a DateTimeBaseControl.
		/// </summary>
		private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DateTimeBaseControl)d).PropertyChanged(e);
		}
	}
}
