/*
 * A WPF user control that exposes two dependency properties, an enum view model that starts as
 * null and a read-only flag that starts as false, so both can be set or bound from markup.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.UserControls
{
    /// <summary>
    /// Interaction logic for EnumPickerControl.xaml
    /// </summary>
    public partial class EnumPickerControl : UserControl
    {
        public EnumPickerControl()
        {
                        // Loads the control's XAML, so the elements declared there exist only
                        // after this call.
                        InitializeComponent();
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel EnumViewModel
        {
                        // Returns null until a view model is assigned or bound, because the
                        // registered default is null.
                        get { return (EnumViewModel)GetValue(EnumViewModelProperty); }
                        set { SetValue(EnumViewModelProperty, value); }
        }
                    /// <summary>
                    /// The registered name must match the wrapper property's name for XAML bindings
                    /// to resolve to it.
                    /// </summary>
                    public static readonly DependencyProperty EnumViewModelProperty = DependencyProperty.Register("EnumViewModel", typeof(Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel), typeof(Alrinor.Sprout.Windows.Components.UserControls.EnumPickerControl), new PropertyMetadata(null));
        public bool IsReadOnly
        {
                        get { return (bool)GetValue(IsReadOnlyProperty); }
                        set { SetValue(IsReadOnlyProperty, value); }
        }
                    /// <summary>
                    /// Defaults to false, so the picker stays editable unless this is set.
                    /// </summary>
                    public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(Alrinor.Sprout.Windows.Components.UserControls.EnumPickerControl), new PropertyMetadata(false));
    }
}
