namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    ///     This is the view that shows the legend of the base map.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.UserControl" />
    [ExcludeFromCodeCoverage]
    public partial class BaseMapLegendView : UserControl
    {
        /// <summary>
        ///     Constructors the <see cref="BaseMapLegendView" />.
        /// </summary>
        public BaseMapLegendView()
        {
            // Loads the XAML markup that shows the legend of the base map.
            this.InitializeComponent();
        }
    }
}
