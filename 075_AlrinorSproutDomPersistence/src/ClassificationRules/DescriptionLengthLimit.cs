using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Properties;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// Class that handles the compliance for long description limit.
    /// </summary>
    public sealed class DescriptionLengthLimit : ICodeClassificationRule
    {
        #region Attributes
        /// <summary> 
        /// The maximum length of the long description.
        /// </summary>
        private int maximumLength;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="DescriptionLengthLimit"/> class.
        /// </summary>
        /// <param name="maximumLength"> Maximum allowed length of the code or attribute long description. </param>
        public DescriptionLengthLimit(int maximumLength)
        {
            // The limit is stored as given and applies to both the code description and each
            // attribute description.
            this.MaximumLength = maximumLength;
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
                return string.Format(CultureInfo.CurrentCulture, Resources.DescriptionLengthLimit_Description, this.MaximumLength);
            }
        }

        /// <summary>
        /// Gets the maximum length of the descriptions.
        /// </summary>
        public int MaximumLength
        {
            get
            {
                return this.maximumLength;
            }

            private set
            {
                this.maximumLength = value;
            }
        }

        /// <summary>
        /// Gets a unique name for the classification rule.
        /// </summary>
        public string Name { get { return "DescriptionLengthLimitRule"; } }

        #endregion

        #region Methods
        /// <summary>
        /// Checks if the specified <paramref name="code"/> is compliant to this specific rule.
        /// </summary>
        /// <param name="code"> A <see cref="ICode"/> object that will be checked for compliance. </param>
        /// <returns> True, if the length of long description is smaller than the <see cref="MaximumLength"/>. </returns>
        public bool IsCompliant(ICode code)
        {
            // A null code is never compliant, so neither the attributes nor the description are
            // read.
            if (code == null)
            {
                return false;
            }

            // Attribute descriptions are checked first; any one over the limit fails the code.
            // Null attribute descriptions are skipped.
            if (code.Attributes != null && code.Attributes.Any(a => a.Description != null && a.Description.Length > this.MaximumLength))
            {
                return false;
            }

            var codeDescription = code.Description;

            // A null code description passes. Equality passes, so with a limit of 100 a
            // 100-character description is accepted.
            return codeDescription == null || codeDescription.Length <= this.MaximumLength;
        }
        #endregion
    }
}
