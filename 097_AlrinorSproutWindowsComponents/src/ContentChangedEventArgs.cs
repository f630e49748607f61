namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An event arg used to carry information about the content change
    /// event.
    /// </summary>
    internal sealed class ContentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The backing field for the content property.
        /// </summary>
        private readonly IEnumerable<object> content;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ContentChangedEventArgs"/> class.
        /// </summary>
        /// <param name="content">
        /// The content for this set of event args.
        /// </param>
        public ContentChangedEventArgs(IEnumerable<object> content)
        {
            // The sequence is stored as given, without a copy or null check, so readers see later
            // changes to it and may get null.
            this.content = content;
        }

        /// <summary>
        /// Gets the content for this set of event args.
        /// </summary>
        /// <value>
        /// The content for this set of event args.
        /// </value>
        public IEnumerable<object> Content
        {
            get { return this.content; }
        }
    }
}
