namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;

    /// <summary>
    /// This class is used to create toolbars inside a backstage tab.
    /// </summary>
    public class BackstageToolBar : ItemsControl
    {
        #region Fields

        /// <summary>
        /// Depenency property for the <see cref="CornerRadius"/> property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(BackstageToolBar), new PropertyMetadata(default(CornerRadius)));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="BackstageToolBar"/> class.
        /// </summary>
        static BackstageToolBar()
        {
            // Points the default style key at this type so the control takes its own theme style
            // instead of the plain ItemsControl template; without it the template defined for this
            // toolbar is never applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackstageToolBar), new FrameworkPropertyMetadata(typeof(BackstageToolBar)));
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the corner radius of the indicator
        /// </summary>
        public CornerRadius CornerRadius
        {
            // The value is read through the dependency property so styles, bindings and animations
            // can supply it; the default is a zero radius.
            get { return (CornerRadius)this.GetValue(CornerRadiusProperty); }
            set { this.SetValue(CornerRadiusProperty, value); }
        }
        #endregion
    }
}
