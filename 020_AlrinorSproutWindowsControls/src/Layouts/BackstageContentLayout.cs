using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Layouts
{
	/// <summary>
	///     Backstage View content layout holding the general content.
	/// </summary>
	/// <seealso cref="ContentControl" />
	public class BackstageContentLayout : ContentControl
	{
		/// <summary>
		///     Identifies the <see cref="Header" /> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
		    nameof(Header),
		    typeof(string),
		    typeof(BackstageContentLayout),
		    new PropertyMetadata(null));

		/// <summary>
		///     Initializes a new instance of the <see cref="BackstageContentLayout" /> class.
		/// </summary>
		static BackstageContentLayout()
		{
			// Makes the default style keyed to this type apply, which is where Header is shown
			// beside the content.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageContentLayout), new FrameworkPropertyMetadata(typeof(BackstageContentLayout)));
		}

		/// <summary>
		///     Gets or sets the header.
		/// </summary>
		public string Header
		{
			get => (string)this.GetValue(HeaderProperty);
            set => this.SetValue(HeaderProperty, value);
        }
	}
}
