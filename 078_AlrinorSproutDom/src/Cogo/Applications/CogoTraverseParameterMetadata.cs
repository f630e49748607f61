using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
  #region CodeGen: MetaData should not be changed manually and is only based on merged Changes
  #endregion
  [Serializable()]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class CogoTraverseParameterMetadata
    : MetadataObject
  {

    #region Properties

    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);    

    public override IDictionary<string, IPropertyMetadata> Properties
    { get { return properties.Value; } }

    public override Type DomType
    { get { return typeof(CogoTraverseParameter); } }

    public override Type InterfaceType
    { get { return typeof(ICogoTraverseParameter); } }

    #endregion

    #region Equality-Methods

    private static EqualsBuilder<ICogoTraverseParameter> EqualsBuilder = new EqualsBuilder<ICogoTraverseParameter>
      ()
      .Compile();

    public static Boolean AreEqual(ICogoTraverseParameter a, ICogoTraverseParameter b)
    {
      if (EqualsBuilder.AreInterfaceEqual(a, b))
        return CogoCalculationParameterMetadata.AreEqual(a, b);

      return false;
    }

    public override Boolean AreInterfaceEqual(object a, object b)
=>
      AreEqual(a as ICogoTraverseParameter, b as ICogoTraverseParameter);

    #endregion

    #region Create

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(ICogoCalculationParameter))
)
      {
        { "Method", new PropertyMetadata<ICogoTraverseParameter, CogoTraverseMethod>
          (
            "Method",
            null,
            CheckedConstraints<CogoTraverseMethod>.Empty,
            EnforcedConstraints<CogoTraverseMethod>.Empty,
            false
          )
        },
        { "Point", new PropertyMetadata<ICogoTraverseParameter, IPoint3>
          (
            "Point",
            null,
            CheckedConstraints<IPoint3>.Empty,
            EnforcedConstraints<IPoint3>.Empty,
            false
          )
        },
        { "BacksightPoint", new PropertyMetadata<ICogoTraverseParameter, IPoint3>
          (
            "BacksightPoint",
            null,
            CheckedConstraints<IPoint3>.Empty,
            EnforcedConstraints<IPoint3>.Empty,
            false
          )
        },
        { "Angle", new PropertyMetadata<ICogoTraverseParameter, Double>
          (
            "Angle",
            new Angle(true),
            CheckedConstraints<Double>.Empty,
            EnforcedConstraints<Double>.Empty,
            false
          )
        },
        { "Distance", new PropertyMetadata<ICogoTraverseParameter, Double>
          (
            "Distance",
            new Distance(),
            CheckedConstraints<Double>.Empty,
            EnforcedConstraints<Double>.Empty,
            false
          )
        },
        { "Offset", new PropertyMetadata<ICogoTraverseParameter, Double>
          (
            "Offset",
            new Distance(),
            CheckedConstraints<Double>.Empty,
            EnforcedConstraints<Double>.Empty,
            false
          )
        }
      };
    }
    #endregion
  }
}
