namespace Alrinor.Sprout.ComponentModel
{
    /// <summary>
    /// Represents a notification with text and kind.
    /// </summary>
    public sealed class Notification
    {
        /// <summary>
        /// Text and kind are fixed at construction; text may be null because the constructor does
        /// not check it.
        /// </summary>
        private readonly string text;
        private readonly NotificationKind kind;

        /// <summary>
        /// Initializes a new instance of the <see cref="Notification"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="kind">The kind.</param>
        public Notification(string text, NotificationKind kind)
        {
            this.text = text;
            this.kind = kind;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get
            {
                return this.text;
            }
        }

        /// <summary>
        /// Gets the kind.
        /// </summary>
        /// <value>
        /// The kind.
        /// </value>
        public NotificationKind Kind
        {
            get
            {
                return this.kind;
            }
        }
    }
}
