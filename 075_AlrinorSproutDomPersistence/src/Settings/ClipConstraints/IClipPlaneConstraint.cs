using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints {
  [MetadataType(typeof(ClipPlaneConstraintMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IClipPlaneConstraint : IClipConstraint, IMetadataProvider, IEquatable<IClipConstraint>, IEquatable<IClipPlaneConstraint> {
    Plane3 Plane {
      get;
      set;
    }
  }
}
