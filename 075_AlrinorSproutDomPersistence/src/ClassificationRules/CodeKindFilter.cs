using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Properties;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// Classification rule for whether or not a code has a certain CodeKind
    /// </summary>
    public sealed partial class CodeKindFilter : ICodeClassificationRule
    {
        #region Static methods and properties

        #endregion

        #region Constructors

        #endregion

        #region Properties

        /// <summary>
        /// The list of allowed code kinds
        /// </summary>
        public IList<CodeKind> AllowedCodeKinds { get; private set; }

        /// <summary>
        /// Gets information about what the rule validates.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                // Each allowed kind is turned into its translated display text and joined with ",
                // ". If there are no allowed kinds, the placeholder gets an empty string.
                var allowedCodeKindsTranslation = string.Join(", ", AllowedCodeKinds.Select(k => k.GetTranslation()).ToArray());
                // Unlike the other rules, no culture is passed here, so the current culture is
                // used for formatting.
                return string.Format(Resources.CodeKindFilter_Description, allowedCodeKindsTranslation);
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // This fixed identifier does not depend on culture, unlike Description.
            get { return "CodeKindFilter"; }
        }

        /// <summary>
        /// The list of not allowed code kinds
        /// </summary>
        public IList<CodeKind> NotAllowedCodeKinds { get; private set; }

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
            // Only AllowedCodeKinds decides the result. NotAllowedCodeKinds is not consulted, so a
            // kind in neither list fails. A null code always fails.
            return code == null ? false : AllowedCodeKinds.Contains(code.CodeKind);
        }
    }

    #endregion
}
