/*
 * Describes the road entity to the metadata layer through its property table, its concrete and
 * interface types, and an interface-level equality check. The property table is built once, on the
 * first read of Properties, by merging FacilityPart's properties with six road-specific entries.
 * Equality first compares the centerline and the five road collections, then hands off to
 * FacilityPartMetadata for the inherited part.
 */
namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;

  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [global::System.Serializable]
  public sealed class RoadMetadata : MetadataObject
  {
    /// <summary>
    /// A Lazy built from just a factory uses thread-safe execution-and-publication mode, so
    /// concurrent first reads share one CreateProperties result.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    /// <summary>
    /// These are the six IRoad members compared by AreEqual; inherited facility-part members are
    /// left to FacilityPartMetadata.
    /// </summary>
    private static EqualsBuilder<IRoad> EqualsBuilder =
      new EqualsBuilder<IRoad>()
        .Include((IRoad o) => o.Centerline)
        .Include((IRoad o) => o.Alignments)
        .Include((IRoad o) => o.RoadElements)
        .Include((IRoad o) => o.StringLines)
        .Include((IRoad o) => o.Surfaces)
        .Include((IRoad o) => o.CrossSections)
        .Compile();

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof(Road);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IRoad);
      }
    }

    public static bool AreEqual(IRoad a, IRoad b)
    {
      // The road-specific check runs first, and a mismatch returns false without consulting the
      // facility-part comparison.
      if (!RoadMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return false;
      }

      return FacilityPartMetadata.AreEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      // An argument that is not an IRoad is passed on as null.
      return RoadMetadata.AreEqual(a as IRoad, b as IRoad);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      // The merged FacilityPart properties seed the dictionary, then the collection initializer
      // calls Add for each road entry. Add throws ArgumentException on an existing key, so a road
      // property whose name is already in the merged set makes the first Properties read fail.
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[]
            {
                typeof(FacilityPart)
            })){
                {
                    // Each key comes from nameof, so it matches the name argument and follows any
                    // rename of the IRoad member. All six entries carry empty checked and enforced
                    // constraint sets.
                    nameof(IRoad.Centerline),
                    new PropertyMetadata<IRoad, IAlignment>(
                        nameof(IRoad.Centerline),
                        null,
                        CheckedConstraints<IAlignment>.Empty,
                        EnforcedConstraints<IAlignment>.Empty,
                        false)
                },
                {
                    nameof(IRoad.Alignments),
                    new PropertyMetadata<IRoad, List<IAlignment>>(
                        nameof(IRoad.Alignments),
                        null,
                        CheckedConstraints<List<IAlignment>>.Empty,
                        EnforcedConstraints<List<IAlignment>>.Empty,
                        false)
                },
                {
                    nameof(IRoad.RoadElements),
                    new PropertyMetadata<IRoad, List<IRoadElement>>(
                        nameof(IRoad.RoadElements),
                        null,
                        CheckedConstraints<List<IRoadElement>>.Empty,
                        EnforcedConstraints<List<IRoadElement>>.Empty,
                        false)
                },
                {
                    nameof(IRoad.StringLines),
                    new PropertyMetadata<IRoad, List<IAlignment>>(
                        nameof(IRoad.StringLines),
                        null,
                        CheckedConstraints<List<IAlignment>>.Empty,
                        EnforcedConstraints<List<IAlignment>>.Empty,
                        false)
                },
                {
                    // Surfaces is typed as a list of strings, unlike StringLines and Alignments,
                    // which hold IAlignment.
                    nameof(IRoad.Surfaces),
                    new PropertyMetadata<IRoad, List<string>>(
                        nameof(IRoad.Surfaces),
                        null,
                        CheckedConstraints<List<string>>.Empty,
                        EnforcedConstraints<List<string>>.Empty,
                        false)
                },
                {
                    nameof(IRoad.CrossSections),
                    new PropertyMetadata<IRoad, List<ICrossSection>>(
                        nameof(IRoad.CrossSections),
                        null,
                        CheckedConstraints<List<ICrossSection>>.Empty,
                        EnforcedConstraints<List<ICrossSection>>.Empty,
                        false)
                }
            };
    }
  }
}
