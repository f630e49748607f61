using System;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    public abstract partial class EsriDataExport
    {
        /// <summary>
        /// Takes the catalog's code lookup table (none when the catalog has none) and the context's coordinate
        /// transformations, which the exports use for codes, attribute fields and WGS84 positions.
        /// </summary>
        protected EsriDataExport(DataContext dataContext)
        {
            this.DataContext = dataContext ?? throw new ArgumentNullException(nameof(dataContext));
            this.TransformationSetProvider = dataContext.TransformationSetProvider;
            using (ICatalogOperationUnit unit = dataContext.Catalog.BeginRead())
            {
                this.CodeLookupTable = unit.Get<CodeLookupTable>().SingleOrDefault();
            }
        }
    }
}
