namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Point classification; Conversion maps it to and from the record's text codes, so the numbers are not written.
    /// </summary>
    internal enum Classification
    {
        Undefined,
        Normal,
        Control,
        Stakeout,
        Check,
        BackSight,
        DeletedNormal,
        DeletedControl,
        DeletedStakeout,
        DeletedCheck,
        DeletedBackSight,
        Construction,
        Adjusted,
        Averaged,
        DeletedConstruction,
        DeletedAdjusted,
        DeletedAveraged
    }
}
