using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints {
  [MetadataType(typeof(ClipSliceConstraintMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IClipSliceConstraint : IClipConstraint, IMetadataProvider, IEquatable<IClipConstraint>, IEquatable<IClipSliceConstraint> {
    double Width {
      get;
      set;
    }
    
    Plane3 Plane {
      get;
      set;
    }
  }
}
