using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Data.TrimbleXml.Base
{
    /// <summary>
    /// A Trimble XML file (JobXML .jxl or feature-coding .fxl) opened for import or created for export.
    /// </summary>
    internal interface ITrimbleXmlFile
    {
        ImportResult Import(DataContext dataContext);

        ImportResult Import(ICodeTable codeTable, DataContext dataContext);

        ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, DataContext dataContext);

        ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext);

        ExportResult ExportCodeTable(ICodeTable codeTable, DataContext dataContext);
    }
}
