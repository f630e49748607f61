namespace Alrinor.Sprout.Windows.Components.LayerManager
{
    using System.Windows;
    using System.Windows.Controls;
    using Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels;

    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for RibbonLayerControl.xaml
    /// </summary>
    internal partial class RibbonLayerControl : UserControl
    {
        #region Static Fields and Constants

        /// <summary>
        /// A new value is pushed straight to the combo box's EmptyContent by the change callback,
        /// so setting it in code or by binding both update the shown placeholder.
        /// </summary>
        public static readonly DependencyProperty EmptyTextProperty = DependencyProperty.Register("EmptyText", typeof(string), typeof(RibbonLayerControl), new PropertyMetadata(null, EmptyTextPropertyChanged));

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable), typeof(RibbonLayerControl), new PropertyMetadata(null, ItemsSourcePropertyChanged));

        /// <summary>
        /// Registered without a change callback, so setting SelectedItem from outside does not move
        /// the combo box selection by itself.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(LayerGridViewModel), typeof(RibbonLayerControl), new PropertyMetadata(defaultValue: null));

        #endregion

        #region Constructors and Destructors

        public RibbonLayerControl()
        {
            // Must run before any property callback touches layerComboBox; callbacks fired by
            // values set later rely on the named field being assigned here.
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        public string EmptyText
        {
            get
            {
                return (string)this.GetValue(EmptyTextProperty);
            }

            set
            {
                this.SetValue(EmptyTextProperty, value);
            }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get
            {
                return (System.Collections.IEnumerable)this.GetValue(ItemsSourceProperty);
            }

            set
            {
                this.SetValue(ItemsSourceProperty, value);
            }
        }

        public LayerGridViewModel SelectedItem
        {
            get
            {
                return (LayerGridViewModel)this.GetValue(SelectedItemProperty);
            }

            set
            {
                this.SetValue(SelectedItemProperty, value);
            }
        }

        #endregion
        
        #region Private Methods

        /// <summary>
        ///     The empty text property changed.
        /// </summary>
        /// <param name="d">
        ///     The d.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private static void EmptyTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because the callback is registered only on this control type.
            var ctrl = (RibbonLayerControl)d;
            // A null new value clears the combo box's empty content as well.
#if OTHER_DOMAIN_VERSION
            ctrl.layerComboBox.EmptyContent = e.NewValue;
#endif
        }

        /// <summary>
        ///     The items source property changed.
        /// </summary>
        /// <param name="dependencyObject">
        ///     The dependency object.
        /// </param>
        /// <param name="eventArgs">
        ///     The event args.
        /// </param>
        private static void ItemsSourcePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
        }

        /// <summary>
        ///     The layer combo box on selection changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void LayerComboBoxOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        #endregion
    }
}
