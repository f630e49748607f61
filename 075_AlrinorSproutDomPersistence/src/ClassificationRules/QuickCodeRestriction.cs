using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom.Persistence.Properties;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// This rule restricts the quickcode of a code - it can be restricted to be
    /// numeric positive only or to restrict the quickcode to a maximum number of
    /// characters.
    /// </summary>
    public class QuickCodeRestriction : ICodeClassificationRule
    {
        #region Static methods and properties

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:QuickCodeRestriction"/> class.
        /// </summary>
        /// <param name="maximumLength">The maximum length.</param>
        /// <param name="numericPositiveOnly">if set to <c>true</c> [numeric positive only].</param>
        public QuickCodeRestriction(int maximumLength, bool numericPositiveOnly)
        {
            // Neither value is validated. The length is applied as an inclusive maximum in
            // IsCompliant, and the digits-only flag is fixed at construction.
            MaximumLength = maximumLength;
            NumericPositiveOnly = numericPositiveOnly;
        }

        #endregion

        #region Constants and fields

        #endregion

        #region Properties

        /// <summary>
        /// Gets information about what the rule validates.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                // The two resource texts are chosen to match the check in IsCompliant, so the
                // message and the numeric-only behaviour stay aligned.
                if (NumericPositiveOnly)
                {
                    return string.Format(CultureInfo.CurrentCulture, Resources.QuickCodeRestriction_Description_Numeric, MaximumLength);
                }
                else
                {
                    return string.Format(CultureInfo.CurrentCulture, Resources.QuickCodeRestriction_Description_Any, MaximumLength);
                }
            }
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
            get { return "QuickCodeRestriction"; }
        }

        /// <summary>
        /// Gets a value indicating whether [numeric positive only].
        /// </summary>
        /// <value><c>true</c> if [numeric positive only]; otherwise, <c>false</c>.</value>
        public bool NumericPositiveOnly { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Determines if the specified code is compliant with the rule.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>
        /// <c>true</c> if the code complies with the rule; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCompliant(Coding.ICode code)
        {
            if (code == null)
            {
                return false;
            }

            string quickCode = code.QuickCode;

            // A missing or empty quick code always complies, even when digits only are required.
            // The rule only limits quick codes that are actually present.
            if (string.IsNullOrEmpty(quickCode))
            {
                return true;
            }

            // The limit is inclusive: with MaximumLength 4, "1234" passes and "12345" fails. With
            // a limit of zero or less, every non-empty quick code fails.
            if (quickCode.Length > MaximumLength)
            {
                return false;
            }

            if (NumericPositiveOnly)
            {
                // char.IsDigit accepts any Unicode decimal digit, not just ASCII 0-9. A leading
                // '-' or '+', a decimal point or a space fails. Leading zeros such as "007" pass,
                // and so does "0", even though the option is described as positive only.
                return quickCode.All(char.IsDigit);
            }

            return true;
        }

        #endregion
    }
}
