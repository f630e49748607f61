namespace Alrinor.Sprout.Data.Ascii.Export
{
    /// <summary>
    /// Which free code of each name is exported: all up to the template's limit (None), the newest or the oldest.
    /// </summary>
    internal enum FreeCodeOperator
    {
        None,
        Newest,
        Oldest
    }
}
