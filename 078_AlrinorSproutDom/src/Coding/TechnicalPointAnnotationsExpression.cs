/*
 * Replaces an Annotation token, <v2:X:Annotation>[Y:...]</v2:X:Annotation> with X and Y each TPI
 * or T plus four digits, with the technical point's four annotations joined into one string. Parse
 * handles only the first match, and value.Replace then swaps every copy of that exact matched
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    internal sealed class TechnicalPointAnnotationsExpression : CodeNameBaseExpression
    {
        private static readonly object PatternRegex = new Regex(@"<v2:(TPI|T\d{4}):Annotation>\[(TPI|T\d{4}):(.*?)\]</v2:(TPI|T\d{4}):Annotation>", RegexOptions.Compiled);

        public TechnicalPointAnnotationsExpression(int displayIndex) : base(displayIndex)
        {
            DisplayPattern = $"{PrefixKey}:Annotation";

            Description = Resources.CodeAnnotationsExpression;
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

            Match matched = ((Regex)PatternRegex).Match(value);
            if (!matched.Success)
            {
                return value;
            }

            // Group 1 is the code in the opening tag and group 2 the code inside the brackets; the
            // bracketed text itself is not read.
            string prefix = matched.Groups[1].Value;
            string suffix = matched.Groups[2].Value;

            string annotations = string.Empty;
            // A null argument, point or Info replaces the token with an empty string without
            // calling GetValue.
            IPointInfo pointInfo = argument?.TechnicalPoint?.Info;
            if (pointInfo == null)
            {
                return value.Replace(matched.Value, annotations);
            }

            List<string> annotationList = new List<string>
            {
                argument.TechnicalPoint.Info.Annotation1,
                argument.TechnicalPoint.Info.Annotation2,
                argument.TechnicalPoint.Info.Annotation3,
                argument.TechnicalPoint.Info.Annotation4
            };

            // Blank annotations are dropped before joining, so "a", " ", "b", null yield "a" +
            // Separator + "b". If all four are blank, the joined string passed on is empty.
            annotations = GetValue(string.Join(Separator, annotationList.Where(s => !string.IsNullOrWhiteSpace(s))), prefix, suffix);

            return value.Replace(matched.Value, annotations);
        }
    }
}
