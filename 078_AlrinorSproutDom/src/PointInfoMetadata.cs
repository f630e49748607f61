/*
 * Describes the IPointInfo model to the metadata framework as five string properties: Note and
 * Annotation1 to Annotation4. Each property has no measure and empty checked and enforced
 * constraints. A static constructor builds one shared compiled equality comparer over the same
 * five properties. It also defers building the property dictionary until Properties is first read.
 * The concrete type PointInfo and the interface IPointInfo are reported for mapping, and both
 * equality methods route into the shared comparer.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
  using System;


  [Serializable, global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class PointInfoMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    private static EqualsBuilder<IPointInfo> EqualsBuilder;

    static PointInfoMetadata()
    {
      // Lists the same five properties as CreateProperties. A property added to only one of the
      // two lists would be described but ignored by equality, or the reverse.
      PointInfoMetadata.EqualsBuilder = new EqualsBuilder<IPointInfo>().Include<string> (x => x.Note).Include<string> (x => x.Annotation1).Include<string> (x => x.Annotation2).Include<string> (x => x.Annotation3).Include<string> (x => x.Annotation4).Compile ();
      // The dictionary is created on first access and then shared by every instance.
      PointInfoMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>> (PointInfoMetadata.CreateProperties);
    }

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return PointInfoMetadata.properties.Value; }
    }

    public override Type DomType
    {
      get { return typeof (PointInfo); }
    }

    public override Type InterfaceType
    {
      get { return typeof (IPointInfo); }
    }

    public static bool AreEqual(IPointInfo a, IPointInfo b)
    {
      return PointInfoMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      // Arguments that are not IPointInfo reach the comparer as null.
      return PointInfoMetadata.AreEqual(a as IPointInfo, b as IPointInfo);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata> {
        { "Note", new PropertyMetadata<IPointInfo, string>("Note", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
        { "Annotation1", new PropertyMetadata<IPointInfo, string>("Annotation1", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
        { "Annotation2", new PropertyMetadata<IPointInfo, string>("Annotation2", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
        { "Annotation3", new PropertyMetadata<IPointInfo, string>("Annotation3", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
        { "Annotation4", new PropertyMetadata<IPointInfo, string>("Annotation4", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
      };
    }
  }
}
