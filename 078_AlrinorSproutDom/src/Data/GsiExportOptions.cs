using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Options to configure GSI export functionality.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(GsiExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GsiExportOptions : DomainObject, IGsiExportOptions, IDataOptions, IMetadataProvider, IEquatable<IGsiExportOptions>, IEquatable<GsiExportOptions>
    {
        #region Static Helper
        private static EqualsBuilder<GsiExportOptions> EqualsBuilder;
        private static HashCodeBuilder<GsiExportOptions> HashCodeBuilder;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of GsiExportOptions.
        /// </summary>
        public GsiExportOptions()
        {
            this.versionKind = GsiVersionKind.Version16;
            this.formatKind = GsiFormatKind.Points;
            this.adjustSlopeDistanceByGeometricPpm = true;
            this.includeSignOfCodingInformation = true;
            this.pointRoleCategories = new List<PointRoleCategory>();
        }

        /// <summary>
        /// Initializes a new, writable instance of GsiExportOptions as a clone of the specified GsiExportOptions.
        /// </summary>
        ///<param name="other">GsiExportOptions to be cloned.</param>
        public GsiExportOptions(GsiExportOptions other)
            : this()
            { CloneFrom(other); }

        #endregion
        #region IGsiExportOptions Members

        [DataMember(Name="vk")]
        private GsiVersionKind versionKind;
        /// <summary>
        /// GSI version.
        /// </summary>
        public GsiVersionKind VersionKind
        {
            get
                { return this.versionKind; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.versionKind = value;
                }
        }

        [DataMember(Name="fk")]
        private GsiFormatKind formatKind;
        /// <summary>
        /// GSI format kind.
        /// </summary>
        public GsiFormatKind FormatKind
        {
            get
                { return this.formatKind; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.formatKind = value;
                }
        }

        [DataMember(Name="asd")]
        private bool adjustSlopeDistanceByGeometricPpm;
        /// <summary>
        /// Adjust slope distance by geometric ppm value.
        /// </summary>
        public bool AdjustSlopeDistanceByGeometricPpm
        {
            get
                { return this.adjustSlopeDistanceByGeometricPpm; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.adjustSlopeDistanceByGeometricPpm = value;
                }
        }

        [DataMember(Name="isci")]
        private bool includeSignOfCodingInformation;
        /// <summary>
        /// Include sign of coding.
        /// </summary>
        public bool IncludeSignOfCodingInformation
        {
            get
                { return this.includeSignOfCodingInformation; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.includeSignOfCodingInformation = value;
                }
        }

        [DataMember(Name="prc")]
        private List<PointRoleCategory> pointRoleCategories;
        public List<PointRoleCategory> PointRoleCategories
        {
            get { return this.pointRoleCategories; }
            private set { this.ThrowIfReadOnly(); this.pointRoleCategories = value; }
        }

        [DataMember(Name="tpc")]
        private List<GsiExportContent> technicalPointContent;
        /// <summary>
        /// technical point content.
        /// </summary>
        public List<GsiExportContent> TechnicalPointContent
        {
            get
                { return this.technicalPointContent; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.technicalPointContent = value;
                }
        }

        [DataMember(Name="tsc")]
        private List<GsiExportContent> tPSInstrumentSetupContent;
        /// <summary>
        /// TPS instrument setup.
        /// </summary>
        public List<GsiExportContent> TPSInstrumentSetupContent
        {
            get
                { return this.tPSInstrumentSetupContent; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.tPSInstrumentSetupContent = value;
                }
        }

        [DataMember(Name="tsoc")]
        private List<GsiExportContent> tPSSetupObservationContent;
        /// <summary>
        /// TPS setup observation.
        /// </summary>
        public List<GsiExportContent> TPSSetupObservationContent
        {
            get
                { return this.tPSSetupObservationContent; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.tPSSetupObservationContent = value;
                }
        }

        [DataMember(Name="tmc")]
        private List<GsiExportContent> tPSMeasurementContent;
        /// <summary>
        /// TPS measurement.
        /// </summary>
        public List<GsiExportContent> TPSMeasurementContent
        {
            get
                { return this.tPSMeasurementContent; }
            
            set
                {
                    this.ThrowIfReadOnly();
                    this.tPSMeasurementContent = value;
                }
        }

        #endregion
        #region Object Overrides

        /// <summary>
        /// Indicates whether a specific GsiExportOptions is equal to this instance.
        /// </summary>
        /// <returns>
        /// true if other and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        /// <param name="other">Another GsiExportOptions to compare to.</param>
        public bool Equals(GsiExportOptions other)
        {
            return (other != null && other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other));
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
        /// </returns>
        ///<param name="obj">The System.Object to compare with the current System.Object.</param>
        public override bool Equals(Object obj)
        {
            return Equals(obj as GsiExportOptions);
        }

        /// <summary>
        /// Indicates whether this object and another specified object are equal.
        /// </summary>
        /// <returns>
        /// true if obj and this object are the same type and represent the same value; otherwise, false.
        /// </returns>
        ///<param name="other">Another System.Object to compare to.</param>
        public bool Equals(IGsiExportOptions other)
        {
            return GsiExportOptionsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns the hashcode for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Makes the current instance of GsiExportOptions read-only.
        /// </summary>
        /// <returns>
        /// The current instance.
        /// </returns>
        public GsiExportOptions AsReadOnly()
        {
            this.MakeReadOnly(); return this;
        }

        /// <summary>
        /// Makes the current instance of GsiExportOptions constant.
        /// </summary>
        /// <returns>
        /// The current instance.
        /// </returns>
        public GsiExportOptions AsConstant()
        {
            this.MakeConstant(); return this;
        }

        /// <summary>
        /// Creates a clone of the current instance.
        /// </summary>
        /// <returns>
        /// Returns a writable clone of the current instance.
        /// </returns>
        public GsiExportOptions CreateWritableClone()
        {
            return new GsiExportOptions(this);
        }

        /// <summary>
        /// Initializes static helper fields.
        /// </summary>
        static GsiExportOptions()
        {
            EqualsBuilder = new EqualsBuilder<GsiExportOptions>()
                    .Include<GsiVersionKind>(x => x.VersionKind)
                    .Include<GsiFormatKind>(x => x.FormatKind)
                    .Include<Boolean>(x => x.AdjustSlopeDistanceByGeometricPpm)
                    .Include<Boolean>(x => x.IncludeSignOfCodingInformation)
                    .Compile();
            HashCodeBuilder = new HashCodeBuilder<GsiExportOptions>()
                    .Include<GsiVersionKind>(x => x.VersionKind)
                    .Include<GsiFormatKind>(x => x.FormatKind)
                    .Include<Boolean>(x => x.AdjustSlopeDistanceByGeometricPpm)
                    .Include<Boolean>(x => x.IncludeSignOfCodingInformation)
                    .Compile();
        }
        #endregion
    }
}
