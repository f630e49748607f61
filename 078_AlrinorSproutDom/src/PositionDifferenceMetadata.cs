using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom
{
  /// <summary>
  /// Represents the metadata for <see cref="IPositionDifference"/>.
  /// </summary>
  [System.Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed partial class PositionDifferenceMetadata : MetadataObject
  {
    static PositionDifferenceMetadata()
    {
      EqualsBuilder = new EqualsBuilder <IPositionDifference> ()
        .Include(n => n.DX)
        .Include(n => n.DY)
        .Include(n => n.DZ)
        .Include(n => n.Azimuth)
        .Include(n => n.VerticalAngle)
        .Include(n => n.SlopeDistance)
        .Include(n => n.HorizontalDistance)
        .Include(n => n.HeightDifference)
        .Include(n => n.DimensionDifference)
        .Include(n => n.CRS).Compile();

      properties = new Lazy <IDictionary <string, IPropertyMetadata>> (CreateProperties);
    }

    /// <summary>
    /// Builds a dictionary of all the properties of the given interface.
    /// </summary>
    /// <returns>a new dictionary of all the properties</returns>
    public override IDictionary <string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    /// <summary>
    /// Provides access to the metadata's corresponding type.
    /// </summary>
    public override Type DomType
    {
      get { return typeof (PositionDifference); }
    }

    /// <summary>
    /// Provides access to the metadata's corresponding interface type.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof (IPositionDifference); }
    }

    /// <summary>
    /// Determines whether two model objects have the same property values.
    /// </summary>
    /// <param name="a">An object to compare with the other object for property equality.</param>
    /// <param name="b">An object to compare with the other object for property equality.</param>
    /// <returns>true if the objects have the same property values, otherwise; false.</returns>
    public static bool AreEqual(IPositionDifference a, IPositionDifference b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }


    /// <summary>
    /// Determines whether two model objects have the same property values.
    /// </summary>
    /// <param name="a">An object to compare with the other object for property equality.</param>
    /// <param name="b">An object to compare with the other object for property equality.</param>
    /// <returns>true if the objects have the same property values, otherwise; false.</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IPositionDifference, b as IPositionDifference);
    }

    private static Dictionary <string, IPropertyMetadata> CreateProperties()
    {
      var properties = new Dictionary <string, IPropertyMetadata>();
      properties.Add("DX", new PropertyMetadata<IPositionDifference, System.Double>("DX", (MeasureBase) null, CheckedConstraints <System.Double>.Empty, EnforcedConstraints <System.Double>.Empty, false));
      properties.Add("DY", new PropertyMetadata<IPositionDifference, System.Double>("DY", (MeasureBase) null, CheckedConstraints <System.Double>.Empty, EnforcedConstraints <System.Double>.Empty, false));
      properties.Add("DZ", new PropertyMetadata<IPositionDifference, System.Double>("DZ", (MeasureBase) null, CheckedConstraints <System.Double>.Empty, EnforcedConstraints <System.Double>.Empty, false));
      properties.Add("Azimuth", new PropertyMetadata<IPositionDifference, System.Double>("Azimuth", new Azimuth(), CheckedConstraints <System.Double>.Empty, new EnforcedConstraints <System.Double>(new IEnforcableConstraint <System.Double>[] { new DoubleWrapConstraint(0, 6.283185307179586) }), false));
      properties.Add("VerticalAngle", new PropertyMetadata<IPositionDifference, System.Double>("VerticalAngle", new Angle(true), CheckedConstraints <System.Double>.Empty, new EnforcedConstraints <System.Double>(new IEnforcableConstraint <System.Double>[] { new DoubleWrapConstraint(0, 6.283185307179586) }), false));
      properties.Add("SlopeDistance", new PropertyMetadata<IPositionDifference, System.Double>("SlopeDistance", new Distance(), new CheckedConstraints <System.Double>(new ICheckableConstraint <System.Double>[] { new PositiveConstraint <Double>() }), EnforcedConstraints <System.Double>.Empty, false));
      properties.Add("HorizontalDistance", new PropertyMetadata<IPositionDifference, System.Double>("HorizontalDistance", new Distance(), new CheckedConstraints <System.Double>(new ICheckableConstraint <System.Double>[] { new PositiveConstraint <Double>() }), EnforcedConstraints <System.Double>.Empty, false));
      properties.Add("HeightDifference", new PropertyMetadata<IPositionDifference, System.Double>("HeightDifference", new Distance(), CheckedConstraints <System.Double>.Empty, EnforcedConstraints <System.Double>.Empty, false));
      properties.Add("DimensionDifference", new PropertyMetadata<IPositionDifference, DimensionKind>("DimensionDifference", new Distance(), CheckedConstraints <DimensionKind>.Empty, EnforcedConstraints <DimensionKind>.Empty, false));
      properties.Add("CRS", new PropertyMetadata<IPositionDifference, ICoordinateReferenceSystem>("CRS", (MeasureBase) null, new CheckedConstraints <ICoordinateReferenceSystem>(new ICheckableConstraint <ICoordinateReferenceSystem>[] { new NotNullConstraint() }), EnforcedConstraints <ICoordinateReferenceSystem>.Empty, false));
      return properties;
    }

    private static EqualsBuilder <IPositionDifference> EqualsBuilder;

    private static System.Lazy <IDictionary <string, IPropertyMetadata>> properties;
  }
}
