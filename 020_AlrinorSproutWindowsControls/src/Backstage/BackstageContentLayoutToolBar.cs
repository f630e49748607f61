/*
 * A ContentControl for a toolbar area that adds a ToolBarContent dependency property holding a
 * FrameworkElement, null by default. The static constructor keys its default style to this type,
 * so a theme style targeting it supplies the template.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Backstage
{
    public class BackstageContentLayoutToolBar : ContentControl
    {
        #region ToolBarContent

        public FrameworkElement ToolBarContent
        {
            get { return (FrameworkElement)GetValue(ToolBarContentProperty); }
            set { SetValue(ToolBarContentProperty, value); }
        }

        public static readonly DependencyProperty ToolBarContentProperty =
            DependencyProperty.Register("ToolBarContent", typeof(FrameworkElement), typeof(BackstageContentLayoutToolBar), new PropertyMetadata(null));

        #endregion ToolBarContent

        /// <summary>
        /// Without this, ContentControl's style would apply.
        /// </summary>
        static BackstageContentLayoutToolBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageContentLayoutToolBar), new FrameworkPropertyMetadata(typeof(BackstageContentLayoutToolBar)));
        }
    }
}
