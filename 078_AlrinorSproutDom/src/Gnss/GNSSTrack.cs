using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss {
    /// <summary>Describes a track recorded with a (differential) GNSS receiver.</summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSTrackMetadata))]
    public sealed class GNSSTrack : Groupable, IGNSSTrack, IEquatable<GNSSTrack> {
        private static EqualsBuilder<GNSSTrack> EqualsBuilder;
        private static HashCodeBuilder<GNSSTrack> HashCodeBuilder;
        [DataMember(Name = "n")]
        private string name;
        [DataMember(Name = "so")]
        private GPSTime startOfOccupation;
        [DataMember(Name = "ot")]
        private TimeSpan occupationTime;
        [DataMember(Name = "IP")]
        private IPosition initialPosition;
        [DataMember(Name = "AI")]
        private IGNSSAntennaInfo antennaInfo;
        [DataMember(Name = "II")]
        private IGNSSInstrumentInfo instrumentInfo;
        [DataMember(Name = "D")]
        private IGNSSDiagnostic diagnostic;
        [DataMember(Name = "O")]
        private IGNSSObservations observations;

        /// <summary>Initializes a new instance of the <see cref="GNSSTrack" /> class.</summary>
        public GNSSTrack() {
            // Do nothing.
        }

        /// <summary>Initializes a new instance of the <see cref="GNSSTrack" /> class.</summary>
        /// <param name="other">Another <see cref="GNSSTrack" /> instance to copy from.</param>
        public GNSSTrack(GNSSTrack other) {
            CloneFrom(other);
        }

        /// <summary>Gets or sets the value of the <see cref="Name"/> property.
        /// Used to store an informative label of the track.</summary>
        public string Name {
            get { return name; }
            set {
                ThrowIfReadOnly();
                name = value;
            }
        }

        /// <summary>Gets or sets the value of the <see cref="StartOfOccupation"/> property.
        /// The GPS week/seconds time corresponding to the acquisition of first observation of the track.</summary>
        public GPSTime StartOfOccupation {
            get { return startOfOccupation; }
            set {
                ThrowIfReadOnly();
                startOfOccupation = value;
            }
        }

        /// <summary>Gets or sets the value of the <see cref="OccupationTime"/> property.
        /// The duration of the track.</summary>
        public TimeSpan OccupationTime {
            get { return occupationTime; }
            set {
                ThrowIfReadOnly();
                occupationTime = value;
            }
        }

        /// <summary>Gets or sets the value of the <see cref="InitialPosition"/> property.
        /// The position of the first epoch of the track.</summary>
        public IPosition InitialPosition {
            get { return initialPosition; }
            set {
                ThrowIfReadOnly();
                initialPosition = value;
            }
        }

        /// <summary>Gets or sets the value of the <see cref="AntennaInfo"/> property.
        /// Describes information of the antenna used during the track recording.</summary>
        public IGNSSAntennaInfo AntennaInfo {
            get { return antennaInfo; }
            set {
                ThrowIfReadOnly();
                antennaInfo = value;
            }
        }

        /// <summary>Gets or sets the value of the <see cref="InstrumentInfo"/> property.
        /// Describes information of the receiver used during the track recording.</summary>
        public IGNSSInstrumentInfo InstrumentInfo {
            get { return instrumentInfo; }
            set {
                ThrowIfReadOnly();
                instrumentInfo = value;
            }
        }

        /// <summary>Gets or sets the value of the <see cref="Diagnostic"/> property.
        /// The radio and protocol diagnostic of GNSS track.</summary>
        public IGNSSDiagnostic Diagnostic {
            get { return diagnostic; }
            set {
                ThrowIfReadOnly();
                diagnostic = value;
            }
        }

        /// <summary>Gets or sets the value of the <see cref="Observations"/> property. All the
        /// group of GNSS observations of the track.</summary>
        public IGNSSObservations Observations {
            get { return observations; }
            set {
                ThrowIfReadOnly();
                observations = value;
            }
        }

        /// <summary>Perform a deep equality test between this instance and another
        /// <see cref="GNSSTrack" />.</summary>
        public bool Equals(GNSSTrack other) {
            return
                base.Equals(other) &&
                EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>Perform a deep equality test between this instance and
        /// another object.</summary>
        public override bool Equals(object obj) {
            return Equals(obj as GNSSTrack);
        }

        /// <summary>Perform a deep equality test between this instance and another
        /// <see cref="IGNSSTrack" />.</summary>
        public new bool Equals(IGNSSTrack other) {
            return GNSSTrackMetadata.AreEqual(this, other);
        }

        /// <summary>Returns a hash code value for the current instance.</summary>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>Makes the current instance read-only.</summary>
        public new GNSSTrack AsReadOnly() {
            MakeReadOnly();
            return this;
        }

        /// <summary>Puts instance in constant state.</summary>
        public new GNSSTrack AsConstant() {
            MakeConstant();
            return this;
        }
        
        /// <summary>Returns creates a deep clone of current instance and returns it.</summary>
        public new GNSSTrack CreateWritableClone() {
            return new GNSSTrack(this);
        }
    }
}
