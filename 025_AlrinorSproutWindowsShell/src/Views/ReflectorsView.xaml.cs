namespace Alrinor.Sprout.Windows.Shell.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ReflectorsView.xaml
    /// </summary>
    public partial class ReflectorsView : UserControl
    {
        /// <summary>
        /// CTOR.
        /// </summary>
        public ReflectorsView()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Wired in XAML to the measurement control's Unloaded event, so teardown follows the
        /// control's lifetime rather than the view's.
        /// </summary>
        private void AdjustInstrumentControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A sender of any other type gets no teardown.
#if OTHER_DOMAIN_VERSION // MeasuredReflectorsTabletCtrl exists in no part
            var ctrl = sender as MeasuredReflectorsTabletCtrl;
            if (ctrl != null)
            {
                ctrl.TearDown();
            }
#endif
        }
    }
}
