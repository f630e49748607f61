using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Parser;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Set of parsing expressions supported by the parser
    /// </summary>
    public sealed class GNSSReferenceStationUrlLgoParser : Parser<GPSTime>
    {
        public GNSSReferenceStationUrlLgoParser()
            : base(ParserExpressions)
        {
        }

        #region Parser Functions

        /// <summary>
        /// Each pattern is matched as a regular expression, and any one of them may also match text
        /// inside a longer placeholder.
        /// </summary>
        private static readonly List<ParserExpression<GPSTime>> ParserExpressions = new List<ParserExpression<GPSTime>>
        {
            // Week
            new LGOParserExpression("lgo_ww", (time, digits) => time.GPSWeek.ToString(digits)),

            // Day-of-Week
            new LGOParserExpression("lgo_dw", (time, digits) => ((int) time.ToDateTime(DateTimeKind.Utc).DayOfWeek).ToString(digits)), //dow

            // Year
            new LGOParserExpression("lgo_yy", (time, digits) => time.ToDateTime(DateTimeKind.Utc).Year.ToStringNoGroup(digits)),

            // Datetime
            new LGOParserExpression("lgo_dt", (time, digits) => time.ToDateTime(DateTimeKind.Utc).ToString("yyyyMMddHHmmss").PadLeft(digits, '0')), //dateTime

            // Month
            new LGOParserExpression("lgo_MM", (time, digits) => time.ToDateTime(DateTimeKind.Utc).Month.ToStringNoGroup(digits)), //month

            // Day-of-Year
            new LGOParserExpression("lgo_ddd", (time, digits) => time.ToDateTime(DateTimeKind.Utc).DayOfYear.ToStringNoGroup(digits)), 

            // Day-of-Month
            new LGOParserExpression("lgo_dd", (time, digits) => time.ToDateTime(DateTimeKind.Utc).Day.ToString(digits)),

            // Hour
            new LGOParserExpression("lgo_HH", (time, digits) => "abcdefghijklmnopqrstuvwxyz"[time.ToDateTime(DateTimeKind.Utc).Hour].ToString()), 
        };
        #endregion

        #region Parser Expressions

        private sealed class LGOParserExpression : ParserExpression<GPSTime>
        {
            private readonly String regexPattern;
            private readonly Func<GPSTime, Int32, String> replaceFunction;

            /// <summary>
            /// Parameterized Constructor
            /// </summary>
            /// <param name="regexPattern">Regular Expression to check if it the expression is supported by this parser expression instance</param>
            /// <param name="replaceFunction">Function to replace all occurrences for CanParse compliant strings</param>
            public LGOParserExpression(String regexPattern, Func<GPSTime, Int32, String> replaceFunction)
            {
                DisplayPattern = regexPattern;
                this.regexPattern = regexPattern;
                this.replaceFunction = replaceFunction;
            }

            /// <summary>
            /// Check if the expression is supported by the given parser expression instance
            /// </summary>
            /// <param name="expression">String expression</param>
            /// <returns>True if at least one instance of the expression is processed, otherwise returns false</returns>
            public override Boolean CanParse(ref String expression)
            {
                // The matched text is removed from the caller's string, so after every expression
                // has run, whatever text is left shows which placeholders no expression
                // recognised.
                var matches = Regex.Matches(expression, regexPattern);

                if (matches.Count > 0)
                {
                    // There are matches from the regular expression pattern
                    // So the expression contain one or more occurrences of the
                    // current format and has to be replaced by an empty string
                    //    
                    foreach (Match match in matches)
                        expression = expression.Replace(match.Value, String.Empty);

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Parse a value to a string based in the given argument.
            /// </summary>
            /// <param name="value">String expression to be parse</param>
            /// <param name="argument">Value used as the base to parse the string expression</param>
            /// <returns>An equivalent value represented as string on the current culture</returns>
            public override String Parse(String value, GPSTime argument)
            {
                // Null, empty or whitespace-only input is returned unchanged.
                if (String.IsNullOrWhiteSpace(value))
                    return value;

                foreach (Match match in Regex.Matches(value, regexPattern))
                {
                    var str = match.Value;

                    var digits = GetDigtsAmount(str);

                    // Replaces every occurrence of this match text with a value computed from the
                    // same time. Repeated matches just recompute a value that is no longer present
                    // in the string.
                    value = value.Replace(match.Value, replaceFunction(argument, digits));
                }
                return value;
            }

            private static Int32 GetDigtsAmount(Object value)
            {
                // The digit count is the first run of digits found in the matched text, for
                // example 3 for "x3". It is 0 when the text has no digits.
                var matchNumber = Regex.Match((String)value, @"\d+");
                return matchNumber.Success ? int.Parse(matchNumber.Value) : 0;
            }

		}
		#endregion
	}
}
