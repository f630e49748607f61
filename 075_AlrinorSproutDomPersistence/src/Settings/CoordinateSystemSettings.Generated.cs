#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
	using System;
	using System.CodeDom.Compiler;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Utility;
	using MetaData = Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettingsMetadata;

	/// <summary>
	/// Settings for coordinate system preferences.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")] 
	[Serializable]
	[Alrinor.Sprout.Model.MetadataType(typeof(CoordinateSystemSettingsMetadata))]
	public class CoordinateSystemSettings : Alrinor.Sprout.Model.DomainObject, ICoordinateSystemSettings, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<ICoordinateSystemSettings>, IEquatable<CoordinateSystemSettings>
	{
		/// <summary>
		/// Gets or sets a value indicating how to display coordinate values.
		/// </summary>
		[DataMember(Name = "cd")]
		CoordinateDisplay coordinateDisplay;
		/// <summary>
		/// Gets or sets a value indicating whether easting is displayed before northing, or vice-versa.
		/// </summary>
		[DataMember(Name = "co")]
		CoordinateOrder coordinateOrder;
		/// <summary>
		/// Gets or sets a value indicating the coordinate representation to use.
		/// </summary>
		[DataMember(Name = "cs")]
		CoordinateSystemKind coordinateSystem;
		/// <summary>
		/// Gets or sets a value indicating the geodetic datum to report coordinates in.
		/// </summary>
		[DataMember(Name = "gd")]
		GeodeticDatumKind geodeticDatum;
		/// <summary>
		/// Gets or sets a value indicating the height to display for projection coordinate representations.
		/// </summary>
		[DataMember(Name = "hk")]
		HeightKind heightKind;
		/// <summary>
		/// Gets or sets a value indicating whether or not to display local cartesian coordinates.
		/// </summary>
		[DataMember(Name = "slc")]
		bool showLocalCartesian;
		/// <summary>
		/// Gets or sets a value indicating whether or not to display local geodetic coordinates.
		/// </summary>
		[DataMember(Name = "slg")]
		bool showLocalGeodetic;
		/// <summary>
		/// Gets or sets a value indicating whether or not to display WGS84 cartesian coordinates.
		/// </summary>
		[DataMember(Name = "swc")]
		bool showWGS84Cartesian;
		/// <summary>
		/// Gets or sets a value indicating whether or not to display WGS84 geodetic coordinates.
		/// </summary>
		[DataMember(Name = "swg")]
		bool showWGS84Geodetic;
		/// <summary>
		/// Gets or sets the shift applied to the plane rectangular (project) coordinate system easting coordinate.
		/// </summary>
		[DataMember(Name = "pces")]
		double projectCoordinatesEastingShift;
		/// <summary>
		/// Gets or sets the shift applied to the plane rectangular (project) coordinate system northing coordinate.
		/// </summary>
		[DataMember(Name = "pcns")]
		double projectCoordinatesNorthingShift;
		/// <summary>
		/// Gets or sets the averageCombinedFactor when projecting project coordinates.
		/// </summary>
		[DataMember(Name = "acf")]
		double averageCombinedFactor;
		/// <summary>
		/// Gets or sets the projectionScaleFactor when projecting project coordinates.
		/// </summary>
		[DataMember(Name = "psf")]
		double projectionScaleFactor;
		/// <summary>
		/// Gets or sets the elevationScaleFactor when projecting project coordinates.
		/// </summary>
		[DataMember(Name = "esf")]
		double elevationScaleFactor;
		/// <summary>
		/// Gets or sets a value indicating how to project project coordinates.
		/// </summary>
		[DataMember(Name = "pcm")]
		ProjectCoordinatesMethod projectCoordinatesMethod;

		#region Construction

		static readonly EqualsBuilder<CoordinateSystemSettings> EqualsBuilder;
		static readonly HashCodeBuilder<CoordinateSystemSettings> HashCodeBuilder;
		static CoordinateSystemSettings()
		{
			EqualsBuilder = new EqualsBuilder<CoordinateSystemSettings>()
				.Include(x => x.CoordinateDisplay)
				.Include(x => x.CoordinateOrder)
				.Include(x => x.CoordinateSystem)
				.Include(x => x.GeodeticDatum)
				.Include(x => x.HeightKind)
				.Include(x => x.ShowLocalCartesian)
				.Include(x => x.ShowLocalGeodetic)
				.Include(x => x.ShowWGS84Cartesian)
				.Include(x => x.ShowWGS84Geodetic)
				.Include(x => x.ProjectCoordinatesEastingShift)
				.Include(x => x.ProjectCoordinatesNorthingShift)
				.Include(x => x.AverageCombinedFactor)
				.Include(x => x.ProjectionScaleFactor)
				.Include(x => x.ElevationScaleFactor)
				.Include(x => x.ProjectCoordinatesMethod)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<CoordinateSystemSettings>()
				.Include(x => x.CoordinateDisplay)
				.Include(x => x.CoordinateOrder)
				.Include(x => x.CoordinateSystem)
				.Include(x => x.GeodeticDatum)
				.Include(x => x.HeightKind)
				.Include(x => x.ShowLocalCartesian)
				.Include(x => x.ShowLocalGeodetic)
				.Include(x => x.ShowWGS84Cartesian)
				.Include(x => x.ShowWGS84Geodetic)
				.Include(x => x.ProjectCoordinatesEastingShift)
				.Include(x => x.ProjectCoordinatesNorthingShift)
				.Include(x => x.AverageCombinedFactor)
				.Include(x => x.ProjectionScaleFactor)
				.Include(x => x.ElevationScaleFactor)
				.Include(x => x.ProjectCoordinatesMethod)
				.Compile();
		}

		/// <summary>
		/// Initializes a new instance of the Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings class, and populates the initial state of the DOM object with default values.
		/// </summary>
		public CoordinateSystemSettings()
		{
			coordinateDisplay = CoordinateDisplay.LocalAndWGS84;
			// The local grid with orthometric heights (003's OrdinateProvider defaults); another product's
			// NAD83 geographic default gave no ordinate for any point.
			coordinateSystem = CoordinateSystemKind.Grid;
			geodeticDatum = GeodeticDatumKind.Local;
			heightKind = HeightKind.Orthometric;
			showWGS84Cartesian = true;
			showWGS84Geodetic = true;
			averageCombinedFactor = double.NaN;
			projectionScaleFactor = double.NaN;
			elevationScaleFactor = double.NaN;
		}

		/// <summary>
		/// Initializes a new instance of the Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings class, with property values equal to those specified by the given instance.
		/// </summary>
		/// <param name="other">The DOM object to copy values from.</param>
		public CoordinateSystemSettings(CoordinateSystemSettings other)
		{
			coordinateDisplay = CoordinateDisplay.LocalAndWGS84;
			coordinateSystem = CoordinateSystemKind.Ellipsoidal;
			geodeticDatum = GeodeticDatumKind.NAD83;
			heightKind = HeightKind.VerticalOffset;
			showWGS84Cartesian = true;
			showWGS84Geodetic = true;
			averageCombinedFactor = double.NaN;
			projectionScaleFactor = double.NaN;
			elevationScaleFactor = double.NaN;
			CloneFrom(other);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating how to display coordinate values.
		/// </summary>
		public CoordinateDisplay CoordinateDisplay
		{
			get { return coordinateDisplay; }
			set
			{
				ThrowIfReadOnly();
				coordinateDisplay = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether easting is displayed before northing, or vice-versa.
		/// </summary>
		public CoordinateOrder CoordinateOrder
		{
			get { return coordinateOrder; }
			set
			{
				ThrowIfReadOnly();
				coordinateOrder = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the coordinate representation to use.
		/// </summary>
		public CoordinateSystemKind CoordinateSystem
		{
			get { return coordinateSystem; }
			set
			{
				ThrowIfReadOnly();
				coordinateSystem = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the geodetic datum to report coordinates in.
		/// </summary>
		public GeodeticDatumKind GeodeticDatum
		{
			get { return geodeticDatum; }
			set
			{
				ThrowIfReadOnly();
				geodeticDatum = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the height to display for projection coordinate representations.
		/// </summary>
		public HeightKind HeightKind
		{
			get { return heightKind; }
			set
			{
				ThrowIfReadOnly();
				heightKind = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not to display local cartesian coordinates.
		/// </summary>
		public bool ShowLocalCartesian
		{
			get { return showLocalCartesian; }
			set
			{
				ThrowIfReadOnly();
				showLocalCartesian = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not to display local geodetic coordinates.
		/// </summary>
		public bool ShowLocalGeodetic
		{
			get { return showLocalGeodetic; }
			set
			{
				ThrowIfReadOnly();
				showLocalGeodetic = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not to display WGS84 cartesian coordinates.
		/// </summary>
		public bool ShowWGS84Cartesian
		{
			get { return showWGS84Cartesian; }
			set
			{
				ThrowIfReadOnly();
				showWGS84Cartesian = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not to display WGS84 geodetic coordinates.
		/// </summary>
		public bool ShowWGS84Geodetic
		{
			get { return showWGS84Geodetic; }
			set
			{
				ThrowIfReadOnly();
				showWGS84Geodetic = value;
			}
		}

		/// <summary>
		/// Gets or sets the shift applied to the plane rectangular (project) coordinate system easting coordinate.
		/// </summary>
		public double ProjectCoordinatesEastingShift
		{
			get { return projectCoordinatesEastingShift; }
			set
			{
				ThrowIfReadOnly();
				projectCoordinatesEastingShift = value;
			}
		}

		/// <summary>
		/// Gets or sets the shift applied to the plane rectangular (project) coordinate system northing coordinate.
		/// </summary>
		public double ProjectCoordinatesNorthingShift
		{
			get { return projectCoordinatesNorthingShift; }
			set
			{
				ThrowIfReadOnly();
				projectCoordinatesNorthingShift = value;
			}
		}

		/// <summary>
		/// Gets or sets the averageCombinedFactor when projecting project coordinates.
		/// </summary>
		public double AverageCombinedFactor
		{
			get { return averageCombinedFactor; }
			set
			{
				ThrowIfReadOnly();
				averageCombinedFactor = value;
			}
		}

		/// <summary>
		/// Gets or sets the projectionScaleFactor when projecting project coordinates.
		/// </summary>
		public double ProjectionScaleFactor
		{
			get { return projectionScaleFactor; }
			set
			{
				ThrowIfReadOnly();
				projectionScaleFactor = value;
			}
		}

		/// <summary>
		/// Gets or sets the elevationScaleFactor when projecting project coordinates.
		/// </summary>
		public double ElevationScaleFactor
		{
			get { return elevationScaleFactor; }
			set
			{
				ThrowIfReadOnly();
				elevationScaleFactor = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how to project project coordinates.
		/// </summary>
		public ProjectCoordinatesMethod ProjectCoordinatesMethod
		{
			get { return projectCoordinatesMethod; }
			set
			{
				ThrowIfReadOnly();
				projectCoordinatesMethod = value;
			}
		}
		#endregion
		#region Equales

		/// <summary>
		/// Determines whether the specified Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instance is considered equal to another.
		/// </summary>
		/// <param name="other">The DOM object to compare to this instance.</param>
		/// <returns>true, if both Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instances contain the same values; otherwise false.</returns>
		public bool Equals(CoordinateSystemSettings other)
		{
			if(other == null || this.GetType() != other.GetType()) return false;
			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines whether the specified Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instance is considered equal to another.
		/// </summary>
		/// <param name="obj">The object to compare to this instance.</param>
		/// <returns>true, if both Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instances contain the same values; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as CoordinateSystemSettings);
		}

		/// <summary>
		/// Determines whether the specified interface is considered equal to this Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instance.
		/// </summary>
		/// <param name="other">Another Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings interface to compare to this instance.</param>
		/// <returns>true if both Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instances contain the same values; otherwise false.</returns>
		public bool Equals(ICoordinateSystemSettings other)
		{
			return MetaData.AreEqual(this, other);
		}

		/// <summary>
		/// Returns a 32-bit Integer hash code for the Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instance.
		/// </summary>
		/// <returns>A 32-bit signed Integer that is the hash code for this Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings instance.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}
		#endregion

		#region Methods

		/// <summary>
		/// Makes the current DOM object read-only and returns it.
		/// </summary>
		/// <returns>The current DOM object, now read-only.</returns>
		public CoordinateSystemSettings AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes the current DOM object constant and returns it.
		/// </summary>
		/// <returns>The current DOM object, now constant.</returns>
		public CoordinateSystemSettings AsConstant()
		{
			MakeConstant();
			return this;
		}
		#endregion
	}
}
#pragma warning restore 1591
