namespace Alrinor.Sprout.Dom.Coding
{
    public partial class CodeEntityWrapper
    {
        /// <summary>
        /// Wraps the technical point whose code names are built, with the table that looks up its
        /// code info.
        /// </summary>
        public CodeEntityWrapper(ITechnicalPoint technicalPoint, CodeLookupTable codeLookupTable)
        {
            this.technicalPoint = technicalPoint;
            this.codeLookupTable = codeLookupTable;
        }
    }
}
