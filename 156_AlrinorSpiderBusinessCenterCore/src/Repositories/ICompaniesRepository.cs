using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with companies.
    /// </summary>
    public interface ICompaniesRepository
    {
        /// <summary>
        /// Gets list of companies based on specified query details.
        /// </summary>
        /// <param name="queryDetails">Query details <see cref="QueryDetails"/>.</param>
        /// <returns>Enumerator of companies.</returns>
        IList<Company> GetCompanies(QueryDetails queryDetails);

        /// <summary>
        /// Gets companies count based on specified query details.
        /// </summary>
        /// <param name="queryDetails">Query details <see cref="QueryDetails"/>.</param>
        /// <returns>Count of companies.</returns>
        int GetCompaniesCount(QueryDetails queryDetails);

        /// <summary>
        /// Gets the company by company number
        /// </summary>
        /// <param name="companyNumber">company number</param>
        /// <returns>company</returns>
        Company GetCompanyByNumber(string companyNumber);

        /// <summary>
        /// Checks the company existing by company number
        /// </summary>
        /// <param name="companyNumber">company number</param>
        /// <returns>is the company exist</returns>
        bool DoesCompanyExist(string companyNumber);

        /// <summary>
        /// Checks if a company is assigned to a dealer
        /// </summary>
        /// <param name="companyId">company id</param>
        /// <returns>if a company is assigned to a dealer</returns>
        bool IsCompanyAssignedToDealer(int companyId);

        /// <summary>
        /// Adds the specified company to database.
        /// </summary>
        /// <param name="company">Company to add.</param>
        /// <returns>Company ID.</returns>
        int Add(CompanyAddDto company);

        /// <summary>
        /// Adds or updates specified company to database.
        /// </summary>
        /// <param name="companyNumber">Company number.</param>
        /// <param name="companyName">Company name.</param>
        /// <returns>Company ID.</returns>
        int AddOrUpdate(string companyNumber, string companyName);

        /// <summary>
        /// Adds or updates specified company to database.
        /// </summary>
        /// <param name="companyNumber">Company number.</param>
        /// <param name="companyName">Company name.</param>
        /// <param name="updateResult">Update result</param>
        /// <returns>Company ID.</returns>
        int AddOrUpdate(string companyNumber, string companyName, out CompanyAddOrUpdateResult updateResult);
    }
}
