using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// Defines a base expression for the codenames
    /// </summary>
    internal abstract partial class CodeNameBaseExpression : ParserExpression<CodeEntityWrapper>
    {
        /// <summary>
        /// The display index
        /// </summary>
        private readonly int displayIndex;

        /// <summary>
        /// The separator
        /// </summary>
        private string separator;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeNameBaseExpression"/> class.
        /// </summary>
        /// <param name="displayIndex">Index of the display.</param>
        protected CodeNameBaseExpression(int displayIndex)
        {
            // DisplayIndex is only stored here and exposed read-only; parsing does not use it.
            this.displayIndex = displayIndex;
        }

        /// <summary>
        /// Gets the index of the display.
        /// </summary>
        /// <value>
        /// The index of the display.
        /// </value>
        public int DisplayIndex
        {
            get { return this.displayIndex; }
        }

        /// <summary>
        /// Gets or sets the separator.
        /// </summary>
        /// <value>
        /// The separator.
        /// </value>
        public string Separator
        {
            get
            {
                return this.separator;
            }

            set
            {
                // A null separator appends nothing, because string concatenation treats null as
                // empty.
                this.separator = value;
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected string GetValue(string value)
        {
            // Blank results yield an empty string, so a removed placeholder leaves no separator
            // behind.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            //// return value, always input a separator between pattern results
            return value + this.Separator;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="customPreceedingSeparator">The custom preceeding separator.</param>
        /// <param name="customSucceedingSeparator">The custom succeeding separator.</param>
        /// <returns></returns>
        protected string GetValue(string value, string customPreceedingSeparator, string customSucceedingSeparator)
        {
            // A blank value yields an empty string even when custom separators were captured, so
            // those separators vanish with the placeholder.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            //// use the default separator if there are no custom separators available
            if (string.IsNullOrEmpty(customPreceedingSeparator) && string.IsNullOrEmpty(customSucceedingSeparator))
            {
                return value + this.Separator;
            }

            //// only a succeeding separator exists
            if (string.IsNullOrEmpty(customPreceedingSeparator))
            {
                // A succeeding separator replaces the default one. For example, value "TR5" with
                // "-" gives "TR5-".
                return value + customSucceedingSeparator;
            }

            //// only a preceeding separator exists
            if (string.IsNullOrEmpty(customSucceedingSeparator))
            {
                // A preceding separator alone produces no trailing separator. For example, "-"
                // with "TR5" gives "-TR5".
                return customPreceedingSeparator + value;
            }

            //// surround the value with both custom separators
            return customPreceedingSeparator + value + customSucceedingSeparator;
        }
    }
}
