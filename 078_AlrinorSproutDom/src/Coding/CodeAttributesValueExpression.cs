using System.Linq;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// This class defines the normal feature code attributes expression. A feature code could have attributes. For this attributes there is a standard expression parsing.
    /// </summary>
    internal sealed class CodeAttributesValueExpression : CodeNameBaseExpression
    {
        /// <summary>
        /// The pattern
        /// </summary>
        private readonly object pattern;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeAttributesValueExpression"/> class.
        /// </summary>
        /// <param name="displayIndex">Index of the display.</param>
        public CodeAttributesValueExpression(int displayIndex) :
            base(displayIndex)
        {
            // The pattern text comes from CodeExpression.Attributes and is kept as the display
            // pattern, so CanParse and Parse always match the same placeholder text.
            pattern = CodeExpression.Attributes;
            DisplayPattern = (string)this.pattern;
            Description = Resources.CodeAttributesExpression;
        }

        /// <summary>
        /// Gets a value indicating whether this instance can parse.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns>
        ///   <c>true</c> if this instance can parse; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanParse(ref string expression)
        {
            return ParserExpression.PatternCanParse((string)this.pattern, ref expression);
        }

        /// <summary>
        /// Parses the specified expression.
        /// </summary>
        /// <param name="value">The expression.</param>
        /// <param name="argument">The argument.</param>
        /// <returns></returns>
        public override string Parse(string value, CodeEntityWrapper argument)
        {
            // Only the first code instance of the point is used; attributes of any further
            // instances are ignored.
            var codeInstance = (ICodeInstance)argument?.TechnicalPoint?.AbstractPoint?.CodeInstances?.FirstOrDefault();

            var attributes = codeInstance?.Attributes;

            // A missing point, code instance or attribute list removes the placeholder instead of
            // leaving it in the name.
            if (attributes == null)
            {
                //// ignor empty string
                return value.Replace((string)this.pattern, string.Empty);
            }

            if (!attributes.Any())
            {
                //// ignor empty string
                return value.Replace((string)this.pattern, string.Empty);
            }

            // Null and whitespace-only attribute values are dropped before joining, so no empty
            // entries appear between separators. With values "A", null and "7" and separator "_",
            // the result is "A_7".
            var attributesString = string.Join(Separator, attributes.Select(x => x.Value?.ToString()).Where(x => !string.IsNullOrWhiteSpace(x)));

            // GetValue adds one trailing separator, so "A_7" becomes "A_7_". If every value was
            // dropped, the placeholder is simply removed.
            return value.Replace((string)this.pattern, GetValue(attributesString));
        }
    }
}
