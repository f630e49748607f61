using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using D = Alrinor.Sprout.Dom.Persistence.Settings;
using P = Alrinor.Sprout.Dom.Persistence;
using CU = Alrinor.Sprout.Geomatics.CoordinateSystems;
using GD = Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  ///<summary>
  /// Describes the metadata of the settings of a sprout project.
  ///</summary>
  [global::System.Serializable, global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed partial class ProjectSettingsMetadata : MetadataObject
  {
    #region Metadata internals
    /// <summary>
    /// Lazily created set of metadata for this type.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    /// <summary>
    /// Comparer used by AreEqual; it is declared here and not assigned in this class, so it must be
    /// set before AreEqual or AreInterfaceEqual is called.
    /// </summary>
    private static EqualsBuilder<IProjectSettings> EqualsBuilder;

    /// <summary>
    /// Gets the property metadata for an instance of this type.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      // The dictionary is built once on first access and then shared by every instance of this
      // metadata type.
      get { return properties.Value; }
    }

    /// <summary>
    /// Gets the runtime type for which this instance describes the metadata.
    /// </summary>
    public override Type DomType
    {
      // Concrete persisted type; InterfaceType is the contract that comparisons and property
      // accessors are typed against.
      get { return typeof(D.ProjectSettings); }
    }

    /// <summary>
    /// Gets the runtime interface type for which this instance describes the metadata.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof(IProjectSettings); }
    }

    /// <summary>
    /// Determines whether the specified instances are equal.
    /// Throws an <see cref="ArgumentNullException"/> if one of the arguments is <c>null</c>.
    /// </summary>
    public static bool AreEqual(IProjectSettings a, IProjectSettings b)
    {
      // Compares through the IProjectSettings contract, so two different implementations with
      // equal property values count as equal.
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Determines whether the specified instances are equal.
    /// Throws an <see cref="ArgumentNullException"/> if one of the arguments is <c>null</c>.
    /// </summary>
    public override bool AreInterfaceEqual(object a, object b)
    {
      // The "as" casts turn an argument that does not implement IProjectSettings into null, which
      // then fails the same way as a null argument.
      return AreEqual(a as IProjectSettings, b as IProjectSettings);
    }

    /// <summary>
    /// Create the property metadata for instances of this type.
    /// </summary>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      // Each key matches the name given to its PropertyMetadata; Dictionary.Add throws on a
      // duplicate key, so a repeated property name fails here.
      var properties = new Dictionary<string, IPropertyMetadata>();
      // The nested settings groups (units, coordinate system, feature coding, CAD conversion, VRS)
      // carry a NotNullConstraint, so a settings object without one of them violates its checked
      // constraints.
      properties.Add("UnitSettings", new PropertyMetadata<IProjectSettings, IUnitSettings>(
        "UnitSettings",
        null,
        // constraints may only be set in the MDL file
        new CheckedConstraints<IUnitSettings>(new NotNullConstraint()),
        EnforcedConstraints<IUnitSettings>.Empty,
        false));
      properties.Add("CoordinateSystemSettings", new PropertyMetadata<IProjectSettings, ICoordinateSystemSettings>(
        "CoordinateSystemSettings",
        null,
        // constraints may only be set in the MDL file
        new CheckedConstraints<ICoordinateSystemSettings>(new NotNullConstraint()),
        EnforcedConstraints<ICoordinateSystemSettings>.Empty,
        false));
      properties.Add("FeatureCodingSettings", new PropertyMetadata<IProjectSettings, IFeatureCodingSettings>(
        "FeatureCodingSettings",
        null,
        // constraints may only be set in the MDL file
        new CheckedConstraints<IFeatureCodingSettings>(new NotNullConstraint()),
        EnforcedConstraints<IFeatureCodingSettings>.Empty,
        false));
      properties.Add("CADConversionSettings", new PropertyMetadata<IProjectSettings, ICADConversionSettings>(
        "CADConversionSettings",
        null,
        // constraints may only be set in the MDL file
        new CheckedConstraints<ICADConversionSettings>(new NotNullConstraint()),
        EnforcedConstraints<ICADConversionSettings>.Empty,
        false));
      // The flag properties and Description are registered without constraints, so null, empty or
      // either boolean value are accepted.
      properties.Add("ReverseEastAxis", new PropertyMetadata<IProjectSettings, bool>(
        "ReverseEastAxis",
        null,
        // constraints may only be set in the MDL file
        CheckedConstraints<bool>.Empty,
        EnforcedConstraints<bool>.Empty,
        false));
      properties.Add("ReverseNorthAxis", new PropertyMetadata<IProjectSettings, bool>(
        "ReverseNorthAxis",
        null,
        // constraints may only be set in the MDL file
        CheckedConstraints<bool>.Empty,
        EnforcedConstraints<bool>.Empty,
        false));
      properties.Add("TelematicsProject", new PropertyMetadata<IProjectSettings, string>(
        "TelematicsProject",
        null,
        // constraints may only be set in the MDL file
        CheckedConstraints<string>.Empty,
        EnforcedConstraints<string>.Empty,
        false));
      // Enum-valued properties have no range constraint here; any value of the enum type passes.
      properties.Add("CutFillDefinitionKind", new PropertyMetadata<IProjectSettings, CutFillDefinitionKind>(
        "CutFillDefinitionKind",
        null,
        // constraints may only be set in the MDL file
        CheckedConstraints<CutFillDefinitionKind>.Empty,
        EnforcedConstraints<CutFillDefinitionKind>.Empty,
        false));
      properties.Add("ArcDimensionKind", new PropertyMetadata<IProjectSettings, GD.DimensionKind>(
        "ArcDimensionKind",
        null,
        // constraints may only be set in the MDL file
        CheckedConstraints<GD.DimensionKind>.Empty,
        EnforcedConstraints<GD.DimensionKind>.Empty,
        false));
      properties.Add("GNSSVRSSettings", new PropertyMetadata<IProjectSettings, IGNSSVRSSettings>(
        "GNSSVRSSettings",
        null,
        // constraints may only be set in the MDL file
        new CheckedConstraints<IGNSSVRSSettings>(new NotNullConstraint()),
        EnforcedConstraints<IGNSSVRSSettings>.Empty,
        false));
      return properties;
    }
    #endregion
  }
}
