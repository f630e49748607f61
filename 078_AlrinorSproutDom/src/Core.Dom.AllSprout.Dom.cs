namespace Alrinor.Sprout.Dom {
    
    
    [System.SerializableAttribute()]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ShiftAndRotateSetupMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ShiftAndRotateSetup : Alrinor.Sprout.Model.DomainObject, IShiftAndRotateSetup, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IShiftAndRotateSetup>, System.IEquatable<ShiftAndRotateSetup> {
        private static Alrinor.Sprout.Utility.EqualsBuilder<ShiftAndRotateSetup> EqualsBuilder;

        private static Alrinor.Sprout.Utility.HashCodeBuilder<ShiftAndRotateSetup> HashCodeBuilder;

        [System.Runtime.Serialization.DataMemberAttribute(Name="RO")]
        private ISetup rotationOrigin;

        [System.Runtime.Serialization.DataMemberAttribute(Name="r")]
        private double rotation;

        [System.Runtime.Serialization.DataMemberAttribute(Name="s")]
        private double scale;

        [System.Runtime.Serialization.DataMemberAttribute(Name="PD")]
        private IPositionDifference shift;

        [System.Runtime.Serialization.DataMemberAttribute(Name="SD")]
        private IPositionDifference stationDifference;

        [System.Runtime.Serialization.DataMemberAttribute(Name="dih")]
        private double deltaInstrumentHeight;

        public ShiftAndRotateSetup(IShiftAndRotateSetup other) {
            if ((other == null)) {
                throw new System.ArgumentNullException(nameof(other));
            }
            this.rotationOrigin = ((ISetup)(other.RotationOrigin));
            this.rotation = other.Rotation;
            this.scale = other.Scale;
            this.shift = ((other.Shift != null) 
                        ? new PositionDifference(((IPositionDifference)(other.Shift))) 
                        : null);
            this.stationDifference = ((other.StationDifference != null) 
                        ? new PositionDifference(((IPositionDifference)(other.StationDifference))) 
                        : null);
            this.deltaInstrumentHeight = other.DeltaInstrumentHeight;
        }
        
        public static ShiftAndRotateSetup operator -(ShiftAndRotateSetup shiftAndRotateSetup) {
            return ((ShiftAndRotateSetup)(ShiftAndRotateSetupExtensions.Negate(shiftAndRotateSetup)));
        }
        
        /// <summary>
        /// Adds the given position difference to the existing shift.
        /// </summary>
        public void Add(IPositionDifference pd) {
            if ((pd == null)) {
                throw new System.ArgumentNullException(nameof(pd));
            }
            this.ThrowIfReadOnly();
            this.shift = ((this.shift == null) 
                        ? pd 
                        : PositionDifference.Add(shift, pd));
        }
        
        public ShiftAndRotateSetup() : 
                base() {
            this.rotation = double.NaN;
            this.scale = double.NaN;
            this.deltaInstrumentHeight = double.NaN;
        }
        
        public ShiftAndRotateSetup(ShiftAndRotateSetup other) : 
                base() {
            this.rotation = double.NaN;
            this.scale = double.NaN;
            this.deltaInstrumentHeight = double.NaN;
            this.CloneFrom(other);
        }
        
        public ISetup RotationOrigin {
            get {
                return this.rotationOrigin;
            }
            set {
                this.ThrowIfReadOnly();
                this.rotationOrigin = value;
            }
        }
        
        public double Rotation {
            get {
                return this.rotation;
            }
            set {
                this.ThrowIfReadOnly();
                this.rotation = value;
            }
        }
        
        public double Scale {
            get {
                return this.scale;
            }
            set {
                this.ThrowIfReadOnly();
                this.scale = value;
            }
        }
        
        public IPositionDifference Shift {
            get {
                return this.shift;
            }
            set {
                this.ThrowIfReadOnly();
                this.shift = value;
            }
        }
        
        public IPositionDifference StationDifference {
            get {
                return this.stationDifference;
            }
            set {
                this.ThrowIfReadOnly();
                this.stationDifference = value;
            }
        }
        
        public double DeltaInstrumentHeight {
            get {
                return this.deltaInstrumentHeight;
            }
            set {
                this.ThrowIfReadOnly();
                this.deltaInstrumentHeight = value;
            }
        }
        
        public bool Equals(ShiftAndRotateSetup other) {
            if (((other == null) 
                        || (other.GetType() != this.GetType()))) {
                return false;
            }
            return ShiftAndRotateSetup.EqualsBuilder.AreEqual(this, other);
        }
        
        public override bool Equals(object obj) {
            return this.Equals((obj as ShiftAndRotateSetup));
        }
        
        public bool Equals(IShiftAndRotateSetup other) {
            return ShiftAndRotateSetupMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode() {
            return ShiftAndRotateSetup.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        /// <summary>
        /// Makes the instance readonly.
        /// </summary>
        /// <returns>Returns the readonly instance.</returns>
        public ShiftAndRotateSetup AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Makes the instance a constant.
        /// </summary>
        /// <returns>Returns the constant instance.</returns>
        public ShiftAndRotateSetup AsConstant() {
            this.MakeConstant();
            return this;
        }
        
        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns>Returns a writable <see cref="ShiftAndRotateSetup"/> instance.</returns>
        public ShiftAndRotateSetup CreateWritableClone() {
            return new ShiftAndRotateSetup(this);
        }
        
        static ShiftAndRotateSetup() {
            ShiftAndRotateSetup.EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<ShiftAndRotateSetup>()
                .Include<ISetup>(x => x.RotationOrigin)
                .Include<double>(x => x.Rotation)
                .Include<double>(x => x.Scale)
                .Include<IPositionDifference>(x => x.Shift)
                .Include<IPositionDifference>(x => x.StationDifference)
                .Include<double>(x => x.DeltaInstrumentHeight)
                .Compile();
            ShiftAndRotateSetup.HashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<ShiftAndRotateSetup>()
                .Include<ISetup>(x => x.RotationOrigin)
                .Include<double>(x => x.Rotation)
                .Include<double>(x => x.Scale)
                .Include<IPositionDifference>(x => x.Shift)
                .Include<IPositionDifference>(x => x.StationDifference)
                .Include<double>(x => x.DeltaInstrumentHeight)
                .Compile();
        }
    }
}
