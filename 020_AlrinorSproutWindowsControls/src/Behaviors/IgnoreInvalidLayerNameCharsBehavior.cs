using System.Text.RegularExpressions;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the behavior that prevents a <see cref="System.Windows.Controls.TextBox"/> from receiving invalid
    /// characters in a model file layer name. All incoming and invalid characters will be ignored.
    /// </summary>
    public sealed class IgnoreInvalidLayerNameCharsBehavior : IgnoreInvalidCharsBehavior
    {
        private readonly Regex invalidCharactersRegex;

        /// <inheritdoc />
        protected override Regex Regex => invalidCharactersRegex;

        /// <summary>
        /// Initializes a new instance of the <see cref="IgnoreInvalidLayerNameCharsBehavior"/>.
        /// </summary>
        public IgnoreInvalidLayerNameCharsBehavior()
        {
            // Like the path behaviour, but the set comes from
            // ApplicationConstants.InvalidLayerNameCharacters.
            invalidCharactersRegex = new Regex("[" + Regex.Escape(ApplicationConstants.InvalidLayerNameCharacters) + "]+");
        }
    }
}
