using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// ReportSettings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(ReportSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IReportSettings : IMetadataProvider, IEquatable<IReportSettings> {
    string ReportHeader {
      get;
      set;
    }
  }
}
