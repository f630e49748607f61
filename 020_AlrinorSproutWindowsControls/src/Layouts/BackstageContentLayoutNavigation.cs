using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Layouts
{
	/// <summary>
	///     Backstage View content layout holding the navigation content. This layout should always be set as first layout.
	/// </summary>
	/// <seealso cref="ContentControl" />
	public class BackstageContentLayoutNavigation : ContentControl
	{
		/// <summary>
		///     Identifies the <see cref="NavigationContent" /> dependency property.
		/// </summary>
		public static readonly DependencyProperty NavigationContentProperty = DependencyProperty.Register(
		    nameof(NavigationContent),
		    typeof(FrameworkElement),
		    typeof(BackstageContentLayoutNavigation),
		    new PropertyMetadata(null));

		/// <summary>
		///     Identifies the <see cref="NavigationWidth" /> dependency property.
		/// </summary>
		public static readonly DependencyProperty NavigationWidthProperty = DependencyProperty.Register(
		    nameof(NavigationWidth),
		    typeof(double),
		    typeof(BackstageContentLayoutNavigation),
		    new PropertyMetadata(300d));

		/// <summary>
		///     Initializes a new instance of the <see cref="BackstageContentLayoutNavigation" /> class.
		/// </summary>
		static BackstageContentLayoutNavigation()
		{
			// Makes the default style keyed to this type apply; without it the base ContentControl
			// template is used and NavigationContent is not shown.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(BackstageContentLayoutNavigation),
				new FrameworkPropertyMetadata(typeof(BackstageContentLayoutNavigation)));
		}

		/// <summary>
		///     Gets or sets the navigation content.
		/// </summary>
		public FrameworkElement NavigationContent
		{
			get => (FrameworkElement)this.GetValue(NavigationContentProperty);
            set => this.SetValue(NavigationContentProperty, value);
        }

		/// <summary>
		///     Gets or sets the width of the navigation content.
		/// </summary>
		public double NavigationWidth
		{
			get => (double)this.GetValue(NavigationWidthProperty);
            set => this.SetValue(NavigationWidthProperty, value);
        }
	}
}
