/*
 * Shows a watermark over an empty, unfocused PasswordBox by placing an adorner holding a text
 * block on top of it. The adorner is built when the box loads. After that, password changes, focus
 * changes seen through a WeakPropertyChangeNotifier, and changes to IsVisible all go to one
 * UpdateAdorner method, which either adds the adorner or removes it. The watermark shows only
 * while IsVisible is true, the box lacks focus and the password is empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     This class implements a watermark for a PasswordBox via a behavior
    /// </summary>
    public class PasswordBoxWatermarkBehaviour : Behavior<PasswordBox>
    {
        /// <summary>
        /// When IsVisible changes, the callback receives the behavior itself as the dependency
        /// object, which lets it reach the attached box and refresh the adorner.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(PasswordBoxWatermarkBehaviour), new PropertyMetadata(false, OnIsVisiblePropertyChanged));

        public static readonly DependencyProperty StyleProperty =
            DependencyProperty.RegisterAttached("Style", typeof(Style), typeof(PasswordBoxWatermarkBehaviour));

        /// <summary>
        /// The watermark text is read when the box loads and the adorner is built, so a later
        /// change does not alter an adorner that already exists.
        /// </summary>
        public static readonly DependencyProperty WatermarkTextProperty =
            DependencyProperty.RegisterAttached("WatermarkText", typeof(string), typeof(PasswordBoxWatermarkBehaviour));

        private TextBlockAdorner adorner;

        /// <summary>
        /// Watches the box's IsFocused property and calls UpdateAdorner on every change, so
        /// focusing the box hides the watermark and leaving it shows the watermark again. It is
        /// created on Loaded and cleared on detaching.
        /// </summary>
        private WeakPropertyChangeNotifier notifier;

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        public Style Style
        {
            get { return (Style)GetValue(StyleProperty); }
            set { SetValue(StyleProperty, value); }
        }

        public string WatermarkText
        {
            get { return (string)GetValue(WatermarkTextProperty); }
            set { SetValue(WatermarkTextProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.PasswordChanged += AssociatedObjectPasswordChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
            AssociatedObject.PasswordChanged -= AssociatedObjectPasswordChanged;
            notifier = null;
        }

        private static void OnIsVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behaviour = d as PasswordBoxWatermarkBehaviour;
            if (behaviour?.AssociatedObject == null)
            {
                return;
            }

            // Turning the watermark off removes it at once, whatever the focus or password state.
            if ((bool)e.NewValue == false)
            {
                // The typed password is kept; only the watermark is taken away.
                behaviour.AssociatedObject.TryRemoveAdorners<TextBlockAdorner>();
            }

            behaviour.UpdateAdorner();
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            adorner = new TextBlockAdorner(AssociatedObject, WatermarkText);
            UpdateAdorner();
            notifier = new WeakPropertyChangeNotifier(AssociatedObject, UIElement.IsFocusedProperty);
            notifier.ValueChanged += UpdateAdorner;
        }

        private void AssociatedObjectPasswordChanged(object sender, RoutedEventArgs e)
        {
            UpdateAdorner();
        }

        private void UpdateAdorner(object sender, EventArgs e)
        {
            UpdateAdorner();
        }

        private void UpdateAdorner()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            // Any one of three conditions hides the watermark: focus, IsVisible being false, or a
            // non-empty password. SecurePassword.Length gives the character count without reading
            // the password text.
            if (AssociatedObject.IsFocused || IsVisible == false ||
                AssociatedObject.SecurePassword.Length > 0)
            {
                AssociatedObject.TryRemoveAdorners<TextBlockAdorner>();
            }
            else
            {
                AssociatedObject.TryAddAdorner(adorner);
            }
        }

        private sealed class TextBlockAdorner : Adorner
        {
            private readonly TextBlock adornerTextBlock;

            public TextBlockAdorner(PasswordBox passwordBox, string label)
                : base(passwordBox)
            {
                // With no label, the text block shows password characters instead. It shows as
                // many as the password holds when the adorner is built, or five when the password
                // is empty, so an empty box with PasswordChar '*' shows *****. Font, alignment,
                // padding and margin are copied from the box so the text takes on the box's look.
                adornerTextBlock = new TextBlock
                {
                    Text = string.IsNullOrEmpty(label)
                        ? (passwordBox.SecurePassword.Length > 0
                            ? new string(passwordBox.PasswordChar, passwordBox.SecurePassword.Length)
                            : new string(passwordBox.PasswordChar, 5))
                        : label,
                    HorizontalAlignment = passwordBox.HorizontalAlignment,
                    VerticalAlignment = passwordBox.VerticalAlignment,
                    FontFamily = passwordBox.FontFamily,
                    FontSize = passwordBox.FontSize,
                    FontStyle = passwordBox.FontStyle,
                    FontWeight = passwordBox.FontWeight,
                    Padding = passwordBox.Padding,
                    Margin = passwordBox.Margin
                };
            }

            /// <summary>
            /// The text block is the only visual child, so the count is fixed at 1 and
            /// GetVisualChild returns it for any index.
            /// </summary>
            protected override int VisualChildrenCount
            {
                get { return 1; }
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                adornerTextBlock.Arrange(new Rect(finalSize));
                return finalSize;
            }

            protected override Visual GetVisualChild(int index)
            {
                return adornerTextBlock;
            }

            /// <summary>
            /// Returning the full constraint makes the adorner claim all the space offered to it,
            /// and ArrangeOverride then gives the text block that whole rectangle.
            /// </summary>
            protected override Size MeasureOverride(Size constraint)
            {
                adornerTextBlock.Measure(constraint);
                return constraint;
            }
        }
    }
}
