/*
 * Replaces the first Info token, <v2:X:Info>[Y:...]</v2:X:Info> with X and Y each TPI or T plus
 * four digits, with the value GetValue builds from the technical point's note.
 */
using System;
using System.Text.RegularExpressions;

using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    internal sealed class TechnicalPointInfoExpression : CodeNameBaseExpression
    {
        private static readonly object PatternRegex = new Regex(@"<v2:(TPI|T\d{4}):Info>\[(TPI|T\d{4}):(.*?)\]</v2:(TPI|T\d{4}):Info>", RegexOptions.Compiled);

        public TechnicalPointInfoExpression(int displayIndex) : base(displayIndex)
        {
            DisplayPattern = $"{PrefixKey}:Info";

            Description = Resources.CodeInformationExpression;
        }

        public override bool CanParse(ref string expression)
        {
            return RegexCanParse((Regex)PatternRegex, ref expression);
        }

        public override string Parse(string value, CodeEntityWrapper argument)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            Match match = ((Regex)PatternRegex).Match(value);
            if (!match.Success)
            {
                return value;
            }

            // For "<v2:TPI:Info>[T0001:n]</v2:TPI:Info>", group 1 is TPI and group 2 is T0001; the
            // bracketed "n" in group 3 is not read.
            string suffix = match.Groups[2].Value;
            string prefix = match.Groups[1].Value;

            // A missing argument, point or Info still calls GetValue, passing a null note.
            return value.Replace(match.Value, GetValue(argument?.TechnicalPoint?.Info?.Note, prefix, suffix));
        }
    }
}
