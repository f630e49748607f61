using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Layouts
{
	/// <summary>
	///     Backstage View content layout holding the detail content. This layout should always be within a
	///     <see cref="BackstageContentLayoutNavigation" /> control.
	/// </summary>
	/// <seealso cref="ContentControl" />
	public class BackstageContentLayoutDetail : ContentControl
	{
		/// <summary>
		///     Identifies the <see cref="ContentMinWidth" /> dependency property.
		/// </summary>
		public static readonly DependencyProperty ContentMinWidthProperty = DependencyProperty.Register(
		    nameof(ContentMinWidth),
		    typeof(double),
		    typeof(BackstageContentLayoutDetail),
		    new PropertyMetadata(0d));

		/// <summary>
		///     Identifies the <see cref="DetailContent" /> dependency property.
		/// </summary>
		public static readonly DependencyProperty DetailContentProperty = DependencyProperty.Register(
		    nameof(DetailContent),
		    typeof(FrameworkElement),
		    typeof(BackstageContentLayoutDetail),
		    new PropertyMetadata(null));

		/// <summary>
		///     Initializes a new instance of the <see cref="BackstageContentLayoutDetail" /> class.
		/// </summary>
		static BackstageContentLayoutDetail()
		{
			// Makes the default style keyed to this type apply, which supplies the template that
			// places Content and DetailContent.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageContentLayoutDetail), new FrameworkPropertyMetadata(typeof(BackstageContentLayoutDetail)));
		}

		/// <summary>
		///     Gets or sets the minimum width of the detail content.
		/// </summary>
		public double ContentMinWidth
		{
			get => (double)this.GetValue(ContentMinWidthProperty);
            set => this.SetValue(ContentMinWidthProperty, value);
        }

		/// <summary>
		///     Gets or sets the detail content located beside the <see cref="ContentControl.Content" />.
		/// </summary>
		public FrameworkElement DetailContent
		{
			get => (FrameworkElement)this.GetValue(DetailContentProperty);
            set => this.SetValue(DetailContentProperty, value);
        }
	}
}
