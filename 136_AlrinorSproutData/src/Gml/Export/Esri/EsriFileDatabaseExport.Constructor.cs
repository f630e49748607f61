using System.Collections.Generic;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Geometry.Contracts;
using EsriFileGDB;

namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    internal sealed partial class EsriFileDatabaseExport
    {
        /// <summary>
        /// An export of the context's catalog into the file geodatabase <paramref name="fileName"/> in
        /// <paramref name="folder"/>, in the dimensions the context's geodatabase options ask for (3D when it has
        /// none).
        /// </summary>
        internal EsriFileDatabaseExport(string fileName, string folder, DataContext context)
            : base(context)
        {
            this.fileName = fileName;
            this.folder = folder;
            this.exportOptions = context.Options as IEsriFileGeodatabaseExportOptions ?? new EsriFileGeodatabaseExportOptions { DimensionKind = DimensionKind.XYZ };
            this.codedValueDomains = new Dictionary<string, Domain>();
            this.rangeDomains = new Dictionary<string, Domain>();
        }
    }
}
