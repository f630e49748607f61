/*
 * Queries and writes company rows through Entity Framework, opening a new context in each method
 * and disposing it before returning. Listing and counting apply the same filter from QueryDetails,
 * so a page and its total agree, and GetSortingColumn maps the caller's sort names to entity
 * column names. Writes either add a company outright or, in AddOrUpdate, look it up by number and
 * rename or create it, reporting which happened through an out value.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools;
using Alrinor.Spider.BusinessCenter.Infrastructure.Mappings;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Entity Framework based implementation of the companies repository.
    /// </summary>
    internal sealed class EFCompaniesRepository : EFBaseRepository, ICompaniesRepository
    {
        /// <summary>
        /// Constructs the object
        /// </summary>
        /// <param name="sbcContextProvider">Sbc Db context provider.</param>
        /// <param name="dateProvider">The date provider</param>
        public EFCompaniesRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider) : base(sbcContextProvider, dateProvider)
        {
        }

        IList<Company> ICompaniesRepository.GetCompanies(QueryDetails queryDetails)
        {
            using var context = OpenContext(readOnly: false);
            // Sorting comes before paging so that skip and take cut a stable, ordered sequence
            // rather than an arbitrary one.
            var companies = context.Company
                .ApplyFilter(queryDetails.FilterString)
                .ApplySort(GetSortingColumn(queryDetails.OrderBy), queryDetails.OrderAscending)
                .ApplyPaging(queryDetails.SkipSize, queryDetails.PageSize)
                .Select(CompaniesExtensions.ToModelExpr).ToList();

            return companies;
        }

        int ICompaniesRepository.GetCompaniesCount(QueryDetails queryDetails)
        {
            using var context = OpenContext(readOnly: false);
            // Only the filter is applied, without sorting or paging, so the result is the total
            // number of matches across all pages.
            var security = context.Company.ApplyFilter(queryDetails.FilterString).Count();

            return security;
        }

        private static string GetSortingColumn(string orderBy)
        {
            // Unknown names fall back to "Id", as does null, since a null string only matches the
            // discard; for example, "Number" becomes "CompanyNumber".
            return orderBy switch
            {
                "Name" => "CompanyName",
                "Number" => "CompanyNumber",
                _ => "Id",
            };
        }

        Company ICompaniesRepository.GetCompanyByNumber(string companyNumber)
        {
            using var context = OpenContext(readOnly: false);
            // SingleOrDefault throws if more than one company shares the number and returns null
            // when none does.
            var companyEntity = context.Company.SingleOrDefault(x => x.Number == companyNumber);

            return companyEntity == null ? null : companyEntity.ToModel();
        }

        bool ICompaniesRepository.DoesCompanyExist(string companyNumber)
        {
            using var context = OpenContext(readOnly: false);
            return context.Company.Any(x => x.Number == companyNumber);
        }

        int ICompaniesRepository.Add(CompanyAddDto company)
        {
            using var context = OpenContext(readOnly: false);
            var entity = new Company
            {
                Name = company.Name,
                Number = company.Number,
            };
            context.Company.Add(entity);
            context.SaveChanges();

            // The Id is read after SaveChanges, once Entity Framework has filled in the key
            // generated by the database.
            return entity.Id;
        }

        int ICompaniesRepository.AddOrUpdate(string companyNumber, string companyName)
        {
            // The cast is needed because AddOrUpdate is implemented explicitly and cannot be
            // called through this directly.
            return (this as ICompaniesRepository).AddOrUpdate(companyNumber, companyName, out _);
        }

        int ICompaniesRepository.AddOrUpdate(string companyNumber, string companyName, out CompanyAddOrUpdateResult updateResult)
        {
            updateResult = CompanyAddOrUpdateResult.CompanyNotUpdated;
            // A blank number returns 0 with CompanyNotUpdated and never touches the database.
            if (string.IsNullOrWhiteSpace(companyNumber))
            {
                return 0;
            }

            using var context = OpenContext(readOnly: false);
            var companyEntity = context.Company.SingleOrDefault(c => c.Number == companyNumber);
            // The rename happens only when the stored name differs and the new name is not blank;
            // an existing company with the same or a blank name keeps its row, and its Id is
            // returned with CompanyNotUpdated.
            if (companyEntity != null && companyEntity.Name != companyName && !string.IsNullOrWhiteSpace(companyName))
            {
                companyEntity.Name = companyName;
                context.SaveChanges();

                updateResult = CompanyAddOrUpdateResult.CompanyUpdated;
            }
            else if (companyEntity == null)
            {
                companyEntity = new Company
                {
                    Name = string.IsNullOrWhiteSpace(companyName) ? companyNumber : companyName,
                    Number = companyNumber,
                };
                context.Company.Add(companyEntity);
                context.SaveChanges();

                updateResult = CompanyAddOrUpdateResult.CompanyAdded;
            }

            return companyEntity.Id;
        }

        bool ICompaniesRepository.IsCompanyAssignedToDealer(int companyId)
        {
            using var context = OpenContext(readOnly: false);
            // This is false both for an unknown id and for a company with no DealerSoldTo.
            return context.Company.Any(c => c.Id == companyId && c.DealerSoldTo != null);
        }
    }
}
