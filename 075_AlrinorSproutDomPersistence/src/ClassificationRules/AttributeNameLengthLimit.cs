using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Properties;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// Class that handles the compliance for attribute name length limit.
    /// </summary>
    public sealed class AttributeNameLengthLimit : ICodeClassificationRule
    {
        #region Attributes
        /// <summary>
        /// The maximum length of the attribute name.
        /// </summary>
        private int maximumLength;
        #endregion
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeNameLengthLimit"/> class.
        /// </summary>
        /// <param name="maximumLength"> Maximum allowed length of the attribute name. </param>
        public AttributeNameLengthLimit(int maximumLength)
        {
            // The value is stored as given; zero or a negative limit is not rejected here and
            // makes every attribute name fail.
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
                // The limit is formatted into the localized text with the current culture.
                return string.Format(CultureInfo.CurrentCulture, Resources.AttributeNameLengthLimit_Description, this.MaximumLength);
            }
        }

        /// <summary>
        /// Gets the maximum length of the attribute names.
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
        public string Name { get { return "AttributeNameLengthLimitRule"; } }

        #endregion

        #region Methods

        /// <summary>
        /// Checks if the specified <paramref name="code"/> is compliant to this specific rule.
        /// </summary>
        /// <param name="code"> A <see cref="ICode"/> object that will be checked for compliance. </param>
        /// <returns> True, if the attributes from the passed code are smaller than the <see cref="MaximumLength"/>. </returns>
        public bool IsCompliant(ICode code)
        {
            // A null code is never compliant, so callers get false instead of an exception.
            if (code == null)
            {
                return false;
            }

            // A null attribute list counts as compliant. Equality passes, so with a limit of 10 a
            // 10-character name is accepted and an 11-character one rejects the whole code.
            return code.Attributes != null ? code.Attributes.All(a => a.Name.Length <= this.MaximumLength) : true;
        }

        #endregion
    }
}
