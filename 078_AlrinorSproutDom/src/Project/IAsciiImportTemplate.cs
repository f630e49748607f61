using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Project
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AsciiImportTemplateMetadata))]
    public interface IAsciiImportTemplate : IAsciiTemplate, IMetadataProvider, IEquatable<IAsciiImportTemplate>
    {
        Dictionary<int, String> AsciiItems { get; set; }

        String ImportCultureName { get; set; }

        PointRole PointRole { get; set; }

        Boolean IgnoreEmptyColumns { get; set; }

        Int32 StartRow { get; set; }

        List<int> FieldWidths { get; set; }
    }
}
