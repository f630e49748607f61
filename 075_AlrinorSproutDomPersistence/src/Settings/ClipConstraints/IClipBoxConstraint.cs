using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints {
  [MetadataType(typeof(ClipBoxConstraintMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IClipBoxConstraint : IClipConstraint, IMetadataProvider, IEquatable<IClipConstraint>, IEquatable<IClipBoxConstraint> {
    double Height {
      get;
      set;
    }

    Vector3D FirstPoint {
      get;
      set;
    }

    Vector3D SecondPoint {
      get;
      set;
    }

    Vector3D ThirdPoint {
      get;
      set;
    }
  }
}
