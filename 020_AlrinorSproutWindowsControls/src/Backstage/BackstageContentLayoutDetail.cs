/*
 * A ContentControl for a detail pane with two extra dependency properties: ContentMinWidth, a
 * double defaulting to 0.0, and DetailContent, a FrameworkElement defaulting to null. The static
 * constructor keys the default style to this type, so the theme template for this type decides how
 * the two values are laid out.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Backstage
{
    /// <summary>
    /// ContentLayout的Detail部分.
    /// </summary>
    /// <remarks>
    /// 数据通过BackstageContent绑定.
    /// </remarks>
    public class BackstageContentLayoutDetail : ContentControl
    {
        #region ContentMinWidth

        public double ContentMinWidth
        {
            get { return (double)GetValue(ContentMinWidthProperty); }
            set { SetValue(ContentMinWidthProperty, value); }
        }

        /// <summary>
        /// The default is written 0.0, not 0, because Register checks the default's type against
        /// double and throws for a boxed int.
        /// </summary>
        public static readonly DependencyProperty ContentMinWidthProperty =
            DependencyProperty.Register("ContentMinWidth", typeof(double), typeof(BackstageContentLayoutDetail), new PropertyMetadata(0.0));

        #endregion ContentMinWidth

        #region DetailContent

        public FrameworkElement DetailContent
        {
            get { return (FrameworkElement)GetValue(DetailContentProperty); }
            set { SetValue(DetailContentProperty, value); }
        }

        public static readonly DependencyProperty DetailContentProperty =
            DependencyProperty.Register("DetailContent", typeof(FrameworkElement), typeof(BackstageContentLayoutDetail), new PropertyMetadata(null));

        #endregion DetailContent

        static BackstageContentLayoutDetail()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageContentLayoutDetail), new FrameworkPropertyMetadata(typeof(BackstageContentLayoutDetail)));
        }
    }
}
