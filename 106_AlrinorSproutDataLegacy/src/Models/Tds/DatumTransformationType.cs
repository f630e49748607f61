namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Datum transformation type of a datum record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum DatumTransformationType
    {
    }
}
