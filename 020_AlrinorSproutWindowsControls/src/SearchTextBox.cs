namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// A text box for search terms. Enter starts a search with the current text; Escape clears it.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        /// <summary>
        /// Occurs when a search starts.
        /// </summary>
        public event EventHandler SearchStarted;

        /// <summary>
        /// Occurs when a search starts, for routed-event handlers.
        /// </summary>
        public event RoutedEventHandler Search;

        /// <summary>
        /// Occurs when the search is cleared, before the text is emptied.
        /// </summary>
        public event RoutedEventHandler ClearButtonClick;

        /// <summary>
        /// Occurs when the search is cleared, before the text is emptied.
        /// </summary>
        public event RoutedEventHandler Clear;

        /// <summary>
        /// Gets or sets a value indicating whether clearing the search also empties the text.
        /// </summary>
        public bool AutoUpdateTextOnClear { get; set; }

        /// <summary>
        /// Gets or sets when a search starts: Instant starts one on every text change, the others on Enter.
        /// </summary>
        public Enums.SearchMode SearchMode { get; set; } = Enums.SearchMode.Default;

        /// <inheritdoc />
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (this.SearchMode == Enums.SearchMode.Instant)
            {
                this.SearchStarted?.Invoke(this, EventArgs.Empty);
                this.Search?.Invoke(this, new RoutedEventArgs());
            }
        }

        /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.SearchStarted?.Invoke(this, EventArgs.Empty);
                this.Search?.Invoke(this, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                // The handlers see the text that is being cleared, so they can find the filter it made.
                this.ClearButtonClick?.Invoke(this, new RoutedEventArgs());
                this.Clear?.Invoke(this, new RoutedEventArgs());
                if (this.AutoUpdateTextOnClear)
                {
                    this.Text = string.Empty;
                }

                e.Handled = true;
            }

            base.OnKeyDown(e);
        }
    }
}
