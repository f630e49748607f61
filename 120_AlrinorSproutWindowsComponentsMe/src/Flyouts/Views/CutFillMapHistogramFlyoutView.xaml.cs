namespace Alrinor.Sprout.Windows.Components.Meshing.Flyouts.Views
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// <see cref="UserControl"/> that displays the histogram of a cut and fill map.
    /// </summary>
    /// <remarks>
    /// The corresponding view model is <see cref="ViewModels.CutFillMapHistogramFlyoutViewModel"/>.
    /// </remarks>
    public partial class CutFillMapHistogramFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CutFillMapHistogramFlyoutView"/> class.
        /// </summary>
        [SuppressMessage(SuppressMessage.Category_Microsoft_Reliability, SuppressMessage.CheckId_CA2214_DoNotCallOverridableMethodsInConstructors, Justification = SuppressMessage.ExternalLibrary_Telerik)]
        public CutFillMapHistogramFlyoutView()
        {
            // InitializeComponent builds the control tree from the XAML, so named elements are
            // null until this call has run.
            this.InitializeComponent();
        }
    }
}
