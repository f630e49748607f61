using System;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    public sealed partial class GNSSKernel
    {
        /// <summary>
        /// A kernel that is handed every input by its Process call.
        /// </summary>
        public GNSSKernel()
        {
        }

        /// <summary>
        /// A kernel that processes the project behind the query cache (Process(IGNSSSettings)) and
        /// writes through the operation unit.
        /// </summary>
        public GNSSKernel(IQueryCache queryCache, ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider)
        {
            this.queryCache = queryCache;
            this.operationUnit = operationUnit;
            this.transformationSetProvider = transformationSetProvider;
        }
    }
}
