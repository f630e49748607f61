/*
 * Holds one vector between an origin station and a differential station: per-axis deltas, their
 * standard deviations, a rejection flag, and each station's manufacturer code, occupation time,
 * serial number and session character. ToString renders the record as one line. It feeds all of
 * these values, in a fixed order, into a format string taken from StringTable. It adds a fixed
 * identifier, a rejection code chosen by IsRejected and a fixed reserved tail. Only the two serial
 * numbers are range-checked; every other value is stored as given.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    using System;
    using System.Runtime.CompilerServices;
    using StringTable = global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

    internal sealed class LongVectorRecord
    {
        public double DeltaX
        {
            get
            {
                return this.deltaX;
            }
            set
            {
                this.deltaX = value;
            }
        }

        private double deltaX;
        public double DeltaY
        {
            get
            {
                return this.deltaY;
            }
            set
            {
                this.deltaY = value;
            }
        }

        private double deltaY;
        public double DeltaZ
        {
            get
            {
                return this.deltaZ;
            }
            set
            {
                this.deltaZ = value;
            }
        }

        private double deltaZ;
        public string DifferentialStationManufacturerCode
        {
            get
            {
                return this.differentialStationManufacturerCode;
            }
            set
            {
                this.differentialStationManufacturerCode = value;
            }
        }

        private string differentialStationManufacturerCode;
        /// <summary>
        /// ToString writes only the day of year and the last digit of the year. The time of day and
        /// the other year digits are dropped, so two dates ten years apart render alike.
        /// </summary>
        public DateTime DifferentialStationOccupationDateTime
        {
            get
            {
                return this.differentialStationOccupationDateTime;
            }
            set
            {
                this.differentialStationOccupationDateTime = value;
            }
        }

        private DateTime differentialStationOccupationDateTime;
        public int DifferentialStationSerialNumber
        {
            get
            {
                return this.differentialStationSerialNumber;
            }
            set
            {
                // Serial numbers must fit in four digits, 0 to 9999 inclusive. Values such as
                // 10000 or -1 throw NotSupportedException, with a message built from a table
                // format string and the rejected value, and the field keeps its previous value.
                if (value < 0 || value > 9999)
                {
                    throw new NotSupportedException(string.Format(StringTable.qZdWvqGMnV(12412), value));
                }
                this.differentialStationSerialNumber = value;
            }
        }

        private int differentialStationSerialNumber;
        public char DifferentialStationSessionIndicator
        {
            get
            {
                return this.differentialStationSessionIndicator;
            }
            set
            {
                this.differentialStationSessionIndicator = value;
            }
        }

        private char differentialStationSessionIndicator;
        /// <summary>
        /// Fixed record-type text, fetched from StringTable on each read. It is the first argument
        /// of ToString.
        /// </summary>
        public string Identifier
        {
            get
            {
                return StringTable.qZdWvqGMnV(6342);
            }
        }

        public bool IsRejected
        {
            get
            {
                return this.isRejected;
            }
            set
            {
                this.isRejected = value;
            }
        }

        private bool isRejected;
        public string OriginStationManufacturerCode
        {
            get
            {
                return this.originStationManufacturerCode;
            }
            set
            {
                this.originStationManufacturerCode = value;
            }
        }

        private string originStationManufacturerCode;
        public DateTime OriginStationOccupationDateTime
        {
            get
            {
                return this.originStationOccupationDateTime;
            }
            set
            {
                this.originStationOccupationDateTime = value;
            }
        }

        private DateTime originStationOccupationDateTime;
        public int OriginStationSerialNumber
        {
            get
            {
                return this.originStationSerialNumber;
            }
            set
            {
                if (value < 0 || value > 9999)
                {
                    throw new NotSupportedException(string.Format(StringTable.qZdWvqGMnV(12522), value));
                }
                this.originStationSerialNumber = value;
            }
        }

        private int originStationSerialNumber;
        public char OriginStationSessionIndicator
        {
            get
            {
                return this.originStationSessionIndicator;
            }
            set
            {
                this.originStationSessionIndicator = value;
            }
        }

        private char originStationSessionIndicator;
        public string RejectionCode
        {
            get
            {
                // The rejection code depends only on IsRejected: one table string when the flag is
                // set, another otherwise, so no other text can reach that field of the record.
                if (this.IsRejected)
                {
                    return StringTable.qZdWvqGMnV(12620);
                }
                return StringTable.qZdWvqGMnV(3466);
            }
        }

        public double StandardDeviationDeltaX
        {
            get
            {
                return this.standardDeviationDeltaX;
            }
            set
            {
                this.standardDeviationDeltaX = value;
            }
        }

        private double standardDeviationDeltaX;
        public double StandardDeviationDeltaY
        {
            get
            {
                return this.standardDeviationDeltaY;
            }
            set
            {
                this.standardDeviationDeltaY = value;
            }
        }

        private double standardDeviationDeltaY;
        public double StandardDeviationDeltaZ
        {
            get
            {
                return this.standardDeviationDeltaZ;
            }
            set
            {
                this.standardDeviationDeltaZ = value;
            }
        }

        private double standardDeviationDeltaZ;
        /// <summary>
        /// Fixed text passed as the last argument of ToString and shared by every instance.
        /// </summary>
        private static string Reserved
        {
            get
            {
                return StringTable.qZdWvqGMnV(12140);
            }
        }

        public override string ToString()
        {
            // The argument order must match the placeholders in the table format string at 12626.
            // The order is: identifier; both serials; each delta followed by its standard
            // deviation for X, Y and Z; the rejection code; then, for each station, manufacturer
            // code, day of year, last year digit and session. Deltas and deviations are multiplied
            // by 10000, so a DeltaX of 0.5 is passed as 5000. A date that was never set is the
            // default DateTime, which gives day 1 and year digit 1.
            return FormattableString.Invariant(FormattableStringFactory.Create(StringTable.qZdWvqGMnV(12626), this.Identifier, this.OriginStationSerialNumber, this.DifferentialStationSerialNumber, this.DeltaX * 10000.0, this.StandardDeviationDeltaX * 10000.0, this.DeltaY * 10000.0, this.StandardDeviationDeltaY * 10000.0, this.DeltaZ * 10000.0, this.StandardDeviationDeltaZ * 10000.0, this.RejectionCode, this.OriginStationManufacturerCode, this.OriginStationOccupationDateTime.DayOfYear, this.OriginStationOccupationDateTime.Year % 10, this.OriginStationSessionIndicator, this.DifferentialStationManufacturerCode, this.DifferentialStationOccupationDateTime.DayOfYear, this.DifferentialStationOccupationDateTime.Year % 10, this.DifferentialStationSessionIndicator, LongVectorRecord.Reserved));
        }

        public LongVectorRecord()
        {
            // Both stations start with the same fixed manufacturer code, so a record built without
            // setting these codes still fills those fields.
            this.differentialStationManufacturerCode = "BRIRIVO";
            this.originStationManufacturerCode = "BRIRIVO";
        }
    }
}
