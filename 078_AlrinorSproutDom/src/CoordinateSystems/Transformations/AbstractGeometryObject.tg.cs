using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  /// <summary>
  /// Describes the metadata of a 2d helmert transformation.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class Helmert2DMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    private static EqualsBuilder<IHelmert2D> EqualsBuilder;

    /// <summary>
    /// Gets a collection of property metadata defined for this type, including those defined on parent types.
    /// </summary>
    /// <value>A collection of property metadata defined for this type, including those defined on parent types.</value>
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    /// <summary>
    /// Gets the type of the runtime DOM implementation.
    /// </summary>
    /// <value>The type of the runtime DOM implementation.</value>
    public override Type DomType => typeof(Helmert2D);

    /// <summary>
    /// Gets the interface type describing the DOM object's public API.
    /// </summary>
    /// <value>The interface type describing the DOM object's public API.</value>
    public override Type InterfaceType => typeof(IHelmert2D);

    static Helmert2DMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IHelmert2D>()
        .Include(a => a.ModelKind)
        .Include(a => a.RotationOrigin)
        .Include(a => a.Rotation)
        .Include(a => a.Shift)
        .IncludeWithPrecision(a => a.Scale, 12)
        .Include(a => a.StandardDeviationRotationOrigin)
        .Include(a => a.StandardDeviationRotation)
        .Include(a => a.StandardDeviationShift)
        .Include(a => a.StandardDeviationScale)
        .Compile();
    }

    /// <summary>
    /// Compares two <see cref="IHelmert2D"/> objects for equivalence.
    /// </summary>
    /// <remarks>Neither or both objects may be <c>null</c>.</remarks>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <returns><c>true</c> if the objects are equivalent, otherwise <c>false</c>.</returns>
    public static bool AreEqual(IHelmert2D a, IHelmert2D b)
    {
      if (!EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return false;
      }

      return TransformationParamMetadata.AreEqual(a, b);
    }

    /// <summary>
    /// Compares two objects for equality.
    /// </summary>
    /// <param name="a">First object to test for equality.</param>
    /// <param name="b">Second object to test for equality.</param>
    /// <returns><c>true</c> if the objects are equal, otherwise <c>false</c>.</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IHelmert2D, b as IHelmert2D);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance
        .GetMergedProperties(typeof(TransformationParamMetadata)))
      {
        { "ModelKind", new PropertyMetadata<IHelmert2D, TransformationModelKind>(
          "ModelKind", measure: null, 
          CheckedConstraints<TransformationModelKind>.Empty, EnforcedConstraints<TransformationModelKind>.Empty
          ) },
        { "RotationOrigin", new PropertyMetadata<IHelmert2D, Vector2D>(
          "RotationOrigin", measure: null, 
          CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty
          ) },
        { "Rotation", new PropertyMetadata<IHelmert2D, double>(
          "Rotation", measure: new Alrinor.Sprout.Model.Measures.Angle(true), 
          CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty
          ) },
        { "Shift", new PropertyMetadata<IHelmert2D, Vector2D>(
          "Shift", measure: null, 
          CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty
          ) },
        { "Scale", new PropertyMetadata<IHelmert2D, double>(
          "Scale", measure: new Alrinor.Sprout.Model.Measures.Scale(), 
          CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty
          ) },
        { "StandardDeviationRotationOrigin", new PropertyMetadata<IHelmert2D, Vector2D>(
          "StandardDeviationRotationOrigin", measure: null, 
          CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty
          ) },
        { "StandardDeviationRotation", new PropertyMetadata<IHelmert2D, double>(
          "StandardDeviationRotation", measure: null, 
          CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty
          ) },
        { "StandardDeviationShift", new PropertyMetadata<IHelmert2D, Vector2D>(
          "StandardDeviationShift", measure: null, 
          CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty
          ) },
        { "StandardDeviationScale", new PropertyMetadata<IHelmert2D, double>(
          "StandardDeviationScale", measure: null, 
          CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty
          ) },
      };
    }
  }
}
