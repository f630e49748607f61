using System;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIFramework
{
    // This is a time measurement class that can measure between start and "lapse" at any time. All ticks in millisecond
    public class TimeLapse : IFormattable
    {
        int _StartTick;
        /// <summary>
        /// Environment.TickCount is in milliseconds, so this is seconds.
        /// </summary>
        public double Lapse { get { return (Environment.TickCount - _StartTick) / 1000.0; } }
        public TimeLapse() { Reset(); }
        // Start the timer
        public void Reset() { _StartTick = Environment.TickCount; }

        #region IFormattable Members

        // Allow the time's printout to be formatted as either hours, minutes and seconds, or milliseconds
        // If not specified, millisecond mode is used.
        // Specify "s3" for hh:mm:ss.ddd number mode. (at most 3 decimal places)
        public override string ToString() { return ToString(null, null); }
        public string ToString(string format) { return ToString(format, null); }
        public string ToString(string format, IFormatProvider formatProvider)
        {
            double Elapsed = Lapse;
            // Elapsed is in *seconds* (decimal number) 
            if (format != null && format.StartsWith("s"))
            {
                try
                {
                    // Example: 3725.5 s gives 62 minutes, leaving 5.5 s, then 1 hour 2 minutes.
                    int Minutes = (int)(Elapsed / 60); Elapsed -= Minutes * 60;
                    int Hours = Minutes / 60; Minutes %= 60;
                    format = format.Replace("s", "");   // Remove 's' character for conversion of rest
                    // "s" alone leaves an empty string, which throws FormatException and falls to
                    // the millisecond form.
                    int numDec = Convert.ToInt32(format); //if this blows then format is *also* |not| *a number* !

                    if (numDec > 3) numDec = 3;  // Cap Max milliseconds to 3
                    if (numDec < 0) numDec = 0;  // Cap Min milliseconds to 0
                    if (numDec == 0) // No milliseconds
                    {
                        int Seconds = (int)Elapsed;
                        return StringTable.TimeInHourMinuteSecondsFormat(Hours, Minutes, Seconds);
                    }
                    else
                    {
                        int Seconds = (int)Elapsed;
                        // Scales the fraction by 10 to the numDec: with "s2", 5.5 s gives 50.
                        int Milliseconds = (int)(Math.Exp(numDec * Math.Log(10)) * (Elapsed - Seconds));
                        return StringTable.TimeInHourMinuteSecondMilliFormat(Hours, Minutes, Seconds, Milliseconds);
                    }
                }
                catch (FormatException) { }
            }
            return StringTable.TimeInMillisecondsFormat(Elapsed);
        }

        #endregion
    }
}
