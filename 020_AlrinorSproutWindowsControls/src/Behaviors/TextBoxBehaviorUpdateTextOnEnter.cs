namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class TextBoxBehavior
    {
        /// <summary>
        /// When true, Enter writes the text box's text to its binding source at once.
        /// </summary>
        public static readonly DependencyProperty UpdateTextOnEnterProperty = DependencyProperty.RegisterAttached(
            "UpdateTextOnEnter",
            typeof(bool),
            typeof(TextBoxBehavior),
            new PropertyMetadata(false, OnUpdateTextOnEnterChanged));

        public static bool GetUpdateTextOnEnter(DependencyObject @object)
        {
            return (bool)@object.GetValue(UpdateTextOnEnterProperty);
        }

        public static void SetUpdateTextOnEnter(DependencyObject @object, bool value)
        {
            @object.SetValue(UpdateTextOnEnterProperty, value);
        }

        private static void OnUpdateTextOnEnterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox textBox)
            {
                textBox.PreviewKeyDown -= OnUpdateTextOnEnterKeyDown;
                if ((bool)e.NewValue)
                {
                    textBox.PreviewKeyDown += OnUpdateTextOnEnterKeyDown;
                }
            }
        }

        private static void OnUpdateTextOnEnterKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                ((TextBox)sender).GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            }
        }
    }
}
