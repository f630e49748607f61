namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// What kind of regional restriction is it
    /// </summary>
    public enum RegionType : byte
    {
        /// <summary>
        /// RegionalRestriction is 0, so it is the default value.
        /// </summary>
        RegionalRestriction = 0,

        CountryRestriction = 1
    }
}
