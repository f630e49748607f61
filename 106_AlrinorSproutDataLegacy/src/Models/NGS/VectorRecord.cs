/*
 * Holds one baseline vector between an origin and a differential station (X, Y and Z deltas, their
 * standard deviations, both station identifiers and serial numbers, and a rejection flag) and
 * writes it out as one percent-separated text line through ToString. Most properties simply store
 * and return their backing field. The exceptions are the two serial-number setters, which
 * range-check their input, and the identifier, rejection code and reserved text, which come from
 * TextFormat rather than from instance state.
 */
using System;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS {
    internal sealed class VectorRecord {
        /// <summary>
        /// Both serial-number fields start at 0, which passes the setters' 0 to 9999 range.
        /// </summary>
        private int differentialStationSerialNumber;
        private int originStationSerialNumber;
        private double deltaX;
        private double deltaY;
        private double deltaZ;
        private DataMediaIdentifier differentialStation;

        private bool isRejected;
        private DataMediaIdentifier originStation;
        private double standardDeviationDeltaX;
        private double standardDeviationDeltaY;
        private double standardDeviationDeltaZ;

        public double DeltaX {
            get {
                return this.deltaX;
            }

            set {
                this.deltaX = value;
            }
        }

        public double DeltaY {
            get {
                return this.deltaY;
            }

            set {
                this.deltaY = value;
            }
        }

        public double DeltaZ {
            get {
                return this.deltaZ;
            }

            set {
                this.deltaZ = value;
            }
        }

        public DataMediaIdentifier DifferentialStation {
            get {
                return this.differentialStation;
            }

            set {
                this.differentialStation = value;
            }
        }

        public int DifferentialStationSerialNumber {
            get {
                return this.differentialStationSerialNumber;
            }

            set {
                // Accepts 0 through 9999 inclusive; -1 or 10000 throws NotSupportedException
                // before the assignment, so the previous value is kept.
                if ((value < 0) || (value > 9999)) {
                    throw new NotSupportedException(string.Format("Value `{0}` is not a valid SerialNumber", value));
                }

                this.differentialStationSerialNumber = value;
            }
        }

        /// <summary>
        /// Returns the same TextFormat code for every instance; ToString writes it as the first
        /// field.
        /// </summary>
        public string Identifier {
            get {
                return TextFormat.Dat_BaselineCode;
            }
        }

        public bool IsRejected {
            get {
                return this.isRejected;
            }

            set {
                this.isRejected = value;
            }
        }

        public DataMediaIdentifier OriginStation {
            get {
                return this.originStation;
            }

            set {
                this.originStation = value;
            }
        }

        public int OriginStationSerialNumber {
            get {
                return this.originStationSerialNumber;
            }

            set {
                // Uses the same 0 to 9999 range as DifferentialStationSerialNumber, but builds the
                // message from TextFormat.Dat_InvalidSerialNumber instead of inline text.
                if ((value < 0) || (value > 9999)) {
                    throw new NotSupportedException(string.Format(TextFormat.Dat_InvalidSerialNumber, value));
                }

                this.originStationSerialNumber = value;
            }
        }

        public string RejectionCode {
            get {
                // The result depends only on IsRejected; a new record has false and so reports the
                // not-rejected code.
                if (this.IsRejected == false) {
                    return TextFormat.Dat_BaselineNotRejected;
                }

                return TextFormat.Dat_BaselineRejected;
            }
        }

        public double StandardDeviationDeltaX {
            get {
                return this.standardDeviationDeltaX;
            }

            set {
                this.standardDeviationDeltaX = value;
            }
        }

        public double StandardDeviationDeltaY {
            get {
                return this.standardDeviationDeltaY;
            }

            set {
                this.standardDeviationDeltaY = value;
            }
        }

        public double StandardDeviationDeltaZ {
            get {
                return this.standardDeviationDeltaZ;
            }

            set {
                this.standardDeviationDeltaZ = value;
            }
        }

        /// <summary>
        /// Shared text that ToString appends straight after the differential station identifier.
        /// </summary>
        private static string Reserved {
            get {
                return TextFormat.Dat_Reserved;
            }
        }

        public override string ToString() {
            // Each delta and standard deviation is multiplied by 10000 before formatting, so a
            // DeltaX of 0.0125 is formatted from 125. FormattableString.Invariant keeps the
            // numbers independent of the current culture. The rejection code has a space on each
            // side, and the reserved text follows the last identifier with no separator.
            return FormattableString.Invariant($"{this.Identifier}%{this.OriginStationSerialNumber}%{this.DifferentialStationSerialNumber}% {(this.DeltaX * 10000):-15.3f} {(this.StandardDeviationDeltaX * 10000):-8.3f} {(this.DeltaY * 10000):-13.3f} {(this.StandardDeviationDeltaY * 10000):-8.3f} {(this.DeltaZ * 10000):-13.3f} {(this.StandardDeviationDeltaZ * 10000):-8.3f}% {this.RejectionCode} %{this.OriginStation.ToString()}%{this.DifferentialStation.ToString()}{Reserved}");
        }
    }
}
