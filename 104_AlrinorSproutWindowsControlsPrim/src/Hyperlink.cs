namespace Alrinor.Sprout.Windows.Controls.Primitives
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Diagnostics;

	/// <summary>
    /// SPROUT Web Hyperlink.
	/// </summary>
	public class Hyperlink : ButtonBase
	{
		#region Dependency properties

		/// <summary>
		/// Dependency property for the navigate on click flag
		/// </summary>
		public static readonly DependencyProperty NavigateOnClickProperty =
			DependencyProperty.Register("NavigateOnClick", typeof(bool), typeof(Hyperlink), new PropertyMetadata(false));

		/// <summary>
		/// Dependency property for the text
		/// </summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(Hyperlink), new PropertyMetadata(null));

		/// <summary>
		/// Dependency property for the URI
		/// </summary>
		public static readonly DependencyProperty UriProperty =
			DependencyProperty.Register("Uri", typeof(Uri), typeof(Hyperlink), new PropertyMetadata(null));

		#endregion Dependency properties

		#region Initialization

		/// <summary>
		/// Static constructor
		/// </summary>
		static Hyperlink()
		{
			// Points the default style lookup at this type, so the theme must supply a style keyed
			// by Hyperlink or the control has no template.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(Hyperlink), new FrameworkPropertyMetadata(typeof(Hyperlink)));
		}

		#endregion Initialization

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether a click navigates to the URI.
		/// </summary>
		public bool NavigateOnClick
		{
			get { return (bool)GetValue(NavigateOnClickProperty); }
			set { SetValue(NavigateOnClickProperty, value); }
		}

		/// <summary>
		/// Gets or sets the displayed text
		/// </summary>
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the URI, if any, to navigate to.
		/// </summary>
		public Uri Uri
		{
			get { return (Uri)GetValue(UriProperty); }
			set { SetValue(UriProperty, value); }
		}
		
		#endregion Properties

		#region Member functions

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		protected override void OnClick()
		{
			// Click handlers and any command run first, before any browser navigation.
			base.OnClick();
			// Navigation needs both the flag set and a Uri; otherwise the control acts as a plain
			// button.
			if (NavigateOnClick)
			{
				if (Uri != null)
				{
					// AbsoluteUri throws for a relative Uri, so only absolute addresses can be
					// opened.
					ProcessStartInfo processStartInfo = new ProcessStartInfo(Uri.AbsoluteUri);
					// The address is passed to the shell, which opens it with the default handler;
					// an exception from a failed start propagates to the click.
					Process.Start(processStartInfo);
				}
			}
		}

		#endregion Member functions
	}
}
