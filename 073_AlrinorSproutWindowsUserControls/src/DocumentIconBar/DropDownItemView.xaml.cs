/*
 * Drop-down entry view whose Text dependency property is copied into the named button's Content
 * whenever the value changes, through a static callback that forwards to the instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.DocumentIconBar
{
    /// <summary>
    /// Interaction logic for DropDownItemView.xaml
    /// </summary>
    public partial class DropDownItemView : UserControl
    {
        /// <summary>
        /// Default is null, and WPF does not run the changed callback for the default value, so the
        /// button keeps its XAML content until Text is first set.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(DropDownItemView), new PropertyMetadata(null, (PropertyChangedCallback)OnChanged));

        public DropDownItemView()
        {
            this.InitializeComponent();
        }

        public string Text
        {
            get
            {
                return (string)this.GetValue(TextProperty);
            }
            set
            {
                this.SetValue(TextProperty, value);
            }
        }

        private static void OnChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((DropDownItemView)d).OnChanged(e);
        }

        /// <summary>
        /// Passes the new value straight through; setting Text to null clears the button's content.
        /// </summary>
        private void OnChanged(DependencyPropertyChangedEventArgs e)
        {
            this.button.Content = e.NewValue;
        }
    }
}
