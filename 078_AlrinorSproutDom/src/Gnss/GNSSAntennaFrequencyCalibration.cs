using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [MetadataType(typeof(GNSSAntennaFrequencyCalibrationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class GNSSAntennaFrequencyCalibration : DomainObject, IGNSSAntennaFrequencyCalibration
    {
        #region Constructors

        public GNSSAntennaFrequencyCalibration()
        {
            north = double.NaN;
            east = double.NaN;
            up = double.NaN;
        }
        #endregion

        #region Properties

        public double North
        {
            get => north;

            set
            {
                ThrowIfReadOnly();

                north = value;

            }
        }

        [DataMember(Name = "n")]
        private double north;

        public double East
        {
            get => east;

            set
            {
                ThrowIfReadOnly();

                east = value;

            }
        }

        [DataMember(Name = "e")]
        private double east;

        public double Up
        {
            get => up;

            set
            {
                ThrowIfReadOnly();

                up = value;

            }
        }

        [DataMember(Name = "u")]
        private double up;

        public double[,] Corrections
        {
            get => corrections;

            set
            {
                ThrowIfReadOnly();

                corrections = value;

            }
        }

        [DataMember(Name = "c")]
        private double[,] corrections;

        #endregion

        #region Equality
        public bool Equals(GNSSAntennaFrequencyCalibration other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSAntennaFrequencyCalibration);
        }
        public bool Equals(IGNSSAntennaFrequencyCalibration other)
        {
            return GNSSAntennaFrequencyCalibrationMetadata.AreEqual(this, other);
        }

        private static readonly EqualsBuilder<GNSSAntennaFrequencyCalibration> EqualsBuilder = new
            EqualsBuilder<GNSSAntennaFrequencyCalibration>()
            .Include(_ => _.North)
            .Include(_ => _.East)
            .Include(_ => _.Up)
            .Include(_ => _.Corrections)
        .Compile();

        #endregion

        #region Hashing

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        private static readonly HashCodeBuilder<GNSSAntennaFrequencyCalibration> HashCodeBuilder = new
            HashCodeBuilder<GNSSAntennaFrequencyCalibration>()
            .Include(_ => _.North)
            .Include(_ => _.East)
            .Include(_ => _.Up)
            .Include(_ => _.Corrections)
        .Compile();

        #endregion

        #region ReadOnly / Writable

        public GNSSAntennaFrequencyCalibration AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public GNSSAntennaFrequencyCalibration AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GNSSAntennaFrequencyCalibration(GNSSAntennaFrequencyCalibration other)
            : this()
        {
            this.CloneFrom(other);
        }

        public GNSSAntennaFrequencyCalibration CreateWritableClone()
        {
            return new GNSSAntennaFrequencyCalibration(this);
        }
        #endregion
    }
}
