namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    ///     Provides the text and behavior for a text box.
    /// </summary>
    public class TextBoxViewModel
    {
        /// <summary>
        ///     The is read only.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        ///     The text.
        /// </summary>
        private string text;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TextBoxViewModel" /> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="isReadOnly">If the text is read only.</param>
        public TextBoxViewModel(string text, bool isReadOnly)
        {
            // Text goes through the property and isReadOnly through the field. Both setters only
            // store the value, so the result is the same. Null text is accepted.
            this.Text = text;
            this.isReadOnly = isReadOnly;
        }

        /// <summary>
        ///     Gets or sets the text.
        /// </summary>
        /// <value>
        ///     The text.
        /// </value>
        public string Text
        {
            // The class raises no change notifications, so bound controls do not see later changes
            // to Text or IsReadOnly.
            get
            {
                return this.text;
            }

            set
            {
                // The value is stored without any check. A null or empty string is kept as given.
                this.text = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether read only.
        /// </summary>
        /// <value>
        ///     The is read only.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                this.isReadOnly = value;
            }
        }
    }
}
