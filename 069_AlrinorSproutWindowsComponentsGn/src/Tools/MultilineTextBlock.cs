namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A text block showing <see cref="DateTime"/> in <see cref="DateTimeFormat"/>, whose line breaks split it over several lines
    /// (the date-time axis labels of the GNSS charts); nothing is shown without a date.
    /// </summary>
    public class MultilineTextBlock : TextBlock
    {
        public static readonly DependencyProperty DateTimeProperty =
            DependencyProperty.Register("DateTime", typeof(DateTime?), typeof(MultilineTextBlock), new PropertyMetadata(null, OnDateTimeChanged));

        public static readonly DependencyProperty DateTimeFormatProperty =
            DependencyProperty.Register("DateTimeFormat", typeof(string), typeof(MultilineTextBlock), new PropertyMetadata(null, OnDateTimeChanged));

        public DateTime? DateTime
        {
            get { return (DateTime?)this.GetValue(DateTimeProperty); }
            set { this.SetValue(DateTimeProperty, value); }
        }

        public string DateTimeFormat
        {
            get { return (string)this.GetValue(DateTimeFormatProperty); }
            set { this.SetValue(DateTimeFormatProperty, value); }
        }

        private static void OnDateTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = (MultilineTextBlock)d;
            textBlock.Text = textBlock.DateTime?.ToString(textBlock.DateTimeFormat, CultureInfo.CurrentCulture) ?? string.Empty;
        }
    }
}
