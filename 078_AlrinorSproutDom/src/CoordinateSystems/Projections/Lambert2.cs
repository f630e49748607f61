using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    /// <summary>
    /// A class representing the Lambert 2 Conformal Conic Projection.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Lambert2Metadata))]
    public sealed class Lambert2 : ProjectionParam, ILambert2
    {
        #region Private and Internal

        private static EqualsBuilder<Lambert2> EqualsBuilder;
        private static HashCodeBuilder<Lambert2> HashCodeBuilder;

        [DataMember(Name = "fe")] // FalseEasting
        private double falseE;
        [DataMember(Name = "fn")] // FalseNorthing
        private double falseN;
        [DataMember(Name = "p0")] // LatitudeOfProjectionCenter
        private double phi0;
        [DataMember(Name = "p1")] // LatitudeOnPositiveY
        private double phi1;
        [DataMember(Name = "p2")] // LatitudeOnNegativeY
        private double phi2;
        [DataMember(Name = "l0")] // LongitudeOfProjectionCenter
        private double lambda0;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiates a new Lambert2 object.
        /// </summary>
        public Lambert2()
        {
        }

        /// <summary>
        /// Instantiates a new Lambert2 object from another Lambert2 object.
        /// </summary>
        /// <param name="other"> An existing Lambert2 instance to base the new one on. </param> 
        public Lambert2(Lambert2 other)
        {
            CloneFrom(other);
        }

        #endregion

        #region Domain Properties - Canonical (Serialized and read/write if not read-only)

        /// <summary> Set/get the 'False Easting'. </summary>
        public double FalseE
        {
            get
            {
                return this.falseE;
            }

            set
            {
                ThrowIfReadOnly();
                this.falseE = value;
            }
        }

        /// <summary> Set/get the 'False Northing'. </summary>
        public double FalseN
        {
            get
            {
                return this.falseN;
            }

            set
            {
                ThrowIfReadOnly();
                this.falseN = value;
            }
        }

        /// <summary> Set/get the 'Latitude OfProjection Center'. </summary>
        public double Phi0
        {
            get
            {
                return this.phi0;
            }

            set
            {
                ThrowIfReadOnly();
                this.phi0 = value;
            }
        }

        /// <summary> Set/get the 'Latitude on positive Y' for two standard parallel Lambert2 Projection. </summary>
        public double Phi1
        {
            get
            {
                return this.phi1;
            }

            set
            {
                ThrowIfReadOnly();
                this.phi1 = value;
            }
        }

        /// <summary> Set/get the 'Latitude on negative Y' for two standard parallel Lambert2 Projection. </summary>
        public double Phi2
        {
            get
            {
                return this.phi2;
            }

            set
            {
                ThrowIfReadOnly();
                this.phi2 = value;
            }
        }

        /// <summary> Set/get the 'Longitude OfProjection Center'. </summary>
        public double Lambda0
        {
            get
            {
                return this.lambda0;
            }

            set
            {
                ThrowIfReadOnly();
                this.lambda0 = value;
            }
        }

        #endregion
        #region Domain Equality

        /// <summary> If the Lambert2 is equal to the other Lambert2. </summary>
        /// <param name="other"> The other Lambert2 to compare to this Lambert2.  It is safe if unable to cast to Lambert2 object. </param>
        /// <returns> If same return true.  Otherwise false. </returns>
        public bool Equals(Lambert2 other)
        { 
            return base.Equals((ProjectionParam)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary> If object obj equals this Lambert2. </summary>
        /// <param name="obj"> The object to compare to this Lambert2.  It is safe if unable to cast to Lambert2 object. </param>
        /// <returns> If same return true.  Otherwise false. </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Lambert2);
        }

        /// <summary> If the other ILambert2 is the same type and value of this Lambert2. </summary>
        /// <param name="other"> The other ILambert2 to compare to this Lambert2.  It is safe if unable to cast to ILambert2 object. </param>
        /// <returns> If same return true.  Otherwise false. </returns>
        public bool Equals(ILambert2 other)
        { 
            return Lambert2Metadata.AreEqual(this, other);
        }

        /// <summary> Gets the hash code of this Lambert2. </summary>
        /// <returns> The Hash code of this Lambert2 object. </returns>
        public override int GetHashCode()
        { 
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion

        #region Domain Read Only and Constant and Cloneable

        /// <summary> Make ourself read-only. </summary>
        /// <returns> This object, now read-only. </returns>
        public Lambert2 AsReadOnly()
        { 
            MakeReadOnly();
            return this;
        }

        /// <summary> Make ourself constant. </summary>
        /// <returns> This object, now constant. </returns>
        public Lambert2 AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary> Create a new writable clone of this object. </summary>
        /// <returns> A new writable clone of this object. </returns>
        public Lambert2 CreateWritableClone()
        {
            return new Lambert2(this);
        }
        #endregion

        static Lambert2()
        {
            EqualsBuilder<Lambert2> equalsBuilder = new EqualsBuilder<Lambert2>();
            HashCodeBuilder<Lambert2> hashCodeBuilder = new HashCodeBuilder<Lambert2>();

            // Canonical Properties (serialized and readwrite if not readonly)
            equalsBuilder = equalsBuilder.IncludeWithPrecision(x => x.FalseE, 12);
            hashCodeBuilder = hashCodeBuilder.IncludeWithPrecision(x => x.FalseE, 12);
            equalsBuilder = equalsBuilder.IncludeWithPrecision(x => x.FalseN, 12);
            hashCodeBuilder = hashCodeBuilder.IncludeWithPrecision(x => x.FalseN, 12);
            equalsBuilder = equalsBuilder.Include(x => x.Phi0);
            hashCodeBuilder = hashCodeBuilder.Include(x => x.Phi0);
            equalsBuilder = equalsBuilder.Include(x => x.Phi1);
            hashCodeBuilder = hashCodeBuilder.Include(x => x.Phi1);
            equalsBuilder = equalsBuilder.Include(x => x.Phi2);
            hashCodeBuilder = hashCodeBuilder.Include(x => x.Phi2);
            equalsBuilder = equalsBuilder.Include(x => x.Lambda0);
            hashCodeBuilder = hashCodeBuilder.Include(x => x.Lambda0);

            EqualsBuilder = equalsBuilder.Compile();
            HashCodeBuilder = hashCodeBuilder.Compile();
        }
    
    }
}
