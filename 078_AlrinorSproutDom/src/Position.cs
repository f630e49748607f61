using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Dom {
/// <summary>
/// Describes a position within the Earthing reference frame, i.e. 2-3D coordinates in one of CRS's,
/// associated uncertainties, and quality parameters with respect to one of the CRS's.
/// </summary>
[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(PositionMetadata))]
public sealed class Position : Point3, IDomainObject, IMetadataProvider, IContainsShape, IPosition, IPoint3, IEquatable<IPosition>, IEquatable<Position> {

	#region [ Private Fields ]

	/// <summary>
	/// Coordinate reference system that this position is in.
	/// </summary>
	[DataMember(Name = "C")]
	private ICoordinateReferenceSystem cRS;

	[NonSerialized] bool isConstant;
	[NonSerialized] bool isReadOnly;
	private static EqualsBuilder<Position> EqualsBuilder;

	private static HashCodeBuilder<Position> HashCodeBuilder;

	/// <summary>
	/// Undulation between the WGS84 ellipsoid and MSL (metres), defined as
	/// "positive if the geoid is above the ellipsoid"
	/// </summary>
	[DataMember(Name = "N")] private double undulation;

	[DataMember(Name = "Q")] private IQuality quality;

	#endregion

	#region [ Constructors and Factories ]

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with no coordinates or crs.
	/// </summary>
	public Position()
		: this(double.NaN, double.NaN, double.NaN, DimensionKind.XYZ) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// as a clone of some other instance.
	/// </summary>
	/// <param name="other">
	/// The object to clone.
	/// </param>
	public Position (Position other) {
		cRS = new CoordinateReferenceSystem();
		undulation = double.NaN;

		X = other.X;
		Y = other.Y;
		Z = other.Z;
		cRS = other.cRS == null ? null : new CoordinateReferenceSystem(other.cRS);
		quality = other.quality == null ? null : new Quality(other.quality);
		undulation = other.undulation;
		Dimension = other.Dimension;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given dimension kind and NaN values.
	/// </summary>
	/// <param name="dimension">
	/// The positions dimension kind.
	/// </param>
	public Position(DimensionKind dimension)
		: this(double.NaN, double.NaN, double.NaN, dimension) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given XY ordinates and NaN values for all remaining ordinates.
	/// </summary>
	/// <param name="x">
	/// The positions x-ordinate.
	/// </param>
	/// <param name="y">
	/// The positions y-ordinate.
	/// </param>
	public Position(double x, double y)
		: this(x, y, double.NaN, DimensionKind.XY) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given X, Y, Z and dimension ordinates.
	/// </summary>
	/// <param name="x">
	/// The positions x-ordinate.
	/// </param>
	/// <param name="y">
	/// The positions y-ordinate.
	/// </param>
	/// <param name="z">
	/// The positions z-ordinate.
	/// </param>
	/// <param name="dimension">
	/// The positions dimension kind.
	/// </param>
	public Position(double x, double y, double z, DimensionKind dimension = DimensionKind.XYZ)
		: base(x, y, z, dimension) {
		cRS = new CoordinateReferenceSystem();
		undulation = double.NaN;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given X, Y, Z, crs and dimension ordinates.
	/// </summary>
	/// <param name="crs">
	/// The positions coordinate reference system.
	/// </param>
	/// <param name="x">
	/// The positions x-ordinate.
	/// </param>
	/// <param name="y">
	/// The positions y-ordinate.
	/// </param>
	/// <param name="z">
	/// The positions z-ordinate.
	/// </param>
	/// <param name="dimension">
	/// The positions dimension kind.
	/// </param>
	public Position(ICoordinateReferenceSystem crs, double x, double y, double z, DimensionKind dimension = DimensionKind.XYZ)
		: base(x, y, z, dimension) {
		cRS = new CoordinateReferenceSystem();
		undulation = double.NaN;

		if(crs == null) {
			throw new ArgumentNullException(Strings.Exception_Arg_IsNull);
		}

		cRS = crs;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given XY ordinates and NaN values for all remaining ordinates.
	/// </summary>
	/// <param name="p">
	/// A position containing the x and y values to use.
	/// </param>
	/// <param name="dimension">
	/// The positions dimension kind.
	/// </param>
	public Position(Vector3D p, DimensionKind dimension = DimensionKind.XYZ)
		: base(p, dimension) {
		cRS = new CoordinateReferenceSystem();
		undulation = double.NaN;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given IPoint2 point.
	/// </summary>
	public Position(IPoint2 point)
		: base(point, double.NaN, DimensionKind.XY) {
		cRS = new CoordinateReferenceSystem();
		undulation = double.NaN;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given IPoint3 point.
	/// </summary>
	public Position(IPoint3 point)
		: base(point) {
		cRS = new CoordinateReferenceSystem();
		undulation = double.NaN;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given IPoint3 point and CRS set.
	/// </summary>
	public Position(ICoordinateReferenceSystem crs, IPoint3 point)
		: base(point) {
		cRS = new CoordinateReferenceSystem();
		undulation = double.NaN;

		if(crs == null) {
			throw new ArgumentNullException(Strings.Exception_Arg_IsNull);
		}

		cRS = crs;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given double X, double Y, double Z, DimensionKind dimension an IPosition position (to GetField Undulation and Quality from).
	/// </summary>
	public Position(IPosition position, double x, double y, double z, DimensionKind dimension)
		: base(x, y, z, dimension) {
		undulation = position.Undulation;
		quality = position.Quality == null ? null : new Quality((IQuality)position.Quality);
		cRS = position.CRS == null ? null : new CoordinateReferenceSystem((ICoordinateReferenceSystem)position.CRS);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class
	/// with given IPosition position.
	/// </summary>
	public Position(IPosition position)
		: base((IPoint3)position) {
		undulation = position.Undulation;
		quality = position.Quality == null ? null : new Quality((IQuality)position.Quality);
		cRS = position.CRS == null ? null : new CoordinateReferenceSystem((ICoordinateReferenceSystem)position.CRS);
	}

	#endregion

	#region [ Public Properties ]

	#region DataMembers CRS, Undulation and Quality from IPosition

	/// <summary>
	/// Coordinate reference system that this position is in.
	/// </summary>
	/// <remarks>
	/// DataMember property is settable, but non-nullable by means of an internal constraint
	/// check. Thus, use the public getter to get access to the instance and get the best
	/// of both worlds.
	/// </remarks>
	public ICoordinateReferenceSystem CRS {
		get { return cRS; }
		set {
			ThrowIfReadOnly();

			NotNullConstraint.ThrowIfNotSatisfied(value);

			cRS = value;
		}
	}

	/// <summary>
	/// The dimension of this position, derived from the mapping defined by
	/// the CRS type. Read/write.
	/// </summary>
	public override DimensionKind Dimension {
		get { return PositionExtensions.DimensionFromCRS(this, base.Dimension); }
		set {
			ThrowIfReadOnly();
			base.Dimension = value;
		}
	}

	/// <summary>
	/// Gets a value indicating whether whether this object may be mutated - constant
	/// instances are immutable.
	/// </summary>
	[XmlIgnore]
	public bool IsConstant {
		get { return isConstant; }
	}

	/// <summary>
	/// Gets a value indicating whether this object and all nested components are valid, therefore
	/// additional errors or warnings may be hidden by this deep scan.
	/// </summary>
	public bool IsDeepValid {
		get { return DomainObject.IsEntityDeepValid(this); }
	}

	/// <summary>
	/// Gets a value indicating whether this object is read-only, therefore is immutable.
	/// </summary>
	[XmlIgnore]
	public bool IsReadOnly {
		get { return isReadOnly; }
	}

	/// <summary>
	/// Gets a value indicating whether this object and all property values
	/// have passed their validity checks.
	/// </summary>
	public bool IsValid {
		get { return DomainObject.IsEntityValid(this); }
	}

	/// <summary>
	/// Gets the metadata object for this type
	/// </summary>
	public MetadataObject Metadata
	{
		get { return TypeMetadataProvider.Instance.GetMetadataForType(this); }
	}

	/// <summary>
	/// See <see cref="IContainsShape.Shape" />
	/// </summary>
	IShape IContainsShape.Shape
	{
		get { return this; }
	}

	/// <summary>
	/// Undulation between the WGS84 ellipsoid and MSL (metres), defined as
	/// "positive if the geoid is above the ellipsoid"
	/// </summary>
	public double Undulation {
		get { return undulation; }
		set {
			ThrowIfReadOnly();

			undulation = value;
		}
	}

#endregion
	/// <summary>
	/// Coordinate quality.
	/// </summary>
	public IQuality Quality
	{
		get { return quality; }
		set
		{
			ThrowIfReadOnly();

			quality = value;
		}
	}

#endregion

#region [ IPosition explicit interface implementations ]

	/// <summary>
	/// This method makes the object constant.
	/// </summary>
	/// <remarks>This method will mark any child objects too - do not call this unless you
	/// are sure that the entire graph is unused otherwise. If the object is already
	/// immutable, the operation is idempotent.
	/// </remarks>
	public void MakeConstant()
	{
		isConstant = true;

		if((quality as IDomainObject) != null)
			((IDomainObject)quality).MakeConstant();

		if((cRS as IDomainObject)  != null)
			((IDomainObject)(cRS))  .MakeConstant();
	}

	/// <summary>
	/// This method makes the object immutable.
	/// </summary>
	/// <remarks>This method marks child objects too - do not call this unless you
	/// are sure that the entire graph is unused otherwise.</remarks>
	public void MakeReadOnly()
	{
		isReadOnly = true;

		if((quality as IDomainObject) != null)
			((IDomainObject)quality).MakeReadOnly();

		if((cRS as IDomainObject)  != null)
			((IDomainObject)(cRS))  .MakeReadOnly();
	}

#region IDomainObject explicit interface implementations

	/// <summary>
	/// This method makes the object constant and safe, and returns it.
	/// </summary>
	/// <remarks>
	/// A safe constant is immutable and valid, markers of an object that can be safely
	/// shared between several clients simultaneously.
	/// This method is fluent, and returns a typed version of itself.
	/// </remarks>
	IDomainObject IDomainObject.AsConstant()
	{
		return this.AsConstant();
	}

	/// <summary>
	/// See <see cref="IDomainObject.AsReadOnly" />
	/// </summary>
	IDomainObject IDomainObject.AsReadOnly()
	{
		return this.AsReadOnly();
	}

	/// <summary>
	/// See <see cref="IDomainObject.CreateWritableClone" />
	/// </summary>
	IDomainObject IDomainObject.CreateWritableClone()
	{
		return this.Clone();
	}

#endregion

#region IPoint3

	/// <summary>
	/// See <see cref="IPoint3.Clone(double,double,double,DimensionKind)" />
	/// </summary>
	IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
	{
		return new Position(this, x, y, z, dimension);
	}

#endregion

#endregion

#region [ Private Methods ]

	/// <summary>
	/// Throws an exception if this instance is read-only.
	/// </summary>
	private void ThrowIfReadOnly()
	{
		if(IsReadOnly || IsConstant)
		{
			throw new NotSupportedException(Strings.Exception_ReadOnly_CannotBeUpdated);
		}
	}

#endregion

#region [ Real explicit interface implementations ]

	/// <summary>
	/// See <see cref="IPoint2.X"/>
	/// </summary>	
	double IPosition.X
	{
		get { return base.X; }
		set
		{
			ThrowIfReadOnly();
			base.X = value;
		}
	}

	/// <summary>
	/// See <see cref="IPoint2.Y"/>
	/// </summary>	
	double IPosition.Y
	{
		get { return base.Y; }
		set
		{
			ThrowIfReadOnly();
			base.Y = value;
		}
	}

	/// <summary>
	/// See <see cref="IPoint3.Z"/>
	/// </summary>	
	double IPosition.Z
	{
		get { return base.Z; }
		set
		{
			ThrowIfReadOnly();
			base.Z = value;
		}
	}

#endregion

#region operator overrides

	/// <summary>
	/// Describes how to compare two IPosition objects.
	/// </summary>
	/// <param name="other">
	/// Another position to compare with.
	/// </param>
	/// <returns>
	/// True if equal; false otherwise.
	/// </returns>
	public bool Equals(IPosition other)
	{
		return PositionMetadata.AreEqual(this, other);
	}

	/// <summary>
	/// See <see cref="IEquatable{T}.Equals"/>
	/// </summary>
	public bool Equals(Position other) {
		if(base.Equals((IPoint3)other)) {
			return EqualsBuilder.AreEqual(this, other);
		}

		return false;
	}

	/// <summary>
	/// Overrides Equals to forward to the generic Equals implementation
	/// </summary>
	public override bool Equals(Object obj)
	{
		return Equals(obj as Position);
	}

	/// <summary>
	/// Overrides GetHashCode to forward to the generic HashCodeBuilder
	/// </summary>
	public override int GetHashCode()
	{
		return Position.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
	}

#endregion

#region Sugared mutators (AsReadOnly, AsConstant, PutX etc.)

	/// <summary>
	/// This method makes the object immutable, and returns it.
	/// </summary>
	/// <remarks>This method is self-referential, and returns a typed version of itself.</remarks>
	public Position AsReadOnly()
	{
		this.MakeReadOnly();
		return this;
	}

	/// <summary>
	/// This method makes the object constant &amp; safe, and returns it.
	/// </summary>
	/// <remarks><para>A safe constant is immutable and valid, markers of an object that can be safely
	/// shared between several clients simultaneously.</para> <para>This method is fluent, and returns a typed version
	/// of itself.</para></remarks>
	public Position AsConstant()
	{
		this.MakeConstant();
		return this;
	}

#endregion


	/// <summary>
	/// CreateWritableClone.
	/// </summary>
	public Position CreateWritableClone()
	{
	    return new Position(this);
	}

	#region [ InClassInitialize ]

	static Position() {

		EqualsBuilder = new EqualsBuilder<Position>()
			.Include(p => p.Undulation)
			.Include(p => p.CRS)
			.Compile();

		HashCodeBuilder = new Utility.HashCodeBuilder<Position>()
			.Include(p => p.Undulation)
			.Include(p => p.CRS)
			.Compile();
	}

	#endregion

	/// <summary>
	/// Initializes a new instance of the <see cref="Position"/> class with given ordinates,
	/// undulation and dimension.
	/// </summary>
	public Position(double x, double y, double z, double undulation, DimensionKind dimension)
		: this(x, y, z, dimension) {
		this.undulation = undulation;
	}
}
}
