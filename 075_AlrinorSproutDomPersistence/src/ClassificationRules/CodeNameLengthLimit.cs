using System.Globalization;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Properties;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// This rule restricts the total length of the name of a code.
    /// </summary>
    public sealed class CodeNameLengthLimit : ICodeClassificationRule
    {
        #region Constants and fields

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CodeNameLengthLimit"/> class.
        /// </summary>
        /// <param name="maximumLength">The maximum length.</param>
        public CodeNameLengthLimit(int maximumLength)
        {
            // The value is stored as given and never checked. With zero or a negative value, every
            // code fails, because a name must have at least one character.
            MaximumLength = maximumLength;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets information about what the rule validates.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            // The limit is put into the localized text with the current culture, so a limit such
            // as 1000 may show group separators like "1,000" or "1.000".
            get { return string.Format(CultureInfo.CurrentCulture, Resources.CodeNameLengthLimit_Description, MaximumLength); }
        }

        /// <summary>
        /// Gets the maximum length.
        /// </summary>
        /// <value>The maximum length.</value>
        public int MaximumLength { get; private set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return "CodeNameLengthLimit"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines if the specified code is compliant with the rule.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>
		/// <c>True</c> if the code complies with the rule, <c>false</c> otherwise.
        /// </returns>
        public bool IsCompliant(ICode code)
        {
            // A null or empty name never complies, whatever the limit. The limit is inclusive:
            // with MaximumLength 8, an 8-character name passes and a 9-character one fails.
            return code != null && !string.IsNullOrEmpty(code.Name) && (code.Name.Length <= MaximumLength);
        }

        #endregion
    }
}
