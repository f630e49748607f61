using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints {
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(ClipConstraintMetadata))]
  public partial interface IClipConstraint : IMetadataProvider, IEquatable<IClipConstraint> {
    bool IsEnabled {
      get;
      set;
    }
  }
}
