/*
 * Holds the parts of a data media identifier and packs them into one fixed-layout string:
 * manufacturer code, three-digit day of year, last digit of the year, session character and a
 * four-character station id. Only StationId is checked on assignment; the other values are stored
 * as given.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    using System;
    using System.Runtime.CompilerServices;
    using StringTable = global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

    internal sealed class DataMediaIdentifier
    {
        /// <summary>
        /// Null until StationId is set. The setter accepts only strings of exactly four characters,
        /// which gives the last field of ToString its fixed width.
        /// </summary>
        private string stationId;
        public string DataMediaIdentifierManufacturer
        {
            get
            {
                return this.manufacturer;
            }
            set
            {
                this.manufacturer = value;
            }
        }

        private string manufacturer;
        public DateTime FirstDataEpoch
        {
            get
            {
                return this.firstDataEpoch;
            }
            set
            {
                this.firstDataEpoch = value;
            }
        }

        private DateTime firstDataEpoch;
        public char Session
        {
            get
            {
                return this.session;
            }
            set
            {
                this.session = value;
            }
        }

        private char session;
        public string StationId
        {
            get
            {
                return this.stationId;
            }
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length != 4)
                {
                    throw new NotSupportedException("Station identifier " + value + StringTable.qZdWvqGMnV(11736));
                }
                this.stationId = value;
            }
        }

        public override string ToString()
        {
            // For example, the default manufacturer, day 36 of a year ending in 3, session 'A' and
            // station "0001" give the manufacturer code followed by "0363A0001". Invariant culture
            // keeps the digits independent of the current culture.
            return FormattableString.Invariant(FormattableStringFactory.Create("{0}{1:D3}{2}{3}{4:D4}", this.DataMediaIdentifierManufacturer, this.FirstDataEpoch.DayOfYear, this.FirstDataEpoch.Year % 10, this.Session, this.StationId));
        }

        public DataMediaIdentifier()
        {
            // Default manufacturer code, kept unless a caller overwrites it.
            this.manufacturer = "BRIRIVO";
        }
    }
}
