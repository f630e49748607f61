namespace Alrinor.Sprout.Data.Rinex
{
    using System;

    /// <summary>
    /// What parsing a 1033 comment checks: the checksum of its data and the COMMENT label after it.
    /// </summary>
    [Flags]
    public enum Rinex1033CommentParseFlags
    {
        Default = 0,
        VerifyChecksum = 1,
        RequireCommentSuffix = 2
    }
}
