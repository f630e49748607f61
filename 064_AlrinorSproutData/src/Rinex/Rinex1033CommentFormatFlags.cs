namespace Alrinor.Sprout.Data.Rinex
{
    using System;

    /// <summary>
    /// How a 1033 comment is written: the "1033 " prefix, padding to the 60 columns of a RINEX comment, and the
    /// COMMENT label after it.
    /// </summary>
    [Flags]
    public enum Rinex1033CommentFormatFlags
    {
        Default = 0,
        Add1033Prefix = 1,
        PadToRinexCommentWidth = 2,
        AddCommentSuffix = 4
    }
}
