/*
 * Replaces a backtick-quoted number template in a code name with a code identifier for a feature
 * point. Non-wrapper arguments, blank values and values without a template come back unchanged.
 * With no feature, the point's first code id is used. With a feature, the choice falls back in
 * turn: the feature's first code id, then the FeatureId from its first '$', then the point's code
 * id, then an empty string.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Parser;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Dom.Coding
{
	/// <inheritdoc />
	/// <summary>
	/// Expression to compute Feature Point Information.
	/// </summary>
	internal sealed class FeatureCodeExpression : CodeNameBaseExpression
	{
		[NotNull]
		private static readonly Regex FeatureRegex = new Regex(@"((\s?\$)(.+))", RegexOptions.Compiled);

		/// <summary>
		/// This hides the base PatternRegex, so both CanParse and Parse here match the backtick
		/// number-comma form, for example `3, abc`.
		/// </summary>
		[NotNull]
		private new static readonly Regex PatternRegex = new Regex(@"((\s?`)(\d+)(\s?,\s?)(.*?)`)", RegexOptions.Compiled);

		/// <inheritdoc />
		public FeatureCodeExpression(int displayIndex) : base(displayIndex)
		{
			DisplayPattern = @"`{CodeId:CodeId,Text};{CodeAttributes:Text}`";
			Description = Properties.Resources.FeatureCodeInfoExpression;
		}

		/// <inheritdoc />
		public override bool CanParse(ref string expression)
		{
			return ParserExpression.RegexCanParse(PatternRegex, ref expression);
		}

		/// <inheritdoc />
		public override string Parse(string value, [CanBeNull]CodeEntityWrapper argument)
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
			// Group 1 spans the whole match and group 2 is the optional space plus opening
			// backtick: for " `3, abc`" these are " `3, abc`" and " `".
			var template = m.Groups[1].Value;
			var separator = m.Groups[2].Value;

			var pointCodeId = csEntity.TechnicalPoint.AbstractPoint.CodeInstances?.FirstOrDefault()?.CodeId;

			if (csEntity.Feature == null)
			{
				// string.Replace swaps every occurrence of the matched text, not only the first.
				return value.Replace(code, GetValue(pointCodeId ?? string.Empty, template, separator));
			}

			var featureCodeId = csEntity.Feature.CodeInstances?.FirstOrDefault()?.CodeId;
			if (featureCodeId != null)
			{
				return value.Replace(code, GetValue(featureCodeId, template, separator));
			}

			// The prefix is group 1, so the dollar sign is kept: a FeatureId of "F $7" yields "
			// $7".
			var m2 = FeatureRegex.Match(csEntity.Feature.FeatureId);
			if (m2.Success && m2.Groups.Count == 4)
			{
				var prefix = m2.Groups[1].Value;
				return value.Replace(code, GetValue(prefix, template, separator));
			}

			return value.Replace(code, GetValue(pointCodeId ?? string.Empty, template, separator));
		}
	}
}
