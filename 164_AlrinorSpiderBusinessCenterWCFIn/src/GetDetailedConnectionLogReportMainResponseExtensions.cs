using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for converting between the core and WCF GetDetailedConnectionLogReportMainResponse DTO.
    /// </summary>
    public static class GetDetailedConnectionLogReportMainResponseExtensions
    {
        /// <summary>
        /// Converts a WCF DTO to a core model.
        /// </summary>
        /// <param name="wcfModel">The wcf DTO.</param>
        /// <returns>The core DTO.</returns>
        public static BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportMainResponse ToCoreModel(this GetDetailedConnectionLogReportMainResponse wcfModel)
        {
            // Null in, null out, so a missing report stays distinguishable from one that reports
            // zero users.
            if (wcfModel == null)
            {
                return null;
            }

            // All five figures are copied as is; their totals are not checked against each other.
            return new BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportMainResponse
            {
                AmountUsers = wcfModel.AmountUsers,
                AmountConnections = wcfModel.AmountConnections,
                ConnectionTime = wcfModel.ConnectionTime,
                AmountCompanies = wcfModel.AmountCompanies,
                AmountSubscriptions = wcfModel.AmountSubscriptions
            };
        }

        /// <summary>
        /// Converts a collection of WCF DTOs to a collection of core DTO.
        /// </summary>
        /// <param name="wcfModels">The wcf DTOs.</param>
        /// <returns>The core DTOs.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportMainResponse> ToCoreModel(this System.Collections.Generic.IList<GetDetailedConnectionLogReportMainResponse> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Maps one to one in the same order; an empty input gives an empty list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core DTO to a WCF DTO.
        /// </summary>
        /// <param name="coreModel">The core DTO.</param>
        /// <returns>The WCF DTO.</returns>
        public static GetDetailedConnectionLogReportMainResponse ToWcfModel(this BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportMainResponse coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // Keep in step with ToCoreModel so that no figure is dropped on a round trip.
            return new GetDetailedConnectionLogReportMainResponse
            {
                AmountUsers = coreModel.AmountUsers,
                AmountConnections = coreModel.AmountConnections,
                ConnectionTime = coreModel.ConnectionTime,
                AmountCompanies = coreModel.AmountCompanies,
                AmountSubscriptions = coreModel.AmountSubscriptions
            };
        }

        /// <summary>
        /// Converts a collection of core DTOs to a collection of WCF DTOs.
        /// </summary>
        /// <param name="coreModels">The core DTOs.</param>
        /// <returns>The WCF DTOs.</returns>
        public static System.Collections.Generic.IList<GetDetailedConnectionLogReportMainResponse> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportMainResponse> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Produces a new list, so the caller's list is not changed.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts a multiple result of GetDetailedConnectionLogReportMainResponse.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The converted result.</returns>
        public static MultipleResult<GetDetailedConnectionLogReportMainResponse> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportMainResponse> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied from the source, not recomputed from Entries.
            return new MultipleResult<GetDetailedConnectionLogReportMainResponse>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
