namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    /// <summary>
    /// Type code of the coordinate system record.
    /// </summary>
    internal static class TypeCodes
    {
        internal const string CoordinateSystemTypeCode = "86";
    }
}
