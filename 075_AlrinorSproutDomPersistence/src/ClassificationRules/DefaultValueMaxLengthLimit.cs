using System.Globalization;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Properties;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// Class that handles the compliance for attribute default value max length limit.
    /// </summary>
    public sealed class DefaultValueMaxLengthLimit : ICodeClassificationRule
    {
        #region Attributes
        /// <summary>
        /// Maximum allowed length of the attribute default Value.
        /// </summary>
        private readonly int maxLength;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueMaxLengthLimit"/> class.
        /// </summary>
        /// <param name="maximalLength"> Maximum allowed length of the attribute default value. </param>
        public DefaultValueMaxLengthLimit(int maximalLength)
        {
            // The limit is fixed at construction and never checked, so zero makes every non-empty
            // string default fail.
            this.maxLength = maximalLength;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a description for the classification rule.
        /// </summary>
        public string Description
        {
            get
            {
                // The limit is formatted into the localized text with the current culture.
                return string.Format(CultureInfo.CurrentCulture, Resources.AttributeDefaultValueLengthLimit_Description, this.MaximumLength);
            }
        }

        /// <summary>
        /// Gets the maximum allowed length of the attribute default value.
        /// </summary>
        public int MaximumLength
        {
            get
            {
                return this.maxLength;
            }
        }

        /// <summary>
        /// Gets a unique name for the classification rule.
        /// </summary>
        public string Name { get { return "AttributeDefaultValueLengthLimitRule"; } }

        #endregion

        #region Methods

        /// <summary>
        /// Checks if the specified <paramref name="code"/> is compliant to this specific rule.
        /// </summary>
        /// <param name="code"> A <see cref="ICode"/> object that will be checked for compliance. </param>
        /// <returns> True, if the length of default value is smaller than the <see cref="MaximumLength"/>. </returns>
        public bool IsCompliant(ICode code)
        {
            // A null or empty attribute list is compliant. There is no null check on code itself,
            // so a null code throws here.
            if (code.Attributes == null || code.Attributes.Count == 0)
            {
                return true;
            }

            foreach (var attr in code.Attributes)
            {
                // Enum attributes are skipped whatever their default value.
                if (attr.AttributeType == CodeAttributeType.Enum)
                {
                    continue;
                }

                // Only string default values are measured; null or non-string defaults always
                // pass.
                if (attr.DefaultValue is string defaultValue)
                {
                    var length = defaultValue.Length;

                    // The check is strictly greater, so a default exactly at the limit passes:
                    // with a limit of 5, "abcde" is accepted and "abcdef" fails.
                    if (length > this.MaximumLength)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
