using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// Traverse Setup
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSTraverseSetupMetadata))]
    public sealed class TPSTraverseSetup : DomainObject, ITPSTraverseSetup,
       IMetadataProvider, IEquatable<ITPSTraverseSetup>, IEquatable<TPSTraverseSetup>
    {
        #region --- Factory and Framework Members ---
        private static readonly EqualsBuilder<TPSTraverseSetup> EqualsBuilder =
            new EqualsBuilder<TPSTraverseSetup>()
            .Include(o => o.InstrumentSetup)
            .Include(o => o.Foresight)
            .Include(o => o.Backsight)
            .Include(o => o.Result)
            .Include(o => o.StationSource)
            .Include(o => o.StationPosition)
            .Include(o => o.StationOrientationAzimuthSource)
            .Include(o => o.StationOrientationAzimuth)
            .Compile();

        private static readonly HashCodeBuilder<TPSTraverseSetup> HashCodeBuilder =
            new HashCodeBuilder<TPSTraverseSetup>()
            .Include(o => o.InstrumentSetup)
            .Include(o => o.Foresight)
            .Include(o => o.Backsight)
            .Include(o => o.Result)
            .Include(o => o.StationSource)
            .Include(o => o.StationPosition)
            .Include(o => o.StationOrientationAzimuthSource)
            .Include(o => o.StationOrientationAzimuth)
            .Compile();
        #endregion

        #region --- Fields ---
        [DataMember(Name = "IS")]
        private ITPSInstrumentSetup instrumentSetup;

        [DataMember(Name = "FS")]
        private ITPSMeasurement foresight;

        [DataMember(Name = "BS")]
        private ITPSMeasurement backsight;

        [DataMember(Name = "R")]
        private ITPSTraverseSetupResult result;

        [DataMember(Name = "SS")]
        private ITechnicalPoint stationSource;

        [DataMember(Name = "SP")]
        private IPosition stationPosition;

        [DataMember(Name = "oas")]
        private OrientationAzimuthSource stationOrientationAzimuthSource;

        [DataMember(Name = "oa")]
        private double stationOrientationAzimuth;
        #endregion

        /// <summary>
        /// Default constructor for TPSTraverseSetup
        /// </summary>
        public TPSTraverseSetup()
        {
            // Initialize fields with non-default values
            stationOrientationAzimuth = double.NaN;
        }

        /// <summary>
        /// Copy constructor for TPSTraverseSetup
        /// </summary>
        /// <param name="other">Instance of TPSTraverseSetup to copy</param>
        public TPSTraverseSetup(TPSTraverseSetup other)
        {
            // Initialize fields with non-default values
            stationOrientationAzimuth = double.NaN;
            CloneFrom(other);
        }

        #region --- Properties ---
        
        /// <summary>
        /// Instrument setup and alignment
        /// </summary>
        public ITPSInstrumentSetup InstrumentSetup
        {
            get { return instrumentSetup; }
            set { ThrowIfReadOnly(); instrumentSetup = value; }
        }

        /// <summary>
        /// Foresight measurement
        /// </summary>
        public ITPSMeasurement Foresight
        {
            get { return foresight; }
            set { ThrowIfReadOnly(); foresight = value; }
        }

        /// <summary>
        /// Backsight measurement
        /// </summary>
        public ITPSMeasurement Backsight
        {
            get { return backsight; }
            set { ThrowIfReadOnly(); backsight = value; }
        }

        /// <summary>
        /// Measurement result of Traverse Setup
        /// </summary>
        public ITPSTraverseSetupResult Result
        {
            get { return result; }
            set { ThrowIfReadOnly(); result = value; }
        }

        /// <summary>
        /// Station source that has a measured position
        /// </summary>
        public ITechnicalPoint StationSource
        {
            get { return stationSource; }
            set { ThrowIfReadOnly(); stationSource = value; }
        }

        /// <summary>
        /// Station position
        /// </summary>
        public IPosition StationPosition
        {
            get { return stationPosition; }
            set { ThrowIfReadOnly(); stationPosition = value; }
        }

        /// <summary>
        /// Source of station orientation azimuth
        /// </summary>
        public OrientationAzimuthSource StationOrientationAzimuthSource
        {
            get { return stationOrientationAzimuthSource; }
            set { ThrowIfReadOnly(); stationOrientationAzimuthSource = value; }
        }

        /// <summary>
        /// Horizontal angle measured for orientation
        /// </summary>
        public double StationOrientationAzimuth
        {
            get { return stationOrientationAzimuth; }
            set
            {
                ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, -2 * System.Math.PI, 2 * System.Math.PI);
                stationOrientationAzimuth = value;
            }
        }
        #endregion

        #region --- Framework ---
        
        /// <summary>
        /// Determines whether this TPSTraverseSetup and another TPSTraverseSetup have the same value.
        /// </summary>
        /// <param name="other">TPSTraverseSetup to test for value equality with this TPSTraverseSetup</param>
        /// <returns>true if other has the same values as this TPSTraverseSetup; false if the values differ or other is null</returns>
        /// <remarks>
        /// Note that this operation also matches the runtime type of instances.
        /// </remarks>
        public bool Equals(TPSTraverseSetup other)
        {
            if (other == null)
                return false;

            if (other.GetType() != GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current TPSTraverseSetup instance.
        /// </summary>
        /// <param name="obj">Object to compare to the current TPSTraverseSetup instance</param>
        /// <returns>true if the specified Object is a equal to the current TPSTraverseSetup instance; otherwise, false</returns>
        /// <remarks>
        /// Note that this operation also matches the values and runtime types of instances.
        /// </remarks>
        public override bool Equals(object obj)
        {
            return Equals(obj as TPSTraverseSetup);
        }

        /// <summary>
        /// Determines whether this TPSTraverseSetup and another ITPSTraverseSetup instance have the same values.
        /// </summary>
        /// <param name="other">ITPSTraverseSetup to test for value equality with this TPSTraverseSetup instance</param>
        /// <returns>true if other has the same values as this TPSTraverseSetup instance; else false</returns>
        /// <remarks>
        /// Note that this operation ignores runtime types.
        /// </remarks>
        public bool Equals(ITPSTraverseSetup other)
        {
            return TPSTraverseSetupMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for the current TPSTraverseSetup instance.
        /// </summary>
        /// <returns>A hash code for the current TPSTraverseSetup instance</returns>
        /// <remarks>
        /// Note that this operation is affected by runtime type.
        /// </remarks>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Makes this TPSTraverseSetup instance read-only and returns it.
        /// </summary>
        public TPSTraverseSetup AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this TPSTraverseSetup instance deeply frozen and returns it.
        /// </summary>
        public TPSTraverseSetup AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Returns a deep writable clone of this TPSTraverseSetup.
        /// </summary>
        public TPSTraverseSetup CreateWritableClone()
        {
            return new TPSTraverseSetup(this);
        }
        #endregion
    }
}
