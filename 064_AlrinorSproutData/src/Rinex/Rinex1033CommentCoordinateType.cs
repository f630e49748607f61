namespace Alrinor.Sprout.Data.Rinex
{
    /// <summary>
    /// The coordinate type byte of a 1033 comment; the comment accepts the values 0 and 1.
    /// </summary>
    public enum Rinex1033CommentCoordinateType : byte
    {
    }
}
