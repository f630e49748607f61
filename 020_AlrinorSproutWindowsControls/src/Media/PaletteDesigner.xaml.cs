namespace Alrinor.Sprout.Windows.Controls.Media
{
    #region using

    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Windows.Controls.Media.Utilities;

    #endregion

    /// <summary>
    /// Designer interface to compose a new palette.
    /// </summary>
    public partial class PaletteDesigner : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteDesigner"/> class.
        /// </summary>
        public PaletteDesigner()
        {
            // Loads the XAML part of this partial class. Dependency properties and bindings depend
            // on it having run.
            this.InitializeComponent();
        }
    }
}
