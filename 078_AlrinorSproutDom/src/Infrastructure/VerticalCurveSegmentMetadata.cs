using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.Infrastructure
{
  /// <summary>
  /// VerticalCurveSegment Metadata
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class VerticalCurveSegmentMetadata :
    MetadataObject
  {
    /// <summary>
    /// Lazy creation of properties dictionary.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties =
      new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    /// <summary>
    /// Gets all properties metadata for this type.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    /// <summary>
    /// Creates all properties metadata for this type.
    /// </summary>
    /// <returns>A new dictionary with all properties metadata for this type.</returns>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      var properties = new Dictionary<string, IPropertyMetadata>
      {
        {
          nameof(IVerticalCurveSegment.StartDistanceAlong),
          new PropertyMetadata<IVerticalCurveSegment, double>(
            nameof(IVerticalCurveSegment.StartDistanceAlong),
            new Distance(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
        false)
        },
        {
          nameof(IVerticalCurveSegment.StartHeight),
          new PropertyMetadata<IVerticalCurveSegment, double>(
            nameof(IVerticalCurveSegment.StartHeight),
            new Elevation(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
        false)
        },
        {
          nameof(IVerticalCurveSegment.StartGradient),
          new PropertyMetadata<IVerticalCurveSegment, double>(
            nameof(IVerticalCurveSegment.StartGradient),
            new Percentage(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
        false)
        },
        {
          nameof(IVerticalCurveSegment.HorizontalLength),
          new PropertyMetadata<IVerticalCurveSegment, double>(
            nameof(IVerticalCurveSegment.HorizontalLength),
            new Distance(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
        false)
        }
      };

      return properties;
    }


    #region Construction

    /// <summary>
    /// Constructs a new VerticalCurveSegmentMetadata.
    /// </summary>
    public VerticalCurveSegmentMetadata()
    {
    }

    #endregion Construction


    /// <summary>
    /// Gets type of value this metadata is associated with.
    /// </summary>
    public override Type DomType
    {
      get
      {
        return typeof(VerticalCurveSegment);
      }
    }

    /// <summary>
    /// Gets type of interface this metadata is associated with.
    /// </summary>
    public override Type InterfaceType
    {
      get
      {
        return typeof(IVerticalCurveSegment);
      }
    }

    /// <summary>
    /// Equals comparer of instances.
    /// </summary>
    private static EqualsBuilder<IVerticalCurveSegment> EqualsBuilder =
      new EqualsBuilder<IVerticalCurveSegment>()
      .Include(a => a.StartDistanceAlong)
      .Include(a => a.StartHeight)
      .Include(a => a.StartGradient)
      .Include(a => a.HorizontalLength)
      .Compile();

    /// <summary>
    /// Returns whether the given two objects are equal.
    /// </summary>
    /// <param name="a">The first one.</param>
    /// <param name="b">The other one.</param>
    /// <returns>True if equal.</returns>
    public static bool AreEqual(IVerticalCurveSegment a, IVerticalCurveSegment b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Returns whether the given two objects are equal.
    /// </summary>
    /// <param name="a">The first one.</param>
    /// <param name="b">The other one.</param>
    /// <returns>True if equal.</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return VerticalCurveSegmentMetadata.AreEqual(a as IVerticalCurveSegment, b as IVerticalCurveSegment);
    }
  }
}
