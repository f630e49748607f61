using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	/// <summary>
	/// Defines <c>GNSSPositionViewModel</c>.
	/// </summary>
	[MetadataTypeAttribute(typeof(GNSSPositionMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class GNSSPositionViewModel : GNSSBaselineViewModel, Alrinor.Sprout.Dom.Gnss.IGNSSPosition
	{
		private IAbstractPoint abstractPoint;
		private System.String ambiguityStatus;
		private System.String ephemerisType;
		private System.String frequency;
		private System.String fromStationId;
		private System.Boolean hasObservationStatistics;
		private System.String ionosphericModel;
		private System.String occupationMode;
		private System.String pointId;
		private System.String pointRole;
		private System.String satelliteSystem;
		private System.String solutionKind;
		private System.String solutionType;
		private Alrinor.Sprout.Dom.ITechnicalPoint sourcePoint;
		private System.String storedStatus;
		private Alrinor.Sprout.Dom.ITechnicalPoint targetPoint;
		private System.String troposphericModel;
		private System.Int32 positionId;
		private System.Double x;
		private System.Double y;
		private System.Double z;

		/// <summary>
		///	Initializes a new instance of the <see cref="GNSSPositionViewModel"/> class.
		/// </summary>
		public GNSSPositionViewModel(GNSSPosition boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new System.ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="GNSSPositionViewModel"/> class.
		/// </summary> 
		protected GNSSPositionViewModel()		
		{
			this.x = double.NaN;
			this.y = double.NaN;
			this.z = double.NaN;
		}

		/// <summary>
		/// Gets or sets the PositionId of this instance.
		/// </summary>
		public Int32 PositionId
		{
			get { return this.positionId; }
			set
			{
				if (!System.Object.Equals(value, this.positionId))
				{
					this.positionId = value;
					this.RaisePropertyChangedEvent("PositionId");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the X of this instance.
		/// </summary>
        public Double X
		{
			get { return this.x; }
			set
			{
				if (!System.Object.Equals(value, this.x))
				{
					this.x = value;
					this.RaisePropertyChangedEvent("X");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Y of this instance.
		/// </summary>
        public Double Y
		{
			get { return this.y; }
			set
			{
				if (!System.Object.Equals(value, this.y))
				{
					this.y = value;
					this.RaisePropertyChangedEvent("Y");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Z of this instance.
		/// </summary>
        public Double Z
		{
			get { return this.z; }
			set
			{
				if (!System.Object.Equals(value, this.z))
				{
					this.z = value;
					this.RaisePropertyChangedEvent("Z");
				}
			}
		}
		public bool Equals(IGNSSPosition other)
		{
			return GNSSPositionMetadata.AreEqual((IGNSSPosition)this, (IGNSSPosition)other);
		}
            
		public IAbstractPoint AbstractPoint {
			get {
				return abstractPoint;
			}
			set {
				if (object.Equals(abstractPoint, value))
				{
					return;
				}
				abstractPoint = value;
				RaisePropertyChangedEvent("AbstractPoint");
			}
		}

		public string AmbiguityStatus {
			get {
				return ambiguityStatus;
			}
			set {
				if (string.Equals(ambiguityStatus, value))
				{
					return;
				}
				ambiguityStatus = value;
				base.RaisePropertyChangedEvent("AmbiguityStatus");
			}
		}

		public string EphemerisType {
			get {
				return ephemerisType;
			}
			set {
				if (string.Equals(ephemerisType, value))
				{
					return;
				}
				ephemerisType = value;
				RaisePropertyChangedEvent("EphemerisType");
			}
		}

		public string Frequency {
			get {
				return frequency;
			}
			set {
				if (string.Equals(frequency, value))
				{
					return;
				}
				frequency = value;
				RaisePropertyChangedEvent("Frequency");
			}
		}

		public string FromStationId {
			get {
				return fromStationId;
			}
			set {
				if (string.Equals(fromStationId, value))
				{
					return;
				}
				fromStationId = value;
				RaisePropertyChangedEvent("FromStationId");
			}
		}

		public bool HasObservationStatistics {
			get {
				return hasObservationStatistics;
			}
			set {
				if (hasObservationStatistics != value)
				{
					hasObservationStatistics = value;
					RaisePropertyChangedEvent("HasObservationStatistics");
				}
			}
		}

		public bool IsPositionGroup {
			get {
				return GNSSPositionExtensions.IsPositionGroup(this);
			}
		}

		public string IonosphericModel {
			get {
				return ionosphericModel;
			}
			set {
				if (string.Equals(ionosphericModel, value))
				{
					return;
				}
				ionosphericModel = value;
				base.RaisePropertyChangedEvent("IonosphericModel");
			}
		}

		public string OccupationMode {
			get {
				return occupationMode;
			}
			set {
				if (string.Equals(occupationMode, value))
				{
					return;
				}
				occupationMode = value;
				RaisePropertyChangedEvent("OccupationMode");
			}
		}

		public string PointId {
			get {
				return pointId;
			}
			set {
				if (string.Equals(pointId, value))
				{
					return;
				}
				pointId = value;
				RaisePropertyChangedEvent("PointId");
			}
		}

		public string PointRole {
			get {
				return pointRole;
			}
			set {
				if (string.Equals(pointRole, value))
				{
					return;
				}
				pointRole = value;
				base.RaisePropertyChangedEvent("PointRole");
			}
		}

		public string SatelliteSystem {
			get {
				return satelliteSystem;
			}
			set {
				if (string.Equals(satelliteSystem, value))
				{
					return;
				}
				satelliteSystem = value;
				base.RaisePropertyChangedEvent("SatelliteSystem");
			}
		}

		public string SolutionKind {
			get {
				return solutionKind;
			}
			set {
				if (string.Equals(solutionKind, value))
				{
					return;
				}
				solutionKind = value;
				RaisePropertyChangedEvent("SolutionKind");
			}
		}

		public string SolutionType {
			get {
				return solutionType;
			}
			set {
				if (string.Equals(solutionType, value))
				{
					return;
				}
				solutionType = value;
				RaisePropertyChangedEvent("SolutionType");
			}
		}

		public override ITechnicalPoint SourceTechnicalPoint {
			get {
				return sourcePoint;
			}
			set {
				if (System.Object.Equals(sourcePoint, value))
				{
					return;
				}
				sourcePoint = value;
				RaisePropertyChangedEvent("SourceTechnicalPoint");
			}
		}

		public string StoredStatus {
			get {
				return storedStatus;
			}
			set {
				if (string.Equals(storedStatus, value))
				{
					return;
				}
				storedStatus = value;
				base.RaisePropertyChangedEvent("StoredStatus");
			}
		}

		public override ITechnicalPoint TargetTechnicalPoint {
			get {
				return targetPoint;
			}
			set {
				if (System.Object.Equals(targetPoint, value))
				{
					return;
				}
				targetPoint = value;
				base.RaisePropertyChangedEvent("TargetTechnicalPoint");
			}
		}

		public string TroposphericModel {
			get {
				return troposphericModel;
			}
			set {
				if (string.Equals(troposphericModel, value))
				{
					return;
				}
				troposphericModel = value;
				base.RaisePropertyChangedEvent("TroposphericModel");
			}
		}
	}
}
