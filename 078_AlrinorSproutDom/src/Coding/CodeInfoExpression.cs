using System;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// This class defines the normal code info expression.
    /// </summary>
    internal sealed class CodeInfoExpression : CodeNameBaseExpression
    {
        /// <summary>
        /// The pattern
        /// </summary>
        private readonly object pattern;

        /// <summary>
        /// The replace function
        /// </summary>
        private readonly Func<CodeInfo, string> replaceFunction;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeInfoExpression"/> class.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="description">The description.</param>
        /// <param name="displayIndex">Index of the display.</param>
        /// <param name="replaceFunction">The replace function.</param>
        public CodeInfoExpression(string pattern, string description, int displayIndex, Func<CodeInfo, string> replaceFunction) : 
            base(displayIndex)
        {
            // The same pattern string serves both as the displayed template text and as the text
            // replaced during parsing.
            this.pattern = pattern;
            DisplayPattern = (string)this.pattern;
            Description = description;
            this.replaceFunction = replaceFunction;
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
            //// ignor empty strings
            if (string.IsNullOrWhiteSpace(value))
            {
                // Null or blank templates are returned unchanged, which also prevents Replace from
                // being called on null.
                return value;
            }
            
            // A null argument, a missing point or a failed lookup all lead to removal of the
            // placeholder.
            var codeInfo = argument?.GetCodeInfo();

            if (codeInfo == null)
            {
                //// ignor empty string
                return value.Replace((string)this.pattern, string.Empty);
            }

            //// call the replace method for the specific entity
            return value.Replace((string)this.pattern, GetValue(this.replaceFunction(codeInfo)));
        }
    }
}
