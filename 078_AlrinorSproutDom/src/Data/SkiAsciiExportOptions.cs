namespace Alrinor.Sprout.Dom.Data
#nullable enable
{
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Dom;
    using System.Collections.Generic;

[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[Serializable()]
[MetadataType(typeof(SkiAsciiExportOptionsMetadata))]
public sealed partial class SkiAsciiExportOptions : DomainObject, ISkiAsciiExportOptions, IDataOptions, IMetadataProvider, IEquatable<ISkiAsciiExportOptions>, IEquatable<SkiAsciiExportOptions>
{
    /// <summary>
    /// Constructs a new instance.
    /// </summary>
    public SkiAsciiExportOptions()
    {
        this.kind = SkiAsciiFileKind.Baselines;
        this.sortKind = DataSortKind.Name;
        this.geodeticDatum = GeodeticDatumKind.WGS84;
        this.coordinateSystem = CoordinateSystemKind.Cartesian;
        this.heightKind = HeightKind.Ellipsoidal;
        this.includeKeywords = true;
        this.includeHeader = true;
        this.includeCoordinateClass = true;
        this.includeCoordinateQuality = true;
        this.includeCovariance = true;
        this.includeErrorEllipses = true;
        this.includeCode = true;
        this.includeCodeAttributes = true;
        this.includePointAnnotations = true;
        this.includeBaselineCovariance = true;
        this.includeAntennaHeightAndOffset = true;
        this.includeEpochInfo = true;
        this.includeRelativeErrorEllipses = true;
        this.ski2Compatible = true;
        this.pointRoleCategories = new List<PointRoleCategory>();
    }

    #region Public Properties
    /// <summary>
    /// Gets or sets the <see cref="Alrinor.Sprout.Dom.SkiAsciiFileKind"/> value for the exported file.
    /// Assumed: <c>SkiAsciiFileKind.Baselines</c>.
    /// </summary>
    public SkiAsciiFileKind Kind { get => this.kind; set { ThrowIfReadOnly(); this.kind = value; } }

    /// <summary>
    /// Gets or sets the <see cref="Alrinor.Sprout.Dom.DataSortKind"/> value specifying how the points should be exported.
    /// Assumed: <c>DataSortKind.Name</c>.
    /// </summary>
    public DataSortKind SortKind { get => this.sortKind; set { ThrowIfReadOnly(); this.sortKind = value; } }

    /// <summary>
    /// Gets or sets the <see cref="GeodeticDatumKind"/> value specifying which datum should be used when performing any requested coordinate conversion.
    /// Assumed: <c>GeodeticDatumKind.WGS84</c>.
    /// </summary>
    public GeodeticDatumKind GeodeticDatum { get => this.geodeticDatum; set { ThrowIfReadOnly(); this.geodeticDatum = value; } }

    /// <summary>
    /// Gets or sets the <see cref="Sprout.Dom.CoordinateSystemKind"/> used when exporting the data.
    /// Assumed: <c>CoordinateSystemKind.Cartesian</c>.
    /// </summary>
    public CoordinateSystemKind CoordinateSystem { get => this.coordinateSystem; set { ThrowIfReadOnly(); this.coordinateSystem = value; } }

    /// <summary>
    /// Gets or sets the <see cref="Alrinor.Sprout.Dom.HeightKind"/> value specifying how the heights should be exported.
    /// Assumed: <c>HeightKind.Ellipsoidal</c>.
    /// </summary>
    public HeightKind HeightKind { get => this.heightKind; set { ThrowIfReadOnly(); this.heightKind = value; } }

    /// <summary>
    /// Gets a value indicating if output should include the KEYWORDS section.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeKeywords { get => this.includeKeywords; set { ThrowIfReadOnly(); this.includeKeywords = value; } }

    /// <summary>
    /// Gets a value indicating if the output should include the HEADER section.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeHeader { get => this.includeHeader; set { ThrowIfReadOnly(); this.includeHeader = value; } }

    /// <summary>
    /// Gets a value indicating if <c>PN</c> records should include the coordinate class.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeCoordinateClass { get => this.includeCoordinateClass; set { ThrowIfReadOnly(); this.includeCoordinateClass = value; } }

    /// <summary>
    /// Gets a value indicating if <c>PN</c> records should include the coordinate quality.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeCoordinateQuality { get => this.includeCoordinateQuality; set { ThrowIfReadOnly(); this.includeCoordinateQuality = value; } }

    /// <summary>
    /// Gets a value indicating if <c>PC</c> records should be included in the export.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeCovariance { get => this.includeCovariance; set { ThrowIfReadOnly(); this.includeCovariance = value; } }

    /// <summary>
    /// Gets a value indicating if <c>PN</c> records that are network points should be exported with error ellipse information.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeErrorEllipses { get => this.includeErrorEllipses; set { ThrowIfReadOnly(); this.includeErrorEllipses = value; } }

    /// <summary>
    /// Gets a value indicating if <c>AZ</c> records for network points should include scale factors and convergence angle instead of azimuth and zenith angle values.
    /// Assumed: <c>false</c>.
    /// </summary>
    public bool IncludeScaleFactorsAndConvergenceAngle { get => this.includeScaleFactorsAndConvergenceAngle; set { ThrowIfReadOnly(); this.includeScaleFactorsAndConvergenceAngle = value; } }

    /// <summary>
    /// Gets a value indicating if <c>PN</c> records that are network points should include reliability measures.
    /// Assumed: <c>false</c>.
    /// </summary>
    public bool IncludeReliability { get => this.includeReliability; set { ThrowIfReadOnly(); this.includeReliability = value; } }

    /// <summary>
    /// Gets a value indicating if <c>T1</c>, <c>BV</c> | <c>L1</c>, and <c>DP</c> lines should include coded observations.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeCode { get => this.includeCode; set { ThrowIfReadOnly(); this.includeCode = value; } }

    /// <summary>
    /// Gets a value indicating whether <c>PN</c> records should include attributes.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludeCodeAttributes { get => this.includeCodeAttributes; set { ThrowIfReadOnly(); this.includeCodeAttributes = value; } }

    /// <summary>
    /// Gets a value indicating whether <c>PN</c> records should include point annotations.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool IncludePointAnnotations { get => this.includePointAnnotations; set { ThrowIfReadOnly(); this.includePointAnnotations = value; } }

    /// <summary>
    /// Gets a value indicating if <c>T5</c> records should be included in the export.
    /// Assumed: <c>false</c>.
    /// </summary>
    public bool IncludeFreeCode { get => this.includeFreeCode; set { ThrowIfReadOnly(); this.includeFreeCode = value; } }

    /// <summary>
    /// Gets a value indicating if <c>EP</c> records should include eepoch positions for moving receivers.
    /// Assumed: <c>false</c>.
    /// </summary>
    public bool IncludeMovingEpochs { get => this.includeMovingEpochs; set { ThrowIfReadOnly(); this.includeMovingEpochs = value; } }

    /// <summary>
    /// Gets a value indicating if <c>PC</c> records for baselines should be included in the export.
    /// </summary>
    public bool IncludeBaselineCovariance { get => this.includeBaselineCovariance; set { ThrowIfReadOnly(); this.includeBaselineCovariance = value; } }

    /// <summary>
    /// Gets a value indicating whether to include antenna height and offset in ski file.
    /// </summary>
    public bool IncludeAntennaHeightAndOffset { get => this.includeAntennaHeightAndOffset; set { ThrowIfReadOnly(); this.includeAntennaHeightAndOffset = value; } }
    /// <summary>
    /// Gets a value indicating whether to include epoch information in ski file.
    /// </summary>
    public bool IncludeEpochInfo { get => this.includeEpochInfo; set { ThrowIfReadOnly(); this.includeEpochInfo = value; } }
    /// <summary>
    /// Gets a value indicating whether to export the PN records that are network points along with the covariance errors
    /// relative to the base monument of the network adjustment.
    /// </summary>
    public bool IncludeRelativeErrorEllipses { get => this.includeRelativeErrorEllipses; set { ThrowIfReadOnly(); this.includeRelativeErrorEllipses = value; } }
    /// <summary>
    /// Determines whether to restrict the generated ski2 file to be loadable in older versions of the application.
    /// Assumed: <c>true</c>.
    /// </summary>
    public bool Ski2Compatible { get => this.ski2Compatible; set { ThrowIfReadOnly(); this.ski2Compatible = value; } }

    /// <summary>
    /// Gets the list of point roles that should be output for the exported file.
    /// </summary>
    public List<PointRoleCategory> PointRoleCategories { get => this.pointRoleCategories; private set { ThrowIfReadOnly(); this.pointRoleCategories = value; } }
    #endregion

    #region Private Fields
    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.Kind"/>.</summary>
    [DataMemberAttribute(Name="fk")]
    private SkiAsciiFileKind kind;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.SortKind"/>.</summary>
    [DataMemberAttribute(Name="sk")]
    private DataSortKind sortKind;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.GeodeticDatum"/>.</summary>
    [DataMemberAttribute(Name="gd")]
    private GeodeticDatumKind geodeticDatum;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.CoordinateSystem"/>.</summary>
    [DataMemberAttribute(Name="cs")]
    private CoordinateSystemKind coordinateSystem;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.HeightKind"/>.</summary>
    [DataMemberAttribute(Name="hk")]
    private HeightKind heightKind;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeKeywords"/>.</summary>
    [DataMemberAttribute(Name="ik")]
    private bool includeKeywords;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeHeader"/>.</summary>
    [DataMemberAttribute(Name="ih")]
    private bool includeHeader;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeCoordinateClass"/>.</summary>
    [DataMemberAttribute(Name="icc")]
    private bool includeCoordinateClass;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeCoordinateQuality"/>.</summary>
    [DataMemberAttribute(Name="icq")]
    private bool includeCoordinateQuality;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeCovariance"/>.</summary>
    [DataMemberAttribute(Name="icv")]
    private bool includeCovariance;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeErrorEllipses"/>.</summary>
    [DataMemberAttribute(Name="iee")]
    private bool includeErrorEllipses;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeScaleFactorsAndConvergenceAngle"/>.</summary>
    [DataMemberAttribute(Name="isfca")]
    private bool includeScaleFactorsAndConvergenceAngle;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeReliability"/>.</summary>
    [DataMemberAttribute(Name="ir")]
    private bool includeReliability;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeCode"/>.</summary>
    [DataMemberAttribute(Name="ic")]
    private bool includeCode;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeCodeAttributes"/>.</summary>
    [DataMemberAttribute(Name="ica")]
    private bool includeCodeAttributes;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludePointAnnotations"/>.</summary>
    [DataMemberAttribute(Name="icpa")]
    private bool includePointAnnotations;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeFreeCode"/>.</summary>
    [DataMemberAttribute(Name="ifc")]
    private bool includeFreeCode;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeMovingEpochs"/>.</summary>
    [DataMemberAttribute(Name="ime")]
    private bool includeMovingEpochs;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeBaselineCovariance"/>.</summary>
    [DataMemberAttribute(Name="ibcv")]
    private bool includeBaselineCovariance;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeAntennaHeightAndOffset" />.</summary>
    [DataMemberAttribute(Name="iai")]
    private bool includeAntennaHeightAndOffset;
    
    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeEpochInfo" />.</summary>
    [DataMemberAttribute(Name="iei")]
    private bool includeEpochInfo;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.IncludeRelativeErrorEllipses" />.</summary>
    [DataMemberAttribute(Name="iree")]
    private bool includeRelativeErrorEllipses;

    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.Ski2Compatible"/>.</summary>
    [DataMemberAttribute(Name="s2c")]
    private bool ski2Compatible;
    
    /// <summary>Backing field for property <see cref="Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions.PointRoleCategories"/>.</summary>
    [DataMemberAttribute(Name="prc")]
    private List<PointRoleCategory> pointRoleCategories;
    #endregion

}
}

namespace Alrinor.Sprout.Dom.Data
#nullable enable
{
    using System;
    using System.CodeDom.Compiler;

    using Utility;
    using Alrinor.Sprout.Dom;


public sealed partial class SkiAsciiExportOptions
{
    #region Equatable

    private static EqualsBuilder<SkiAsciiExportOptions> EqualsBuilder;

    /// <summary>
    /// Initializes equality builder for concrete types.
    /// </summary>
    static SkiAsciiExportOptions()
    {
        EqualsBuilder = new EqualsBuilder<SkiAsciiExportOptions>()
            .Include(c => c.Kind)
            .Include(c => c.SortKind)
            .Include(c => c.GeodeticDatum)
            .Include(c => c.CoordinateSystem)
            .Include(c => c.HeightKind)
            .Include(c => c.IncludeKeywords)
            .Include(c => c.IncludeHeader)
            .Include(c => c.IncludeCoordinateClass)
            .Include(c => c.IncludeCoordinateQuality)
            .Include(c => c.IncludeCovariance)
            .Include(c => c.IncludeErrorEllipses)
            .Include(c => c.IncludeScaleFactorsAndConvergenceAngle)
            .Include(c => c.IncludeReliability)
            .Include(c => c.IncludeCode)
            .Include(c => c.IncludeCodeAttributes)
            .Include(c => c.IncludePointAnnotations)
            .Include(c => c.IncludeFreeCode)
            .Include(c => c.IncludeMovingEpochs)
            .Include(c => c.IncludeBaselineCovariance)
            .Include(c => c.IncludeAntennaHeightAndOffset)
            .Include(c => c.IncludeEpochInfo)
            .Include(c => c.IncludeRelativeErrorEllipses)
            .Include(c => c.Ski2Compatible)
            .Compile();
    }

    /// <summary>
    /// Determines whether the specified object equals the same type.
    /// </summary>
    /// <param name="other">The object to compare to the current instance.</param>
    /// <remarks>
    /// Each comparison performed uses the concrete types to perform a more
    /// fine-grained comparison.
    /// </remarks>
    public bool Equals(SkiAsciiExportOptions other) => other is not null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, (SkiAsciiExportOptions)other);
    public override bool Equals(object obj) => Equals(obj as SkiAsciiExportOptions);

    public bool Equals(ISkiAsciiExportOptions other) => SkiAsciiExportOptionsMetadata.AreEqual(this, other);

    #endregion Equatable

    #region GetHashCode method

    private static HashCodeBuilder<SkiAsciiExportOptions> HashCodeBuilder = new HashCodeBuilder<SkiAsciiExportOptions>()
            .Include(c => c.Kind)
            .Include(c => c.SortKind)
            .Include(c => c.GeodeticDatum)
            .Include(c => c.CoordinateSystem)
            .Include(c => c.HeightKind)
            .Include(c => c.IncludeKeywords)
            .Include(c => c.IncludeHeader)
            .Include(c => c.IncludeCoordinateClass)
            .Include(c => c.IncludeCoordinateQuality)
            .Include(c => c.IncludeCovariance)
            .Include(c => c.IncludeErrorEllipses)
            .Include(c => c.IncludeScaleFactorsAndConvergenceAngle)
            .Include(c => c.IncludeReliability)
            .Include(c => c.IncludeCode)
            .Include(c => c.IncludeCodeAttributes)
            .Include(c => c.IncludePointAnnotations)
            .Include(c => c.IncludeFreeCode)
            .Include(c => c.IncludeMovingEpochs)
            .Include(c => c.IncludeBaselineCovariance)
            .Include(c => c.IncludeAntennaHeightAndOffset)
            .Include(c => c.IncludeEpochInfo)
            .Include(c => c.IncludeRelativeErrorEllipses)
            .Include(c => c.Ski2Compatible)
            .Compile();

    public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());

    #endregion GetHashCode method
}
}

namespace Alrinor.Sprout.Dom.Data
#nullable enable
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Dom;
    using Utility;
using System.Collections.Generic;

public sealed partial class SkiAsciiExportOptions
{
    #region Clone method

    /// <summary>
    /// Marks this instance as read-only, rendering any changes to properties on this instance as invalid.
    /// </summary>
    /// <returns>The current instannce.</returns>
    public SkiAsciiExportOptions AsReadOnly()
    {
        this.MakeReadOnly();
        return this;
    }

    public SkiAsciiExportOptions(SkiAsciiExportOptions other)
        : this()
    {
        this.CloneFrom(other);
    }

    /// <summary>
    /// Sets this instance as a constant instance, suppressing any metadata validation on properties.
    /// </summary>
    public SkiAsciiExportOptions AsConstant()
    {
        this.MakeConstant();
        return this;
    }
    public SkiAsciiExportOptions CreateWritableClone() => new SkiAsciiExportOptions(this);
    #endregion Clone method
}
}
