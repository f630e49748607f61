namespace Alrinor.Sprout.Windows.Controls.Primitives
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// This class represents a special content control that allows to pass path content to its template
    /// </summary>
    public class PathHolder : System.Windows.Controls.Control
    {
        #region Fields
        //
        // Summary:
        //     Identifies the FillBrush dependency property.
        //
        // Returns:
        //     The System.Windows.DependencyProperty identifier for the FillBrush
        //     property.
        public static readonly DependencyProperty FillBrushProperty = DependencyProperty.Register(
            "FillBrush", typeof(Brush), typeof(PathHolder), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        //
        // Summary:
        //     Identifies the StrokeBrush dependency property.
        //
        // Returns:
        //     The System.Windows.DependencyProperty identifier for the StrokeBrush
        //     property.
        public static readonly DependencyProperty StrokeBrushProperty = DependencyProperty.Register(
            "StrokeBrush", typeof(Brush), typeof(PathHolder), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        #endregion Fields

        #region Public Properties
        //
        // Summary:
        //     Gets or sets an System.Windows.Media.Brush that determines the fill color of the
        //     path content.
        //
        // Returns:
        //     The brush used to fill the path content.
        [Category("Dortelin PathHolder Properties")]
        [Description("Gets or sets the fill brush.")]
        public Brush FillBrush
        {
            // The metadata passes a null callback, so setting this raises no change handler here;
            // the template only sees the new brush through its own binding.
            get { return (Brush)GetValue(FillBrushProperty); }

            // Null is accepted and leaves the path unfilled unless the template supplies a
            // fallback.
            set { SetValue(FillBrushProperty, value); }
        }

        //
        // Summary:
        //     Gets or sets an System.Windows.Media.Brush that determines the stroke color of the
        //     path content.
        //
        // Returns:
        //     The brush used to stroke the path content.
        [Category("Dortelin PathHolder Properties")]
        [Description("Gets or sets the stroke.")]
        public Brush StrokeBrush
        {
            get
            {
                // Null until set, because the metadata gives no default value; a template bound to
                // this draws no outline until a brush is assigned.
                return (Brush)this.GetValue(StrokeBrushProperty);
            }

            set
            {
                // As with FillBrush, no callback is registered, so nothing in this class reacts
                // when the stroke changes.
                this.SetValue(StrokeBrushProperty, value);
            }
        }
        #endregion
    }
}
