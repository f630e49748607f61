using System.Text.RegularExpressions;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the behavior that prevents a <see cref="System.Windows.Controls.TextBox"/> from receiving invalid
    /// characters in a file path. All incoming and invalid characters will be ignored.
    /// </summary>
    public sealed class IgnoreInvalidPathCharsBehavior : IgnoreInvalidCharsBehavior
    {
        private readonly Regex invalidCharactersRegex;

        /// <inheritdoc />
        protected override Regex Regex => invalidCharactersRegex;

        /// <summary>
        /// Initializes a new instance of the <see cref="IgnoreInvalidPathCharsBehavior"/>.
        /// </summary>
        public IgnoreInvalidPathCharsBehavior()
        {
            // The invalid set comes from ApplicationConstants and is escaped, so every character
            // in it is matched literally.
            invalidCharactersRegex = new Regex("[" + Regex.Escape(ApplicationConstants.InvalidPathCharacters) + "]+");
        }
    }
}
