using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss {
	/// <summary>
	/// Represents a GNSS instrument setup.
	/// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSInstrumentSetupMetadata))]
    public sealed class GNSSInstrumentSetupEntity : SetupEntity, IGNSSInstrumentSetup, IEquatable<GNSSInstrumentSetupEntity> {
        /// <summary>
        /// GNSS setup position.
        /// </summary>
        [DataMember(Name = "SP")]
        private IPosition setupPosition;
        /// <summary>
        /// GNSS setup technical point.
        /// </summary>
        [DataMember(Name = "STP")]
        private ITechnicalPoint setupTechnicalPoint;
        /// <summary>
        /// Source position.
        /// </summary>
        [DataMember(Name = "SRCP")]
        private IPosition sourcePosition;
        /// <summary>
        /// Source technical point.
        /// </summary>
        [DataMember(Name = "SRCTP")]
        private ITechnicalPoint sourceTechnicalPoint;

        /// <summary>
        /// Static <see cref="EqualsBuilder{GNSSInstrumentSetupEntity}"/> instance.
        /// </summary>
        private static EqualsBuilder<GNSSInstrumentSetupEntity> EqualsBuilder;
        /// <summary>
        /// Static <see cref="HashCodeBuilder{GNSSInstrumentSetupEntity}"/> instance.
        /// </summary>
        private static HashCodeBuilder<GNSSInstrumentSetupEntity> HashCodeBuilder;

        /// <inheritdoc cref="IGNSSInstrumentSetup.SetupPosition" />
        public IPosition SetupPosition {
            get {
                var technicalPoint = SetupTechnicalPoint;
                if ((technicalPoint == null) || (technicalPoint.Position == null) || (technicalPoint.Position == setupPosition)) {
                    return setupPosition;
                }
                return setupPosition = technicalPoint.Position;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.SetupTechnicalPoint" />
        public ITechnicalPoint SetupTechnicalPoint {
            get {
                RefreshConsistency();
                return setupTechnicalPoint;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.SourcePosition" />
        public IPosition SourcePosition {
            get {
                return sourcePosition;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.SourceTechnicalPoint" />
        public ITechnicalPoint SourceTechnicalPoint {
            get {
                RefreshConsistency();
                return sourceTechnicalPoint;
            }
        }
        /// <inheritdoc cref="SetupEntity.TechnicalPoint" />
        public override ITechnicalPoint TechnicalPoint {
            get {
                return base.TechnicalPoint;
            }
            set {
                ThrowIfReadOnly();
                if ((value != null) && (value.Position != null)) {
                    if (value.IsSetup()) {
                        setupTechnicalPoint = value;
                        setupPosition = setupTechnicalPoint.Position;
                    }
                    var currentTechnicalPoint = TechnicalPoint;
                    if (currentTechnicalPoint == null) {
                        sourceTechnicalPoint = null;
                        sourcePosition = null;
                    } else if ((currentTechnicalPoint is Entity)
                            && (Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient(this) || !Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient((IMetadataProvider)currentTechnicalPoint))) {
                        if ((value.PointRole != currentTechnicalPoint.PointRole)
                                && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical((IMetadataProvider)value, (IMetadataProvider)sourceTechnicalPoint)) {
                            sourceTechnicalPoint = value;
                            sourcePosition = sourceTechnicalPoint.Position.Clone();
                        }
                    }
                }
                base.TechnicalPoint = value;
            }
        }

        /// <summary>
        /// Copies all the given <see cref="IGNSSInstrumentSetup"/>'s properties not relating to setup, position, or 
        /// accuracy to the given <see cref="IGNSSInstrumentSetup"/>.
        /// </summary>
        /// <param name="src">The source object.</param>
        /// <param name="dst">The destination object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// If either <paramref name="src"/> or <paramref name="dst"/> is <c>null</c>.
        /// </exception>
        public static void Copy(IGNSSInstrumentSetup src, IGNSSInstrumentSetup dst) {
            if (src == null) {
                throw new ArgumentNullException("src");
            }
            if (dst == null) {
                throw new ArgumentNullException("dst");
            }
            dst.DateTime = src.DateTime;
            dst.SetupFlags = src.SetupFlags;
            dst.StartOfOccupation = src.StartOfOccupation;
            dst.OccupationTime = src.OccupationTime;
            dst.OccupationKind = src.OccupationKind;
            dst.OccupationMode = src.OccupationMode;
            dst.AntennaCarrierOffset = src.AntennaCarrierOffset;
            dst.AntennaHeight = src.AntennaHeight;
            dst.AntennaHeightOffset = src.AntennaHeightOffset;
            dst.AntennaHeightKind = src.AntennaHeightKind;
            dst.IsTiltCompensated = src.IsTiltCompensated;
            dst.EventTimeOffset = src.EventTimeOffset;
            dst.PositionReferenceKind = src.PositionReferenceKind;
        }

        /// <summary>
        /// Updates the source technical point to the specified value.
        /// </summary>
        /// <param name="technicalPoint">The new source technical point.</param>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="technicalPoint"/> is <c>null</c>.
        /// </exception>
        /// <remarks>
        /// This method does not update the current <see cref="TechnicalPoint"/> to the new source <paramref name="technicalPoint"/>.
        /// To change the source and the current <see cref="TechnicalPoint"/>, call <see cref="SetupEntity.UpdateTechnicalPoint"/>.
        /// </remarks>
        public void UpdateSourceTechnicalPoint(ITechnicalPoint technicalPoint) {
            if (technicalPoint == null) {
                throw new ArgumentNullException("technicalPoint");
            }
            sourceTechnicalPoint = technicalPoint;
            sourcePosition = sourceTechnicalPoint.Position.Clone();
        }

        /// <summary>
        /// Resets the setup technical point to null.
        /// </summary>
        public void ResetSetupTechnicalPoint() {
            setupTechnicalPoint = null;
        }

        /// <summary>
        /// Resets the source technical point to null.
        /// </summary>
        public void ResetSourceTechnicalPoint() {
            sourceTechnicalPoint = null;
        }

        /// <summary>
        /// Refreshes consistency of the technical point references.
        /// </summary>
        [OnSerializing]
        private void RefreshConsistency(StreamingContext context = new StreamingContext()) {
            var technicalPoint = TechnicalPoint as ITechnicalPoint;
            if (!(technicalPoint is IEntity) || Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient((IMetadataProvider)technicalPoint)) {
                return;
            }
            if ((setupTechnicalPoint != technicalPoint) && technicalPoint.IsSetup()) {
                setupTechnicalPoint = technicalPoint;
            }
            if ((sourceTechnicalPoint == technicalPoint)
                    || !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical((IMetadataProvider)technicalPoint, (IMetadataProvider)sourceTechnicalPoint)) {
                return;
            }
            sourceTechnicalPoint = technicalPoint;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSInstrumentSetupEntity"/> class.
        /// </summary>
        public GNSSInstrumentSetupEntity() {
            antennaCarrierOffset = Double.NaN;
            antennaHeight = Double.NaN;
            antennaHeightOffset = Double.NaN;
            centeringPositionAccuracy = Double.NaN;
            centeringHeightAccuracy = Double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSInstrumentSetupEntity"/> class.
        /// </summary>
        /// <param name="other">The <see cref="GNSSInstrumentSetupEntity"/> to copy.</param>
        public GNSSInstrumentSetupEntity(GNSSInstrumentSetupEntity other) {
            antennaCarrierOffset = Double.NaN;
            antennaHeight = Double.NaN;
            antennaHeightOffset = Double.NaN;
            centeringPositionAccuracy = Double.NaN;
            centeringHeightAccuracy = Double.NaN;
            CloneFrom(other);
        }

        /// <inheritdoc cref="IGNSSInstrumentSetup.StartOfOccupation" />
        public GPSTime StartOfOccupation {
            get {
                return startOfOccupation;
            }
            set {
                ThrowIfReadOnly();
                startOfOccupation = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.OccupationTime" />
        public TimeSpan OccupationTime {
            get {
                return occupationTime;
            }
            set {
                ThrowIfReadOnly();
                occupationTime = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.OccupationKind" />
        public OccupationKind OccupationKind {
            get {
                return occupationKind;
            }
            set {
                ThrowIfReadOnly();
                occupationKind = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.OccupationMode" />
        public OccupationMode OccupationMode {
            get {
                return occupationMode;
            }
            set {
                ThrowIfReadOnly();
                occupationMode = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.AntennaCarrierOffset" />
        public double AntennaCarrierOffset {
            get {
                return antennaCarrierOffset;
            }
            set {
                ThrowIfReadOnly();
                antennaCarrierOffset = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.AntennaHeight" />
        public double AntennaHeight {
            get {
                return antennaHeight;
            }
            set {
                ThrowIfReadOnly();
                antennaHeight = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.AntennaHeightOffset" />
        public double AntennaHeightOffset {
            get {
                return antennaHeightOffset;
            }
            set {
                ThrowIfReadOnly();
                antennaHeightOffset = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.AntennaHeightKind" />
        public AntennaHeightKind AntennaHeightKind {
            get {
                return antennaHeightKind;
            }
            set {
                ThrowIfReadOnly();
                antennaHeightKind = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.IsTiltCompensated" />
        public bool IsTiltCompensated {
            get {
                return isTiltCompensated;
            }
            set {
                ThrowIfReadOnly();
                isTiltCompensated = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.Interval" />
        public IGNSSInterval Interval {
            get {
                return interval;
            }
            set {
                ThrowIfReadOnly();
                interval = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.EventDescriptor" />
        public IGNSSEventDescriptor EventDescriptor {
            get {
                return eventDescriptor;
            }
            set {
                ThrowIfReadOnly();
                eventDescriptor = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.EventTimeOffset" />
        public Int64 EventTimeOffset {
            get {
                return eventTimeOffset;
            }
            set {
                ThrowIfReadOnly();
                eventTimeOffset = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.PositionReferenceKind" />
        public PositionReferenceKind PositionReferenceKind {
            get {
                return positionReferenceKind;
            }
            set {
                ThrowIfReadOnly();
                positionReferenceKind = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.RtkReferenceInfo" />
        public IGNSSRtkReferenceInfo RtkReferenceInfo {
            get {
                return rtkReferenceInfo;
            }
            set {
                ThrowIfReadOnly();
                rtkReferenceInfo = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.RtkRoverInfo" />
        public IGNSSRtkRoverInfo RtkRoverInfo {
            get {
                return rtkRoverInfo;
            }
            set {
                ThrowIfReadOnly();
                rtkRoverInfo = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.AttitudeInfo" />
        public IGNSSAttitudeInfo AttitudeInfo {
            get {
                return attitudeInfo;
            }
            set {
                ThrowIfReadOnly();
                attitudeInfo = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.CenteringPositionAccuracy" />
        public double CenteringPositionAccuracy {
            get {
                return centeringPositionAccuracy;
            }
            set {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                centeringPositionAccuracy = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.CenteringHeightAccuracy" />
        public double CenteringHeightAccuracy {
            get {
                return centeringHeightAccuracy;
            }
            set {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                centeringHeightAccuracy = value;
            }
        }
        /// <inheritdoc cref="IGNSSInstrumentSetup.VRSInfo" />
        public IGNSSVRSInfo VRSInfo {
            get {
                return vRSInfo;
            }
            set {
                ThrowIfReadOnly();
                vRSInfo = value;
            }
        }

        /// <inheritdoc cref="IEquatable{T}.Equals(T)" />
        public bool Equals(GNSSInstrumentSetupEntity other) {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }
        /// <inheritdoc cref="Object.Equals(Object)" />
        public override bool Equals(Object obj) {
            return Equals(obj as GNSSInstrumentSetupEntity);
        }
        /// <inheritdoc cref="IEquatable{T}.Equals(T)" />
        public bool Equals(IGNSSInstrumentSetup other) {
            return GNSSInstrumentSetupMetadata.AreEqual(this, other);
        }
        /// <inheritdoc cref="Object.GetHashCode()" />
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        /// <inheritdoc cref="DomainObject.AsReadOnly()" />
        public GNSSInstrumentSetupEntity AsReadOnly() {
            MakeReadOnly();
            return this;
        }
        /// <inheritdoc cref="DomainObject.AsConstant()" />
        public GNSSInstrumentSetupEntity AsConstant() {
            MakeConstant();
            return this;
        }
        /// <inheritdoc />
        public GNSSInstrumentSetupEntity CreateWritableClone() {
            return new GNSSInstrumentSetupEntity(this);
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static GNSSInstrumentSetupEntity() {
            HashCodeBuilder = new HashCodeBuilder<GNSSInstrumentSetupEntity>()
                .Include(e => e.StartOfOccupation)
                .Include(e => e.OccupationTime)
                .Include(e => e.OccupationKind)
                .Include(e => e.OccupationMode)
                .Include(e => e.AntennaCarrierOffset)
                .Include(e => e.AntennaHeight)
                .Include(e => e.AntennaHeightOffset)
                .Include(e => e.AntennaHeightKind)
                .Include(e => e.IsTiltCompensated)
                .Include(e => e.Interval)
                .Include(e => e.EventDescriptor)
                .Include(e => e.EventTimeOffset)
                .Include(e => e.PositionReferenceKind)
                .Include(e => e.CenteringPositionAccuracy)
                .Include(e => e.CenteringHeightAccuracy)
                .Include(e => e.VRSInfo)
                .Compile();
            EqualsBuilder = new EqualsBuilder<GNSSInstrumentSetupEntity>()
                .Include(e => e.StartOfOccupation)
                .Include(e => e.OccupationTime)
                .Include(e => e.OccupationKind)
                .Include(e => e.OccupationMode)
                .Include(e => e.AntennaCarrierOffset)
                .Include(e => e.AntennaHeight)
                .Include(e => e.AntennaHeightOffset)
                .Include(e => e.AntennaHeightKind)
                .Include(e => e.IsTiltCompensated)
                .Include(e => e.Interval)
                .Include(e => e.EventDescriptor)
                .Include(e => e.EventTimeOffset)
                .Include(e => e.PositionReferenceKind)
                .Include(e => e.CenteringPositionAccuracy)
                .Include(e => e.CenteringHeightAccuracy)
                .Include(e => e.VRSInfo)
                .Compile();
        }

        /// <summary>
        /// GPS start time of occupation.
        /// </summary>
        [DataMember(Name = "so")]
        private GPSTime startOfOccupation;
        /// <summary>
        /// Occupation time.
        /// </summary>
        [DataMember(Name = "ot")]
        private TimeSpan occupationTime;
        /// <summary>
        /// Occupation kind.
        /// </summary>
        [DataMember(Name = "ok")]
        private OccupationKind occupationKind;
        /// <summary>
        /// Occupation mode.
        /// </summary>
        [DataMember(Name = "om")]
        private OccupationMode occupationMode;
        /// <summary>
        /// Antenna carrier offset from mark center.
        /// </summary>
        [DataMember(Name = "co")]
        private double antennaCarrierOffset;
        /// <summary>
        /// Antenna height or slant distance (when height kind is <see cref="AntennaHeightKind.Slant"/>).
        /// </summary>
        [DataMember(Name = "ah")]
        private double antennaHeight;
        /// <summary>
        /// Vertical antenna height offset.
        /// </summary>
        [DataMember(Name = "aho")]
        private double antennaHeightOffset;
        /// <summary>
        /// Antenna height kind.
        /// </summary>
        [DataMember(Name = "ahk")]
        private AntennaHeightKind antennaHeightKind;
        /// <summary>
        /// Flag whether tilt compensation was active.
        /// </summary>
        [DataMember(Name = "tc")]
        private bool isTiltCompensated;
        /// <summary>
        /// GNSS measurement interval.
        /// </summary>
        [DataMember(Name = "I")]
        private IGNSSInterval interval;
        /// <summary>
        /// GNSS event descriptor.
        /// </summary>
        [DataMember(Name = "ED")]
        private IGNSSEventDescriptor eventDescriptor;
        /// <summary>
        /// GNSS event time offset.
        /// </summary>
        [DataMember(Name = "eto")]
        private Int64 eventTimeOffset;
        /// <summary>
        /// Position reference kind.
        /// </summary>
        [DataMember(Name = "pr")]
        private PositionReferenceKind positionReferenceKind;
        /// <summary>
        /// GNSS rapid or backup reference station info.
        /// </summary>
        [DataMember(Name = "rei")]
        private IGNSSRtkReferenceInfo rtkReferenceInfo;
        /// <summary>
        /// GNSS rover info.
        /// </summary>
        [DataMember(Name = "roi")]
        private IGNSSRtkRoverInfo rtkRoverInfo;
        /// <summary>
        /// GNSS attitude info.
        /// </summary>
        [DataMember(Name = "ai")]
        private IGNSSAttitudeInfo attitudeInfo;
        /// <summary>
        /// The centering position accuracy.
        /// </summary>
        [DataMember(Name = "cpa")]
        private Double centeringPositionAccuracy;
        /// <summary>
        /// The centering height accuracy.
        /// </summary>
        [DataMember(Name = "cha")]
        private Double centeringHeightAccuracy;
        /// <summary>
        /// GNSS VRS info.
        /// </summary>
        [DataMember(Name = "vrsi")]
        private IGNSSVRSInfo vRSInfo;
    }
}
