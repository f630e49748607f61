/*
 * Fills a code-name template with the attributes of the first code instance on the wrapped point's
 * abstract point. For each attribute, in enumeration order, it appends a GetValue result for the
 * key and then one for the value. CanParse detects the template by its regex pattern, and Parse
 * substitutes it.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Parser;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Dom.Coding
{
	/// <inheritdoc />
	/// <summary>
	/// Expression to compute the keys and values of the code attributes
	/// </summary>
	internal sealed class CodeAttributesKeyValueExpression : CodeNameBaseExpression
	{
		private readonly string pattern;

		/// <inheritdoc />
		public CodeAttributesKeyValueExpression(int displayIndex) : base(displayIndex)
		{
			// The negative lookahead keeps a segment that starts with CodeId out of group 4, so
			// such a segment can match only the final ";CodeId," group.
			pattern = @"`(.+?)={(.+?)(?:;(?!(CodeId))(.+?))?(?:;CodeId,(.+?))?}`";

			DisplayPattern = pattern;
			Description = Properties.Resources.CodeAttributesValueNameExpression;
		}

		/// <inheritdoc />
		public override bool CanParse(ref string expression)
		{
			return ParserExpression.PatternCanParse(pattern, ref expression);
		}

		/// <inheritdoc />
		public override string Parse(string value, [CanBeNull]CodeEntityWrapper argument)
		{
			// A null anywhere in this chain, or an empty instance list, gives null here and leads
			// to the removal branch below.
			ICodeInstance abstractCodeInstance = argument?.TechnicalPoint?.AbstractPoint?.CodeInstances?.FirstOrDefault();

			if (abstractCodeInstance?.Attributes == null || !abstractCodeInstance.Attributes.Any())
			{
				return value.Replace(pattern, string.Empty);
			}

			var result = string.Empty;
			foreach (var attribute in abstractCodeInstance.Attributes)
			{
				result = result + GetValue(attribute.Key) + GetValue(attribute.Value?.ToString());
			}
			return value.Replace(pattern, result);
		}
	}
}
