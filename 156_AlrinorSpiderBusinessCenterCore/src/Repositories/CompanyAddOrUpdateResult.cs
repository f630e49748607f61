namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Company add or update result enumeration
    /// </summary>
    public enum CompanyAddOrUpdateResult
    {
        /// <summary>
        /// Specified company has been added to database
        /// </summary>
        CompanyAdded,

        /// <summary>
        /// Company has been found in database but has been updated since information has been changed
        /// </summary>
        CompanyUpdated,

        /// <summary>
        /// Company has been found in database, but information is same, no changes have been made
        /// </summary>
        CompanyNotUpdated
    }
}
