using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Project
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AsciiExportTemplateMetadata))]
    public interface IAsciiExportTemplate : IAsciiTemplate, IMetadataProvider, IEquatable<IAsciiExportTemplate>
    {
        List<String> AsciiItems { get; set; }

        String ExportCultureName { get; set; }

        List<String> ColumnOrder { get; set; }

        Boolean ExportHeader { get; set; }

        String SpecialCodeDelimiter { get; set; }

        String SpecialCodeExpression { get; set; }

        Boolean UseExtraSpecialCodeStartOfLineIdentifier { get; set; }

        Boolean ExportFreeCodes { get; set; }

        List<String> RowOrder { get; set; }

        List<PointRole> PointRoles { get; set; }

        Int32 LinearPrecision { get; set; }

        Int32 LatLongPrecision { get; set; }

        Int32 TimePrecision { get; set; }

        String DefaultFileExtension { get; set; }
    }
}
