// Stands in for Telerik.Windows.Controls.RadDropDownButton of Telerik UI for WPF: a button that opens drop-down content.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadDropDownButton : Button
    {
        public static readonly DependencyProperty DropDownContentProperty =
            DependencyProperty.Register("DropDownContent", typeof(object), typeof(RadDropDownButton), new PropertyMetadata(null));

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(RadDropDownButton), new PropertyMetadata(false));

        public object DropDownContent
        {
            get => this.GetValue(DropDownContentProperty);
            set => this.SetValue(DropDownContentProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)this.GetValue(IsOpenProperty);
            set => this.SetValue(IsOpenProperty, value);
        }

        public event RoutedEventHandler DropDownOpening;

        public event RoutedEventHandler DropDownOpened;

        public event RoutedEventHandler DropDownClosed;

        /// <summary>
        /// Clicks here only flip IsOpen and raise the events, and no drop-down showing
        /// DropDownContent appears, unlike Telerik's button, which shows that content.
        /// </summary>
        protected override void OnClick()
        {
            if (!this.IsOpen)
            {
                this.DropDownOpening?.Invoke(this, new RoutedEventArgs());
                this.IsOpen = true;
                this.DropDownOpened?.Invoke(this, new RoutedEventArgs());
            }
            else
            {
                this.IsOpen = false;
                this.DropDownClosed?.Invoke(this, new RoutedEventArgs());
            }

            base.OnClick();
        }
    }
}
