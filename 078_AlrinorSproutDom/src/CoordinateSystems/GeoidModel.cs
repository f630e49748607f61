using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
/// <summary>
/// Description of a geoid model, referring to a file that is accessible to clients.
/// </summary>
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[Serializable]
[MetadataType(typeof (GeoidModelMetadata))]
public sealed class GeoidModel : Entity, IGeoidModel, IMetadataProvider, IEquatable<IGeoidModel>, IEquatable<GeoidModel>
{
    #region Fields

    [NonSerialized]
    private string localFileName;

    [DataMember(Name = "n")]
    private string name;

    [DataMember(Name = "gd")]
    private GeodeticDatumKind geodeticDatum;

    [DataMember(Name = "cs")]
    private CoordinateSystemKind coordinateSystem;

    [DataMember(Name = "fn")]
    private string fileName;

    [DataMember(Name = "h")]
    private string hash;

    [DataMember(Name = "bk")]
    private string blobKey;

    #endregion

    #region Constructors

    static GeoidModel()
    {
        CloneFactory.Default.IncludeField(
            typeof (GeoidModel).GetField("localFileName", BindingFlags.Instance | BindingFlags.NonPublic));
    }

    /// <summary>
    /// Create a new instance of the <see cref="GeoidModel"/> type.
    /// </summary>
    public GeoidModel()
    {
    }

    /// <summary>
    /// Create a new instance of the <see cref="GeoidModel"/> type from another compatible object.
    /// </summary>
    public GeoidModel(GeoidModel other)
    {
        CloneFrom(other);
    }
    #endregion

    #region DomainObject Members

    #region Name

    /// <summary>
    /// Gets or sets access to the domain object's Name.
    /// </summary>
    public string Name
    {
        get { return name; }
        set
        {
            this.ThrowIfReadOnly();
            NotNullConstraint.ThrowIfNotSatisfied(value);
            NotEmptyConstraint.ThrowIfNotSatisfied(value);
            name = value;
        }
    }
    #endregion

    #region GeodeticDatum

    /// <summary>
    /// Gets or sets access to the domain object's GeodeticDatum.
    /// </summary>
    public GeodeticDatumKind GeodeticDatum
    {
        get { return geodeticDatum; }
        set
        {
            this.ThrowIfReadOnly();
            geodeticDatum = value;
        }
    }
    #endregion

    #region CoordinateSystem

    /// <summary>
    /// Gets or sets access to the domain object's CoordinateSystem.
    /// </summary>
    public CoordinateSystemKind CoordinateSystem
    {
        get { return coordinateSystem; }
        set
        {
            this.ThrowIfReadOnly();
            coordinateSystem = value;
        }
    }
    #endregion

    #region FileName

    /// <summary>
    /// Gets or sets access to the domain object's FileName.
    /// </summary>
    public string FileName
    {
        get { return fileName; }
        set
        {
            this.ThrowIfReadOnly();
            fileName = value;
        }
    }
    #endregion

    #region Hash

    /// <summary>
    /// Gets or sets access to the domain object's Hash.
    /// </summary>
    public string Hash
    {
        get { return hash; }
        set
        {
            this.ThrowIfReadOnly();
            hash = value;
        }
    }
    #endregion

    #region BlobKey

    /// <summary>
    /// Gets or sets access to the domain object's BlobKey.
    /// </summary>
    public string BlobKey
    {
        get { return blobKey; }
        set
        {
            this.ThrowIfReadOnly();
            blobKey = value;
        }
    }
    #endregion

    #endregion

    #region Public Methods

    #region Equality

    /// <summary>
    /// This domain object is considered equal to a <paramref name="other"/> object if and only if:
    /// <list type="number">
    /// <item>
    /// The other object is also of type <see cref="GeoidModel"/>.
    /// </item>
    /// <item>
    /// The other object has the same identity.
    /// </item>
    /// <item>
    /// Name, GeodeticDatum, CoordinateSystem and Hash match the corresponding values
    /// of the other object.
    /// </item>
    /// </list>
    /// </summary>
    /// <param name="other">
    /// The object to compare with.
    /// </param>
    public bool Equals(GeoidModel other)
    {
        if (!base.Equals(other))
        {
            return false;
        }

        return EqualsBuilder.AreEqual(this, other);
    }
    public override bool Equals(object obj)
    {
        return Equals(obj as GeoidModel);
    }

    /// <summary>
    /// This domain object is considered equal to a <paramref name="other"/> object if the
    /// metadata comparison of both objects reports them as equal.
    /// </summary>
    /// <param name="other">
    /// The object to compare with.
    /// </param>
    public bool Equals(IGeoidModel other)
    {
        return GeoidModelMetadata.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
        return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    #endregion

    #region MakeReadOnly

    /// <summary>
    /// After this call the instance will no longer be modifiable.
    /// </summary>
    /// <returns>
    /// Returns this object.
    /// </returns>
    public GeoidModel AsReadOnly()
    {
        MakeReadOnly();
        return this;
    }

    #endregion

    #region MakeConstant

    /// <summary>
    /// After this call the instance will no longer be modifiable and is allowed to persist in a static context.
    /// </summary>
    /// <returns>
    /// Returns this object.
    /// </returns>
    public GeoidModel AsConstant()
    {
        MakeConstant();
        return this;
    }

    #endregion

    #region CreateWritableClone

    /// <summary>
    /// Creates a semantic clone of the instance that can be modified.
    /// </summary>
    /// <returns>
    /// A clone that is not constant and can be modified.
    /// </returns>
    public GeoidModel CreateWritableClone()
    {
        return new GeoidModel(this);
    }
    #endregion
    #endregion

    #region Helper Members

    private static readonly EqualsBuilder<GeoidModel> EqualsBuilder =
        new EqualsBuilder<GeoidModel>()
        .Include<String>(instance => instance.Name)
        .Include<GeodeticDatumKind>(instance => instance.GeodeticDatum)
        .Include<CoordinateSystemKind>(instance => instance.CoordinateSystem)
        .Include<String>(instance => instance.Hash)
        .Compile();

    private static readonly HashCodeBuilder<GeoidModel> HashCodeBuilder =
        new HashCodeBuilder<GeoidModel>()
        .Include<String>(instance => instance.Name)
        .Include<GeodeticDatumKind>(instance => instance.GeodeticDatum)
        .Include<CoordinateSystemKind>(instance => instance.CoordinateSystem)
        .Include<String>(instance => instance.Hash)
        .Compile();

    #endregion

    /// <summary>
    /// Local File Path property is used internally by the database service
    /// and is never persisted in a database.
    /// </summary>
    public string LocalFileName
    {
        get { return localFileName; }
        set { localFileName = value; }
    }
}
}
