/*
 * Replaces a template match in a code name with the number taken from a '$'-prefixed FeatureId.
 * The match is removed instead when there is no feature, when the feature already has a code id,
 * or when the FeatureId holds no '$' digits. Only non-blank values with a
 * CodeAndFeatureEntityWrapper are processed, and anything else comes back unchanged.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Parser;
using JetBrains.Annotations;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Coding
{
	/// <inheritdoc />
	/// <summary>
	/// Expression to substitute feature numbers, like $7
	/// </summary>
	internal sealed class FeatureNumberExpression : CodeNameBaseExpression
	{
		[NotNull]
		private static readonly Regex FeatureRegex = new Regex(@"((\s?\$)(\d+))", RegexOptions.Compiled);

		/// <inheritdoc />
		public FeatureNumberExpression(int displayIndex) : base(displayIndex)
		{
			DisplayPattern = Properties.Resources.FeatureNumberExpression;
			Description = Properties.Resources.FeatureNumberExpression;
		}

		/// <inheritdoc />
		public override bool CanParse(ref string expression)
		{
			// No PatternRegex is declared here, unlike FeatureCodeExpression, so the inherited one
			// governs both CanParse and the match in Parse.
			return ParserExpression.RegexCanParse(PatternRegex, ref expression);
		}

		/// <inheritdoc />
		public override string Parse(string value, CodeEntityWrapper argument)
		{
			var csEntity = argument as CodeAndFeatureEntityWrapper;
			if (string.IsNullOrWhiteSpace(value) || csEntity == null)
			{
				return value;
			}

			var m = PatternRegex.Match(value);
			if (!m.Success)
			{
				return value;
			}

			var code = m.Value;
			var template = m.Groups[1].Value;
			var separator = m.Groups[2].Value;

			if (csEntity.Feature == null)
			{
				return value.Replace(code, string.Empty);
			}

			var featureCode = csEntity.Feature.CodeInstances?.FirstOrDefault();
			// FeatureCodeExpression substitutes such a code id itself, so here the placeholder is
			// only removed.
			if (featureCode?.CodeId != null)
			{
				return value.Replace(code, string.Empty);
			}

			var ms = FeatureRegex.Match(csEntity.Feature.FeatureId);
			if (ms.Success && ms.Groups.Count == 4)
			{
				// Leading zeros are stripped, so FeatureId "X$007" gives "7", while "$000" gives
				// an empty string.
				var id = ms.Groups[3].Value.TrimStart(new[] { '0' });

				return value.Replace(code, GetValue(id, template, separator));
			}

			return value.Replace(code, string.Empty);
		}
	}
}
