namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// Whether the columns of a text file are split at delimiters or at user-defined widths.
    /// </summary>
    public enum ColumnSeparationKind
    {
        Free,
        UserDefined
    }
}
