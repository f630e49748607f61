using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the behaviour that allows an ordinary <see cref="TextBox"/> to bind to its <see cref="TextBox.CaretIndex"/>.
    /// </summary>
    public sealed class TextBoxCaretIndexeBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Defines the <see cref="DependencyProperty"/> for the <see cref="CaretIndex"/> property.
        /// </summary>
        public static readonly DependencyProperty CaretIndexProperty = DependencyProperty.Register(
            nameof(CaretIndex),
            typeof(int),
            typeof(TextBoxCaretIndexeBehavior),
            new FrameworkPropertyMetadata(OnCaretIndexChanged) { BindsTwoWayByDefault = true });

        /// <summary>
        /// Gets or sets the index of the caret in the text box.
        /// </summary>
        public int CaretIndex
        {
            get => (int)GetValue(CaretIndexProperty);

            set => SetValue(CaretIndexProperty, value);
        }

        #region Methods

        /// <inheritdoc/>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.SelectionChanged += OnSelectionChanged;
        }

        /// <inheritdoc/>
        protected override void OnDetaching()
        {
            AssociatedObject.SelectionChanged -= OnSelectionChanged;
            base.OnDetaching();
        }

        private static void OnCaretIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (TextBoxCaretIndexeBehavior)d;
            if (behavior.AssociatedObject == null)
            {
                return;
            }

            // Setting the caret raises SelectionChanged, which writes the same value back into
            // CaretIndex; because the value is equal, the change callback does not fire a second
            // time.
            behavior.AssociatedObject.CaretIndex = (int)e.NewValue;
        }

        /// <summary>
        /// Caret moves are reported through SelectionChanged, so this keeps CaretIndex in step with
        /// typing and clicks.
        /// </summary>
        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            CaretIndex = ((TextBox)sender).CaretIndex;
        }

        #endregion
    }
}
