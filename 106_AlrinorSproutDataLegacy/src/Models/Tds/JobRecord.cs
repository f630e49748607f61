/*
 * Turns one text record into a job name and a single timestamp built from separate date and time
 * fields, both read by key from Conversion.GetFieldHeaders.
 */
using System;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class JobRecord
    {
        private DateTime dateTime;
        private string jobName;

        public DateTime DateTime
        {
            get => dateTime;
            private set => dateTime = value;
        }

        public string JobName
        {
            get => jobName;
            private set => jobName = value;
        }

        public static JobRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var headers = Conversion.GetFieldHeaders(value);
            if (headers == null)
            {
                return null;
            }

            var job = new JobRecord();
            if (headers.TryGetValue("JOB", out var jobName))
            {
                job.JobName = jobName;
            }

            if (headers.TryGetValue("DATE", out var dateValue))
            {
                // The timestamp needs DATE in exact yyyy-MM-dd form and TIME in the constant "c"
                // form; if any step fails, the early return keeps DateTime at its default while an
                // already read job name stays set.
                if (!DateTime.TryParseExact(dateValue, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                {
                    return job;
                }

                if (!headers.TryGetValue("TIME", out var timeValue))
                {
                    return job;
                }

                if (!TimeSpan.TryParseExact(timeValue, "c", CultureInfo.InvariantCulture, out var time))
                {
                    return job;
                }

                // The TimeSpan is added to the date's midnight, so "14:05:30" lands at 14:05:30
                // that day, and a day part such as "1.02:00:00" moves it into the next day.
                job.DateTime = date + time;
            }

            return job;
        }
    }
}
