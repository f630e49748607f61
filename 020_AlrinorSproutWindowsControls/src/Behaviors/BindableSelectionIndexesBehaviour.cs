/*
 * Mirrors a text box's current selection into two bindable integer properties, so a view model can
 * follow where the user's selection starts and ends. Attaching subscribes to SelectionChanged and
 * detaching unsubscribes. On each change the start is written first, and the end is then derived
 * from it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Binds the selection indexes of a textbox to two dependency properties.
    ///     This behavior has a Start and an End property.
    /// </summary>
    public class BindableSelectionIndexesBehaviour : Behavior<TextBoxBase>
    {
        /// <summary>
        /// Both properties bind two-way by default, so a plain binding in markup pushes each
        /// selection change back to its source without Mode being set.
        /// </summary>
        public static readonly DependencyProperty BindableSelectionStartProperty =
            DependencyProperty.Register("BindableSelectionStart", typeof(int), typeof(BindableSelectionIndexesBehaviour),
                new FrameworkPropertyMetadata {BindsTwoWayByDefault = true});


        public static readonly DependencyProperty BindableSelectionEndProperty =
            DependencyProperty.Register("BindableSelectionEnd", typeof(int), typeof(BindableSelectionIndexesBehaviour),
                new FrameworkPropertyMetadata {BindsTwoWayByDefault = true});

        public int BindableSelectionStart
        {
            get { return (int) GetValue(BindableSelectionStartProperty); }
            set { SetValue(BindableSelectionStartProperty, value); }
        }

        public int BindableSelectionEnd
        {
            get { return (int) GetValue(BindableSelectionEndProperty); }
            set { SetValue(BindableSelectionEndProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += OnSelectionChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectionChanged -= OnSelectionChanged;
            base.OnDetaching();
        }

        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            //save entry value on text/tool input
            BindableSelectionStart = textBox.SelectionStart;
            // The end is one past the last selected character. A selection starting at 3 with
            // length 4 gives an end of 7, and a bare caret at 5 gives both start and end 5.
            BindableSelectionEnd = textBox.SelectionLength + BindableSelectionStart;
        }
    }
}
