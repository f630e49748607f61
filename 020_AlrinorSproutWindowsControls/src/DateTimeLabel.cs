/*
 * Shows the base control's DateTime in a templated TextBlock, formatted by
 * DateTimeFormatter.Default with the current DateTimeFormat.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Math.Units;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls
{
	public class DateTimeLabel : DateTimeBaseControl
	{
		static DateTimeLabel()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimeLabel), new FrameworkPropertyMetadata(typeof(DateTimeLabel)));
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
			this.textBlock.Text = DateTimeFormatter.Default.ToString(this.Value, this.DateTimeFormat);
		}

		protected override void PropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			// Changes that arrive before the template is applied are skipped; OnApplyTemplate
			// writes the text once the part exists.
			if (this.textBlock != null)
			{
				this.textBlock.Text = DateTimeFormatter.Default.ToString(this.Value, this.DateTimeFormat);
			}
		}

		private TextBlock textBlock;
	}
}
