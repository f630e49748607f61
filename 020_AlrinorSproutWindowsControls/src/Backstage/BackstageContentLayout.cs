/*
 * A ContentControl with a string Header dependency property (null by default), keyed to its own
 * default style so that a theme style targeting this type supplies its template.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Backstage
{
    /// <summary>
    /// BackstageContent对应的view.
    /// </summary>
    /// <remarks>
    /// 数据通过BackstageContent绑定.
    /// </remarks>
    public class BackstageContentLayout : ContentControl
    {
        #region Header

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(BackstageContentLayout), new PropertyMetadata(null));

        #endregion Header

        /// <summary>
        /// Without this override the control would use ContentControl's style.
        /// </summary>
        static BackstageContentLayout()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageContentLayout), new FrameworkPropertyMetadata(typeof(BackstageContentLayout)));
        }
    }
}
