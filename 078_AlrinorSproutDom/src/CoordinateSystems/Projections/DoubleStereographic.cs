using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{ 

    /// <summary>
    /// Double Stereographic projection definition.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(DoubleStereographicMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class DoubleStereographic : ProjectionParam, IDoubleStereographic, IEquatable<IDoubleStereographic>, IEquatable<DoubleStereographic>
    {
        #region Constructors & Destructor
        public DoubleStereographic()
        {
        }

        public DoubleStereographic(DoubleStereographic other)
        {
            this.CloneFrom(other);
        }

        #endregion

        #region Public Properties

        public double FalseE
        {
            get { return this.falseE; }
            set
            {
                this.ThrowIfReadOnly();
                this.falseE = value;
            }
        }

        public double FalseN
        {
            get { return this.falseN; }
            set
            {
                this.ThrowIfReadOnly();
                this.falseN = value;
            }
        }

        public double Phi0
        {
            get { return this.phi0; }
            set
            {
                this.ThrowIfReadOnly();
                this.phi0 = value;
            }
        }

        public double Lambda0
        {
            get { return this.lambda0; }
            set
            {
                this.ThrowIfReadOnly();
                this.lambda0 = value;
            }
        }

        public double Scale
        {
            get { return this.scale; }
            set
            {
                this.ThrowIfReadOnly();
                this.scale = value;
            }
        }

        #endregion

        #region Public methods

        public bool Equals(DoubleStereographic other)
        {
            if (base.Equals((ProjectionParam)other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as DoubleStereographic);
        }

        public bool Equals(IDoubleStereographic other)
        {
            return DoubleStereographicMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public DoubleStereographic AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        public DoubleStereographic AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        public DoubleStereographic CreateWritableClone()
        {
            return new DoubleStereographic(this);
        }
        #endregion

        #region Static Fields

        private static readonly EqualsBuilder<DoubleStereographic> EqualsBuilder = new EqualsBuilder<DoubleStereographic>().IncludeWithPrecision(se => se.FalseE, 12).IncludeWithPrecision(se => se.FalseN, 12).Include(se => se.Phi0).Include(se => se.Lambda0).IncludeWithPrecision(se => se.Scale, 12).Compile();

        private static readonly HashCodeBuilder<DoubleStereographic> HashCodeBuilder = new HashCodeBuilder<DoubleStereographic>().IncludeWithPrecision(se => se.FalseE, 12).IncludeWithPrecision(se => se.FalseN, 12).Include(se => se.Phi0).Include(se => se.Lambda0).IncludeWithPrecision(se => se.Scale, 12).Compile();

        #endregion

        #region Fields

        [DataMember(Name = "fe")]
        private double falseE = 0.0;

        [DataMember(Name = "fn")]
        private double falseN = 0.0;

        [DataMember(Name = "p0")]
        private double phi0 = 0.0;

        [DataMember(Name = "l0")]
        private double lambda0 = 0.0;

        [DataMember(Name = "s")]
        private double scale = 0.0;

        #endregion
    }
}
