using System.Text.RegularExpressions;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the behavior that prevents a <see cref="System.Windows.Controls.TextBox"/> from receiving invalid
    /// characters in a model file block (symbol/plot) name. All incoming and invalid characters will be ignored.
    /// </summary>
    public class IgnoreInvalidBlockNameCharsBehavior : IgnoreInvalidCharsBehavior
    {
        /// <summary>
        /// These characters are escaped and placed inside a character class, so each one is
        /// rejected on its own, with no special regex meaning.
        /// </summary>
        private static readonly char[] InvalidBlockNameChars = new char[] { '<', '>', '\\', '"', ':', ';', '?', '*', '|', '=', '\'' };

        private readonly Regex invalidCharactersRegex;

        /// <inheritdoc />
        protected override Regex Regex => invalidCharactersRegex;

        /// <summary>
        /// Initializes a new instance of the <see cref="IgnoreInvalidBlockNameCharsBehavior"/>.
        /// </summary>
        public IgnoreInvalidBlockNameCharsBehavior()
        {
            // The trailing plus lets one Replace call remove whole runs of invalid characters at a
            // time.
            invalidCharactersRegex = new Regex("[" + Regex.Escape(new string(InvalidBlockNameChars)) + "]+");
        }
    }
}
