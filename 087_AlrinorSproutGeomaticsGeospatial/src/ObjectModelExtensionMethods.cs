namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The markers that <see cref="OgcUrnParser"/> looks for in the code part of an OGC URN: a code that carries
    /// one names its authority by it (the parser cuts the marker's length off the code).
    /// </summary>
    internal static class ObjectModelExtensionMethods
    {
        /// <summary>The marker of an identifier code (three characters).</summary>
        internal const string IdText = "ID:";

        /// <summary>The marker of an operation code (four characters).</summary>
        internal const string OperationText = "OPR:";
    }
}
