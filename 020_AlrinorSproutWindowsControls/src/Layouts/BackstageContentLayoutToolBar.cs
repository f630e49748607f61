using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Layouts
{
	/// <summary>
	///     Backstage View content layout holding the tool bar content.
	/// </summary>
	/// <seealso cref="ContentControl" />
	public class BackstageContentLayoutToolBar : ContentControl
    {
        /// <summary>
        ///     Identifies the <see cref="ToolBarContent" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolBarContentProperty = DependencyProperty.Register(
            nameof(ToolBarContent),
            typeof(FrameworkElement),
            typeof(BackstageContentLayoutToolBar),
            new PropertyMetadata(null));

        /// <summary>
        ///     Initializes a new instance of the <see cref="BackstageContentLayoutToolBar" /> class.
        /// </summary>
        static BackstageContentLayoutToolBar()
        {
            // Makes the default style keyed to this type apply; without it the base ContentControl
            // template is used and ToolBarContent is not shown.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageContentLayoutToolBar), new FrameworkPropertyMetadata(typeof(BackstageContentLayoutToolBar)));
        }

        /// <summary>
        ///     Gets or sets the tool bar content.
        /// </summary>
        public FrameworkElement ToolBarContent
        {
            get => (FrameworkElement)this.GetValue(ToolBarContentProperty);
            set => this.SetValue(ToolBarContentProperty, value);
        }
    }
}
