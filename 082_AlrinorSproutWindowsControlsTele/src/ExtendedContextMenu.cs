/*
 * Adds one extra dependency property, ExtendedContent, to the Telerik context menu. It holds any
 * FrameworkElement and defaults to null. The default style key is pointed at this type, so a style
 * keyed on ExtendedContextMenu is used instead of the base menu's style.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    public class ExtendedContextMenu : RadContextMenu
    {
        #region Constants

        public static readonly DependencyProperty ExtendedContentProperty;

        #endregion

        #region Constructor

        static ExtendedContextMenu()
        {
            ExtendedContentProperty = DependencyProperty.Register(
                "ExtendedContent",
                typeof(FrameworkElement),
                typeof(ExtendedContextMenu),
                new PropertyMetadata(null));

            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ExtendedContextMenu),
                new FrameworkPropertyMetadata(typeof(ExtendedContextMenu)));
        }

        #endregion

        #region Properties

        public FrameworkElement ExtendedContent
        {
            get => (FrameworkElement)GetValue(ExtendedContentProperty);
            set => SetValue(ExtendedContentProperty, value);
        }

        #endregion
    }
}
