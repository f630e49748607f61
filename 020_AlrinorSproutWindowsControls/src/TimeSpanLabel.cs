/*
 * Shows the base control's TimeSpan in a templated TextBlock, formatted by
 * TimeSpanFormatter.Default from Value and TimeSpanFormat rather than from the Format string the
 * base class keeps.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Math.Units;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls
{
	public class TimeSpanLabel : TimeSpanBaseControl
	{
		static TimeSpanLabel()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TimeSpanLabel), new FrameworkPropertyMetadata(typeof(TimeSpanLabel)));
		}

		public override void OnApplyTemplate()
		{
			// A template without a TextBlock named PART_ValueText makes this throw.
			this.textBlock = (this.GetTemplateChild("PART_ValueText") as TextBlock);
			if (this.textBlock == null)
			{
				throw new NotImplementedException("PART_ValueText");
			}
			base.OnApplyTemplate();
			this.textBlock.Text = TimeSpanFormatter.Default.ToString(this.Value, this.TimeSpanFormat);
		}

		protected override void PropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			// Before the template is applied there is no TextBlock, so changes wait for
			// OnApplyTemplate to write the text.
			if (this.textBlock != null)
			{
				this.textBlock.Text = TimeSpanFormatter.Default.ToString(this.Value, this.TimeSpanFormat);
			}
		}

		private TextBlock textBlock;
	}
}
