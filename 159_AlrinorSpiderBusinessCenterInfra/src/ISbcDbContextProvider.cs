using System.Data.Common;

namespace Alrinor.Spider.BusinessCenter.Infrastructure
{
    /// <summary>
    /// Opens contexts and plain connections on the business center database.
    /// </summary>
    public interface ISbcDbContextProvider
    {
        SbcDbContext OpenContext(bool readOnly, bool autoDetectChangesEnabled);

        DbConnection OpenSqlConnection();
    }
}
