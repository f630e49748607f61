/*
 * A ContentControl for a navigation pane that adds NavigationContent, a FrameworkElement
 * defaulting to null, and NavigationWidth, a double defaulting to 300.0. Its own default style key
 * lets a theme style targeting this type place these values.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Backstage
{
    /// <summary>
    /// ContentLayout的Navigation部分.
    /// </summary>
    /// <remarks>
    /// 数据通过BackstageContent绑定.
    /// </remarks>
    public class BackstageContentLayoutNavigation : ContentControl
    {
        #region NavigationContent

        public FrameworkElement NavigationContent
        {
            get { return (FrameworkElement)GetValue(NavigationContentProperty); }
            set { SetValue(NavigationContentProperty, value); }
        }

        public static readonly DependencyProperty NavigationContentProperty =
            DependencyProperty.Register("NavigationContent", typeof(FrameworkElement), typeof(BackstageContentLayoutNavigation), new PropertyMetadata(null));

        #endregion NavigationContent

        #region NavigationWidth

        public double NavigationWidth
        {
            get { return (double)GetValue(NavigationWidthProperty); }
            set { SetValue(NavigationWidthProperty, value); }
        }

        /// <summary>
        /// 300.0 keeps the boxed default a double; an int literal would make Register throw, since
        /// the default must match the property type.
        /// </summary>
        public static readonly DependencyProperty NavigationWidthProperty =
            DependencyProperty.Register("NavigationWidth", typeof(double), typeof(BackstageContentLayoutNavigation), new PropertyMetadata(300.0));

        #endregion NavigationWidth

        /// <summary>
        /// Runs once for the type before first use, so every instance looks up its template by this
        /// type.
        /// </summary>
        static BackstageContentLayoutNavigation()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageContentLayoutNavigation), new FrameworkPropertyMetadata(typeof(BackstageContentLayoutNavigation)));
        }
    }
}
