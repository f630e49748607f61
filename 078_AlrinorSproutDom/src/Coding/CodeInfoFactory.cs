namespace Alrinor.Sprout.Dom.Coding
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// Finds the code information of features in a code lookup table.
    /// </summary>
    public sealed class CodeInfoFactory
    {
        private readonly CodeLookupTable codeLookupTable;

        public CodeInfoFactory(CodeLookupTable codeLookupTable)
        {
            if (codeLookupTable == null)
                throw new ArgumentNullException(nameof(codeLookupTable));

            this.codeLookupTable = codeLookupTable;
        }

        /// <summary>
        /// Returns the code information of the feature's own code, or null when it has none.
        /// </summary>
        public CodeInfo GetCodeInfo(IFeature feature)
        {
            CodeInfo codeInfo;
            return feature != null && this.codeLookupTable.TryGet(feature, out codeInfo) ? codeInfo : null;
        }

        /// <summary>
        /// Returns the point code information of the code with the given id, or null when the table has none.
        /// </summary>
        public CodeInfo GetCodeInfo(IAbstractPoint abstractPoint, string codeId)
        {
            CodeInfo codeInfo;
            return abstractPoint != null && codeId != null && this.codeLookupTable.TryGet(codeId, CodeKind.Point, out codeInfo) ? codeInfo : null;
        }

        /// <summary>
        /// Returns the point code information of the first of the feature's points that has one, or null.
        /// </summary>
        public CodeInfo GetPointCodeInfo(IFeature feature)
        {
            if (feature == null)
                return null;

            foreach (var abstractPoint in feature.QueryTechnicalPoints().Select(p => p.AbstractPoint).Where(p => p != null))
            {
                CodeInfo codeInfo;
                if (this.codeLookupTable.TryGet(abstractPoint, out codeInfo))
                    return codeInfo;
            }

            return null;
        }
    }
}
