using System.Collections.Generic;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Properties;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// A rule that restricts the stringable-ness of a code.
    /// </summary>
    public sealed class StringableCodeRestriction : ICodeClassificationRule
    {
        #region Static methods and properties

        #endregion

        #region Constants and fields



        #endregion

        #region Constructors



        #endregion

        #region Properties

        /// <summary>
        /// Gets the allowed stringable code kinds.
        /// </summary>
        /// <value>The allowed stringable code kinds.</value>
        public IEnumerable<StringableCode> AllowedCodes
        {
            get
            {
                // Iterator getter: each enumeration yields a fresh sequence holding only
                // Stringable, matching the single value that IsCompliant accepts.
                yield return StringableCode.Stringable;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return Resources.StringableCodeRestriction_Description; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // This fixed identifier does not depend on culture, unlike Description, so it stays
            // the same in every language.
            get { return "StringableCodeRestriction"; }
        }

        /// <summary>
        /// Gets the not allowed stringable code kinds.
        /// </summary>
        /// <value>The not allowed stringable code kinds.</value>
        public IEnumerable<StringableCode> NotAllowedCodes
        {
            get
            {
                // Unspecified is listed as not allowed, so a code whose stringable kind was never
                // set fails this rule just like a NonStringable one.
                yield return StringableCode.NonStringable;
                yield return StringableCode.Unspecified;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines if the specified code is compliant with the rule.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns><c>True</c> if the code complies with the rule, <c>false</c> otherwise.</returns>
        public bool IsCompliant(ICode code)
        {
            // A null code never complies. Only the exact Stringable value passes, so any other or
            // future enum value is rejected.
            return code != null && code.StringableCode == StringableCode.Stringable;
        }

        #endregion
    }
}
