/*
 * Fills date and time placeholders in a reference-station URL template from a GPSTime. Each nested
 * expression class holds one placeholder string, answers CanParse for it, and in Parse replaces
 * every occurrence of it in the given text with a field of the GPSTime. Most fields come from the
 * GPSTime's UTC DateTime conversion; the GPS week is read directly. The parser gathers one
 * instance of each expression, with two hour variants, into a static list built once and passes
 * that list to its Parser base on construction, so every parser instance shares the same
 * expression objects.
 */
namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility.Parser;
    using Properties;

    public sealed class GNSSReferenceStationUrlParser : Parser<GPSTime>
    {
        /// <summary>
        /// Every instance hands the same static list to the base, so the expressions must hold no
        /// per-use state; they only keep strings set in their constructors.
        /// </summary>
        public GNSSReferenceStationUrlParser()
            : base(ParserExpressions)
        {
        }

        /// <summary>
        /// Filled once by the static constructor before any instance can be created, and shared by
        /// all parsers afterwards.
        /// </summary>
        private static readonly List<ParserExpression<GPSTime>> ParserExpressions;

        static GNSSReferenceStationUrlParser()
        {
            // Eleven expressions, including two Rinex2HourExpression instances built from
            // different resource strings, so each variant of that placeholder gets its own entry.
            ParserExpressions = new List<ParserExpression<GPSTime>>
            {
                new DayOfWeekExpression(),
                new DayOfYearExpression(),
                new GPSWeekExpression(),
                new MinutesExpression(),
                new Rinex2HourExpression(Resources.URLExpression_Hour_Lowercase_Rinex2,
                    Resources.URLExpression_HourRinex2, Resources.URLExpression_HourRinex2),
                new Rinex2HourExpression(Resources.URLExpression_Hour_UpperCase,
                    Resources.URLExpression_HourRinex2_UpperCase, Resources.URLExpression_HourRinex2_UpperCase),
                new Rinex3HourExpression(),
                new YearWithCenturyExpression(),
                new YearWithoutCenturyExpression(),
                new DayOfMonthExpression(),
                new MonthExpression()
            };
        }

        /// <summary>
        /// Substitutes the calendar day of the month of the UTC time, a value from 1 to 31,
        /// formatted by FastConvert.ToString with a second argument of 2.
        /// </summary>
        private sealed class DayOfMonthExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public DayOfMonthExpression()
            {
                this.pattern = Resources.URLExpression_DayOfMonth_UpperCase;
                this.DisplayPattern = this.pattern;
                // Every expression sets its priority to its placeholder's length, so a longer
                // placeholder always gets a larger value than a shorter one.
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_DayOfMonth;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                // Null, empty or whitespace-only input is returned as is; this also keeps Replace
                // from being called on null.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                return value.Replace(this.pattern,
                    FastConvert.ToString(argument.ToDateTime(DateTimeKind.Utc)
                                                 .Day, 2));
            }
        }

        /// <summary>
        /// Substitutes the day of the week as a number.
        /// </summary>
        private sealed class DayOfWeekExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public DayOfWeekExpression()
            {
                this.pattern = Resources.URLExpression_DayOfWeek_UpperCase;
                this.DisplayPattern = Resources.URLExpression_DayOfWeek;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_DayOfWeek;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // Casting DayOfWeek to int gives 0 for Sunday through 6 for Saturday, so a
                // Wednesday becomes "3".
                return value.Replace(this.pattern,
                    FastConvert.ToString((int) argument.ToDateTime(DateTimeKind.Utc)
                                                    .DayOfWeek));
            }
        }

        /// <summary>
        /// Substitutes the ordinal day of the year, 1 to 366, passed to FastConvert.ToStringNoGroup
        /// with a second argument of 3.
        /// </summary>
        private sealed class DayOfYearExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public DayOfYearExpression()
            {
                this.pattern = Resources.URLExpression_DayOfYear_UpperCase;
                this.DisplayPattern = Resources.URLExpression_DayOfYear;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_DayOfYear;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                return value.Replace(this.pattern,
                    FastConvert.ToStringNoGroup(argument.ToDateTime(DateTimeKind.Utc)
                                                        .DayOfYear, 3));
            }
        }

        /// <summary>
        /// Substitutes the GPS week number.
        /// </summary>
        private sealed class GPSWeekExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public GPSWeekExpression()
            {
                this.pattern = Resources.URLExpression_GPSWeek_UpperCase;
                this.DisplayPattern = this.pattern;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_GPSWeek;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // Unlike the other expressions, the week is taken straight from GPSTime.GPSWeek
                // rather than from the DateTime conversion.
                return value.Replace(this.pattern, FastConvert.ToStringNoGroup(argument.GPSWeek));
            }
        }

        /// <summary>
        /// Substitutes the minute of the hour, 0 to 59, from the UTC time.
        /// </summary>
        private sealed class MinutesExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public MinutesExpression()
            {
                this.pattern = Resources.URLExPression_Minutes_UpperCase;
                this.DisplayPattern = this.pattern;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_Minutes;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                return value.Replace(this.pattern,
                    FastConvert.ToStringNoGroup(argument.ToDateTime(DateTimeKind.Utc)
                                                        .Minute, 2));
            }
        }

        /// <summary>
        /// Substitutes the month number, 1 to 12, from the UTC time.
        /// </summary>
        private sealed class MonthExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public MonthExpression()
            {
                this.pattern = Resources.URLExpression_Month_UpperCase;
                this.DisplayPattern = this.pattern;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_Month;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                return value.Replace(this.pattern,
                    FastConvert.ToString(argument.ToDateTime(DateTimeKind.Utc)
                                                 .Month, 2));
            }
        }

        /// <summary>
        /// Replaces its placeholder with one character chosen by the hour of day, taking the
        /// character from a lookup string.
        /// </summary>
        private sealed class Rinex2HourExpression : ParserExpression<GPSTime>
        {
            /// <summary>
            /// The lookup string is indexed by the hour, 0 to 23, so it needs at least 24
            /// characters or Parse throws IndexOutOfRangeException.
            /// </summary>
            private readonly string fileSequenceCharacters;
            private readonly string pattern;

            public Rinex2HourExpression(
                string fileSequenceCharacters,
                string displayPattern,
                string descriptionPattern)
            {
                // The same string serves as both the placeholder searched for and the character
                // table, so whatever text matches is the full lookup string.
                this.pattern = fileSequenceCharacters;
                this.fileSequenceCharacters = fileSequenceCharacters;

                this.DisplayPattern = displayPattern;
                Priority = this.pattern.Length;
                this.Description = descriptionPattern;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // The UTC hour picks the character by position: at 13:xx the character at index 13
                // replaces every occurrence of the placeholder.
                return value.Replace(this.pattern, this.fileSequenceCharacters[argument.ToDateTime(DateTimeKind.Utc)
                                                                                       .Hour].ToString());
            }
        }

        /// <summary>
        /// Substitutes the hour of day as two digits.
        /// </summary>
        private sealed class Rinex3HourExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public Rinex3HourExpression()
            {
                this.pattern = Resources.URLExpression_HourRinex3_UpperCase;
                this.DisplayPattern = this.pattern;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_HourRinex3;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // The "HH" custom format gives the 24-hour hour with a leading zero, so 07:15
                // becomes "07" and 19:40 becomes "19".
                return value.Replace(this.pattern, argument.ToDateTime(DateTimeKind.Utc)
                                                           .ToString("HH"));
            }
        }

        /// <summary>
        /// Substitutes the full calendar year of the UTC time.
        /// </summary>
        private sealed class YearWithCenturyExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public YearWithCenturyExpression()
            {
                this.pattern = Resources.URLExpression_YearWithCentury_UpperCase;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_YearWithCentury;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // The year goes through FastConvert.ToStringNoGroup with a second argument of 4,
                // so it is not written with group separators.
                return value.Replace(this.pattern, FastConvert.ToStringNoGroup(argument.ToDateTime(DateTimeKind.Utc)
                                                                                       .Year,
                    4));
            }
        }

        /// <summary>
        /// Substitutes a year string produced by formatting the UTC DateTime.
        /// </summary>
        private sealed class YearWithoutCenturyExpression : ParserExpression<GPSTime>
        {
            private readonly string pattern;

            public YearWithoutCenturyExpression()
            {
                this.pattern = Resources.URLExpression_YearWithoutCentury_UpperCase;
                this.DisplayPattern = this.pattern;
                Priority = this.pattern.Length;
                this.Description = Resources.URLExpression_YearWithoutCentury;
            }

            public override bool CanParse(ref string expression)
            {
                return PatternCanParse(this.pattern, ref expression);
            }

            public override string Parse(string value, GPSTime argument)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // The placeholder resource is also passed as the DateTime format string, so the
                // replacement is whatever DateTime.ToString produces for that format; changing the
                // resource changes both what is matched and what is written.
                return value.Replace(this.pattern, argument.ToDateTime(DateTimeKind.Utc)
                                                           .ToString(Resources.URLExpression_YearWithoutCentury_UpperCase));
            }
        }
    }
}
