using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Revert the input to the focus got text after pressing esc key.
    /// </summary>
    public class RevertTextOnEscBehavior : Behavior<TextBoxBase>
    {
        /// <summary>
        /// Static, so every box with this behavior shares one saved text and one pending
        /// suppression; the last box to get focus or press Return decides the value.
        /// </summary>
        private static string text;
        private static TextBox suppressNextLostFocusForKeyTipService;

        protected override void OnAttached()
        {
            base.OnAttached();

            var textBoxBase = AssociatedObject as TextBoxBase;

            if (textBoxBase == null)
            {
                return;
            }

            // Handlers are removed on Unloaded and added again when the box is reloaded;
            // OnDetaching removes them for good.
            textBoxBase.Unloaded += OnUnloaded;
            textBoxBase.PreviewKeyDown += OnPreviewKeyDown;
            textBoxBase.GotFocus += GotFocus;
            textBoxBase.PreviewLostKeyboardFocus += OnPreviewLostKeyboardFocus;
        }

        protected override void OnDetaching()
        {
            var textBoxBase = AssociatedObject as TextBoxBase;
            if (textBoxBase != null)
            {
                textBoxBase.Loaded -= OnLoaded;
                textBoxBase.Unloaded -= OnUnloaded;
                textBoxBase.PreviewKeyDown -= OnPreviewKeyDown;
                textBoxBase.GotFocus -= GotFocus;
                textBoxBase.PreviewLostKeyboardFocus -= OnPreviewLostKeyboardFocus;
            }

            base.OnDetaching();
        }

        private static void GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox != null)
            {
                text = textBox.Text;
            }
        }

        private static void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Modified keys, arrow up/down and auto-repeat pass through untouched, so held Esc
            // reverts only once.
            if ((e.KeyboardDevice.Modifiers != ModifierKeys.None) || ((e.Key == Key.Down) || (e.Key == Key.Up)) || e.IsRepeat)
            {
                return;
            }

            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            if (e.Key == Key.Return)
            {
                // Return commits the current text as the new value to revert to.
                text = textBox.Text;
                return;
            }

            //Keep orig text on esc key press event.
            if ((e.Key == Key.Escape) && !textBox.IsReadOnly)
            {
                // Marking Esc handled keeps it from closing dialogs or reaching parents.
                e.Handled = true;
                textBox.Text = text;
                textBox.SelectAll();
                // Remembers this box so the next focus loss to key tips can be blocked.
                suppressNextLostFocusForKeyTipService = textBox;
            }
        }

        private static void OnUnloaded(object sender, RoutedEventArgs e)
        {
            var textBoxBase = sender as TextBoxBase;
            if (textBoxBase == null)
            {
                return;
            }

            textBoxBase.Unloaded -= OnUnloaded;
            textBoxBase.PreviewKeyDown -= OnPreviewKeyDown;
            textBoxBase.GotFocus -= GotFocus;
            textBoxBase.PreviewLostKeyboardFocus -= OnPreviewLostKeyboardFocus;
            textBoxBase.Loaded += OnLoaded;
        }

        private static void OnLoaded(object sender, RoutedEventArgs e)
        {
            var textBoxBase = sender as TextBoxBase;
            if (textBoxBase == null)
            {
                return;
            }

            textBoxBase.Loaded -= OnLoaded;
            textBoxBase.Unloaded += OnUnloaded;
            textBoxBase.PreviewKeyDown += OnPreviewKeyDown;
            textBoxBase.GotFocus += GotFocus;
            textBoxBase.PreviewLostKeyboardFocus += OnPreviewLostKeyboardFocus;
        }

        /// <summary>
        ///     This handler addresses a Microsoft bug (Microsoft Connect Feedback ID: 515521).
        ///     When focussing the AppBar (via Alt,S,H) and pressing Esc, it just swallows the event.
        ///     The result is that further Alt-shortcuts won't work.
        ///     Further, when using shortcuts for preceding views (the Tab rail, that is to say), doing
        ///     so again will just propagate focus to the app bar.
        ///     The details of the bug:
        ///     Highlighting of an element on the app bar: OK
        ///     Highlighting of an element a page above (the whole tab view): Not ok. It will just focus the element on the app bar
        ///     After hitting Esc, a LostFocus event is generated on the losing element and suppresses the GotFocus event that
        ///     keytips would normally generate on the target element (the element that '9' would otherwise highlight).
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private static void OnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            //don't check for keytipservice type rather the name, to keep the package standalone
            if (suppressNextLostFocusForKeyTipService?.Equals(sender) ?? false)
            {
                // Matched by type name so the package needs no reference to the key tip assembly;
                // suppression is cleared only after it is used once.
                if (e.NewFocus?.GetType().Name == "KeyTipService")
                {
                    e.Handled = true;
                    suppressNextLostFocusForKeyTipService = null;
                }
            }
        }
    }
}
