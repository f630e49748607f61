using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss;

/// <summary>
/// Represents a global or regional ionosphere model.
/// </summary>
[Serializable]
[MetadataType(typeof(GNSSGlobalRegionalIonoModelMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class GNSSGlobalRegionalIonoModel : DomainObject, IGNSSGlobalRegionalIonoModel, IMetadataProvider,
    IEquatable<IGNSSGlobalRegionalIonoModel>, IEquatable<GNSSGlobalRegionalIonoModel>
{
    private static EqualsBuilder<GNSSGlobalRegionalIonoModel> EqualsBuilder;
    private static HashCodeBuilder<GNSSGlobalRegionalIonoModel> HashCodeBuilder;

    static GNSSGlobalRegionalIonoModel()
    {
        EqualsBuilder = new EqualsBuilder<GNSSGlobalRegionalIonoModel>()
            .Include(x => x.MappingFunction)
            .Include(x => x.ValidArea)
            .Include(x => x.Epoch)
            .Include(x => x.Validity)
            .Include(x => x.Coefficients)
            .Include(x => x.LatitudeGeomagneticPole)
            .Include(x => x.LongitudeGeomagneticPole)
            .Include(x => x.MinLatitude)
            .Include(x => x.MaxLatitude)
            .Include(x => x.GeomagneticFrame)
            .Include(x => x.HeightOfSingleLayer)
            .Include(x => x.Degree)
            .Include(x => x.Order)
            .Compile();
        HashCodeBuilder = new HashCodeBuilder<GNSSGlobalRegionalIonoModel>()
            .Include(x => x.MappingFunction)
            .Include(x => x.ValidArea)
            .Include(x => x.Epoch)
            .Include(x => x.Validity)
            .Include(x => x.Coefficients)
            .Include(x => x.LatitudeGeomagneticPole)
            .Include(x => x.LongitudeGeomagneticPole)
            .Include(x => x.MinLatitude)
            .Include(x => x.MaxLatitude)
            .Include(x => x.GeomagneticFrame)
            .Include(x => x.HeightOfSingleLayer)
            .Include(x => x.Degree)
            .Include(x => x.Order)
            .Compile();
    }

    /// <summary>
    /// Initializes an instance of this class.
    /// </summary>
    public GNSSGlobalRegionalIonoModel()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">
    /// The instance to clone. Must not be null.
    /// </param>
    public GNSSGlobalRegionalIonoModel(GNSSGlobalRegionalIonoModel other)
    {
        CloneFrom(other);
    }

    #region properties

    /// <summary>
    /// Gets or sets the type of mapping function used for computing the slant delay.
    /// </summary>
    public MappingFunction MappingFunction
    {
        get { return mappingFunction; }
        set
        { ThrowIfReadOnly(); mappingFunction = value; }
    }

    [DataMember(Name = "mf")]
    private MappingFunction mappingFunction;

    /// <summary>
    /// Gets or sets the valid area of the model.
    /// </summary>
    public ValidAreaKind ValidArea
    {
        get { return validArea; }
        set
        { ThrowIfReadOnly(); validArea = value; }
    }

    [DataMember(Name = "va")]
    private ValidAreaKind validArea;

    /// <summary>
    /// Gets or sets the epoch, i.e. the start time from where the model has
    /// validity.
    /// </summary>
    public GPSTime Epoch
    {
        get { return epoch; }
        set { ThrowIfReadOnly(); epoch = value; }
    }

    [DataMember(Name = "e")]
    private GPSTime epoch;

    /// <summary>
    /// Gets or sets the validity period.
    /// </summary>
    public TimeSpan Validity
    {
        get { return validity; }
        set
        { ThrowIfReadOnly(); validity = value; }
    }

    [DataMember(Name = "v")]
    private TimeSpan validity;

    /// <summary>
    /// Gets or sets the coefficients.
    /// </summary>
    /// <exception cref="ObjectReadOnlyException">
    /// If a property of <see cref="DomainObject.IsReadOnly"/> is true.
    /// </exception>
    public List<GNSSIonoCoefficient> Coefficients
    {
        get { return coefficients; }
        set
        { ThrowIfReadOnly(); coefficients = value; }
    }

    [DataMember(Name = "c")]
    private List<GNSSIonoCoefficient> coefficients;

    /// <summary>
    /// Gets or sets the geodetic latitude of the geomagnetic pole in degrees.
    /// </summary>
    public double LatitudeGeomagneticPole
    {
        get { return latitudeGeomagneticPole; }
        set { ThrowIfReadOnly(); latitudeGeomagneticPole = value; }
    }

    [DataMember(Name = "lat")]
    private double latitudeGeomagneticPole;

    /// <summary>
    /// Gets or sets the east longitude of the geomagnetic pole in degrees.
    /// </summary>
    public double LongitudeGeomagneticPole
    {
        get { return longitudeGeomagneticPole; }
        set { ThrowIfReadOnly(); longitudeGeomagneticPole = value; }
    }

    [DataMember(Name = "lon")]
    private double longitudeGeomagneticPole;

    /// <summary>
    /// Gets or sets the minimum latitude of the model in degrees.
    /// </summary>
    public double MinLatitude
    {
        get { return minLatitude; }
        set
        { ThrowIfReadOnly(); minLatitude = value; }
    }

    [DataMember(Name = "minl")]
    private double minLatitude;

    /// <summary>
    /// Gets or sets the maximum latitude of the model in degrees.
    /// </summary>
    public double MaxLatitude
    {
        get { return maxLatitude; }
        set { ThrowIfReadOnly(); maxLatitude = value; }
    }

    [DataMember(Name = "maxl")]
    private double maxLatitude;

    /// <summary>
    /// Gets or sets a value indicating of the model refers to a geomagnetic
    /// frame (true) or a geographic frame (false).
    /// </summary>
    public bool GeomagneticFrame
    {
        get { return geomagneticFrame; }
        set { ThrowIfReadOnly(); geomagneticFrame = value; }
    }

    [DataMember(Name = "gf")]
    private bool geomagneticFrame;

    /// <summary>
    /// Gets or sets the height in meters of the single layer used to model
    /// the ionosphere.
    /// </summary>
    public double HeightOfSingleLayer
    {
        get { return heightOfSingleLayer; }
        set
        { ThrowIfReadOnly(); heightOfSingleLayer = value; }
    }

    [DataMember(Name = "hsl")]
    private double heightOfSingleLayer;

    /// <summary>
    /// Gets or sets the degree of the model.
    /// </summary>
    public int Degree
    {
        get { return degree; }
        set
        { ThrowIfReadOnly(); degree = value; }
    }

    [DataMember(Name = "d")]
    private int degree;

    /// <summary>
    /// Gets or sets the order of the model.
    /// </summary>
    public int Order
    {
        get { return order; }
        set { ThrowIfReadOnly(); order = value; }
    }

    [DataMember(Name = "o")]
    private int order;

    #endregion

    /// <inheritdoc cref="DomainObject.Equals(object)"/>
    public bool Equals(GNSSGlobalRegionalIonoModel other)
    {
        return other != null && other.GetType() == GetType() &&
               EqualsBuilder.AreEqual(this, other);
    }

    /// <inheritdoc cref="DomainObject.Equals(object)"/>
    public override bool Equals(object obj)
    {
        return Equals(obj as GNSSGlobalRegionalIonoModel);
    }

    /// <summary>
    /// Implements the <see cref="IEquatable{T}"/> interface to allow comparing
    /// against another instance of this class.
    /// </summary>
    public bool Equals(IGNSSGlobalRegionalIonoModel other)
    {
        return GNSSGlobalRegionalIonoModelMetadata.AreEqual(this, other);
    }

    /// <inheritdoc cref="DomainObject.GetHashCode"/>
    public override int GetHashCode()
    {
        return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    #region Immutability

    /// <inheritdoc cref="DomainObject.AsReadOnly"/>
    public GNSSGlobalRegionalIonoModel AsReadOnly()
    {
        MakeReadOnly();
        return this;
    }

    /// <inheritdoc cref="DomainObject.AsConstant"/>
    public GNSSGlobalRegionalIonoModel AsConstant()
    {
        MakeConstant();

        return this;
    }

    /// <summary>
    /// Creates a writeable copy of this object.
    /// </summary>
    /// <returns>
    /// A writeable copy of this object.
    /// </returns>
    public GNSSGlobalRegionalIonoModel CreateWritableClone()
    {
        return new GNSSGlobalRegionalIonoModel(this);
    }

    #endregion
}
