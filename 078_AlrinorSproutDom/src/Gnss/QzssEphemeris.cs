namespace Alrinor.Sprout.Dom.Gnss {
    using System;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry;


	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Model.MetadataType(typeof(QzssEphemerisMetadata))]
	[Serializable]
	public sealed partial class QzssEphemeris : GNSSEphemeris, IQzssEphemeris, IGNSSEphemeris, Model.IMetadataProvider, IEquatable<IGNSSEphemeris>, IEquatable<IQzssEphemeris>, IEquatable<QzssEphemeris> {
		private static EqualsBuilder<QzssEphemeris> EqualsBuilder = CreateEqualsBuilder();
		private static HashCodeBuilder<QzssEphemeris> HashCodeBuilder = CreateHashCodeBuilder();
		[DataMember(Name = "tow")]
        private uint tow;
		[DataMember(Name = "hlth")]
        private byte health;
		[DataMember(Name = "iode")]
        private ushort iODE;
		[DataMember(Name = "iodc")]
        private ushort iODC;
		[DataMember(Name = "as")]
        private byte asFlag;
		[DataMember(Name = "urai")]
        private byte urai;
		[DataMember(Name = "fi")]
        private byte fitInterval;
		[DataMember(Name = "tgd")]
        private double tgd;
		[DataMember(Name = "toc")]
        private uint toc;
		[DataMember(Name = "n")]
        private double n;
        public QzssEphemeris() {
            this.tgd = Double.NaN;
            this.n = Double.NaN;
        }

        public uint Tow {
            get {
                return this.tow;
            }
            set {
                this.ThrowIfReadOnly();
                this.tow = value;
            }
        }
        public byte Health {
            get {
                return this.health;
            }
            set {
                this.ThrowIfReadOnly();
                this.health = value;
            }
        }
        public ushort IODE {
            get {
                return this.iODE;
            }
            set {
                this.ThrowIfReadOnly();
                this.iODE = value;
            }
        }
        public ushort IODC {
            get {
                return this.iODC;
            }
            set {
                this.ThrowIfReadOnly();
                this.iODC = value;
            }
        }
        public byte AsFlag {
            get {
                return this.asFlag;
            }
            set {
                this.ThrowIfReadOnly();
                this.asFlag = value;
            }
        }
        public byte Urai {
            get {
                return this.urai;
            }
            set {
                this.ThrowIfReadOnly();
                this.urai = value;
            }
        }
        public byte FitInterval {
            get {
                return this.fitInterval;
            }
            set {
                this.ThrowIfReadOnly();
                this.fitInterval = value;
            }
        }
        public double Tgd {
            get {
                return this.tgd;
            }
            set {
                this.ThrowIfReadOnly();
                this.tgd = value;
            }
        }
        public uint Toc {
            get {
                return this.toc;
            }
            set {
                this.ThrowIfReadOnly();
                this.toc = value;
            }
        }
        public double N {
            get {
                return this.n;
            }
            set {
                this.ThrowIfReadOnly();
                this.n = value;
            }
        }

        public bool Equals(QzssEphemeris other) {
            if (!base.Equals((GNSSEphemeris)other)) return false;
            return EqualsBuilder.AreEqual(this, other);
        }
        public override bool Equals(Object obj) {
            return this.Equals(obj as QzssEphemeris);
        }
        public bool Equals(IQzssEphemeris other) {
            return QzssEphemerisMetadata.AreEqual(this, other);
        }
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public QzssEphemeris AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        public QzssEphemeris AsConstant() {
            this.MakeConstant();
            return this;
        }
        public QzssEphemeris(QzssEphemeris other)
            : this()
        {
            this.CloneFrom(other);
        }

        public QzssEphemeris CreateWritableClone() {
            return new QzssEphemeris(this);
        }

        private static HashCodeBuilder<QzssEphemeris> CreateHashCodeBuilder() {
            var builder = new HashCodeBuilder<QzssEphemeris>();
            builder.Include(o => o.Tow);
            builder.Include(o => o.Health);
            builder.Include(o => o.IODE);
            builder.Include(o => o.IODC);
            builder.Include(o => o.AsFlag);
            builder.Include(o => o.Urai);
            builder.Include(o => o.FitInterval);
            builder.Include(o => o.Tgd);
            builder.Include(o => o.Toc);
            builder.Include(o => o.N);
            return builder.Compile();
        }
        private static EqualsBuilder<QzssEphemeris> CreateEqualsBuilder() {
            var builder = new EqualsBuilder<QzssEphemeris>();
            builder.Include(o => o.Tow);
            builder.Include(o => o.Health);
            builder.Include(o => o.IODE);
            builder.Include(o => o.IODC);
            builder.Include(o => o.AsFlag);
            builder.Include(o => o.Urai);
            builder.Include(o => o.FitInterval);
            builder.Include(o => o.Tgd);
            builder.Include(o => o.Toc);
            builder.Include(o => o.N);
            return builder.Compile();
        }
    }
}
