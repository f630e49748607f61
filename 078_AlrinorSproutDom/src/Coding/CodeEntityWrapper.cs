using d = Alrinor.Sprout.Dom;
using m = Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// Contains all the needed entities for the coding expressions
    /// </summary>
    public partial class CodeEntityWrapper
    {
        private readonly d::Coding.CodeLookupTable codeLookupTable;

        /// <summary>
        /// The technical point
        /// </summary>
        private readonly d::ITechnicalPoint technicalPoint;

        /// <summary>
        /// Gets the code lookup table.
        /// </summary>
        /// <value>
        /// The code lookup table.
        /// </value>
        public d::Coding.CodeLookupTable CodeLookupTable
        {
            get { return this.codeLookupTable; }
        }

        /// <summary>
        /// Gets the technical point.
        /// </summary>
        /// <value>
        /// The technical point.
        /// </value>
        public d::ITechnicalPoint TechnicalPoint
        {
            get { return this.technicalPoint; }
        }

        /// <summary>
        /// Gets the code info.
        /// </summary>
        /// <returns></returns>
        public CodeInfo GetCodeInfo()
        {
            // Stays null when there is no lookup table or TryGet finds no entry, so callers must
            // treat null as "no code info".
            CodeInfo codeInfo = null;

            if (this.TechnicalPoint == null)
            {
                // Without a technical point there is nothing to look up, and the lookup table is
                // never consulted.
                return null;
            }

            if (this.CodeLookupTable != null)
            {
                // The lookup is keyed by the abstract point, not the technical point itself.
                this.CodeLookupTable.TryGet(this.TechnicalPoint.AbstractPoint, out codeInfo);
            }

            return codeInfo;
        }
    }
}
