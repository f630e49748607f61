namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Members have no explicit values, so Normal is 0 and is also the default of an unset field.
    /// </summary>
    public enum UserGroupStatus
    {
        /// <summary>
        /// Everyone follows as 1; reordering these members changes the stored meaning of existing
        /// values.
        /// </summary>
        Normal,

        /// <summary>
        /// Special user group each user is member of
        /// </summary>
        Everyone
    }
}
