using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for converting between the core and WCF GetDetailedConnectionLogReportKpisResponse DTOs.
    /// </summary>
    public static class GetDetailedConnectionLogReportKpisResponseExtensions
    {
        /// <summary>
        /// Converts a WCF DTO to a core model.
        /// </summary>
        /// <param name="wcfModel">The wcf DTO.</param>
        /// <returns>The core DTO.</returns>
        public static BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportKpisResponse ToCoreModel(this GetDetailedConnectionLogReportKpisResponse wcfModel)
        {
            // Null passes through unchanged instead of producing a response filled with zeros.
            if (wcfModel == null)
            {
                return null;
            }

            // The four figures are copied as given; no units or ranges are converted or checked
            // here.
            return new BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportKpisResponse
            {
                KpiTimeToFirstData = wcfModel.KpiTimeToFirstData,
                KpiNoDataTime = wcfModel.KpiNoDataTime,
                KpiSingleBaseTime = wcfModel.KpiSingleBaseTime,
                KpiNetworkCorrectionsTime = wcfModel.KpiNetworkCorrectionsTime
            };
        }

        /// <summary>
        /// Converts a collection of WCF DTOs to a collection of core models.
        /// </summary>
        /// <param name="wcfModels">The wcf DTOs.</param>
        /// <returns>The core DTOs.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportKpisResponse> ToCoreModel(this System.Collections.Generic.IList<GetDetailedConnectionLogReportKpisResponse> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // The element type is inferred from the single-item conversion, so the list holds core
            // DTOs.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core model to a WCF model.
        /// </summary>
        /// <param name="coreModel">The core DTO.</param>
        /// <returns>The WCF DTO.</returns>
        public static GetDetailedConnectionLogReportKpisResponse ToWcfModel(this BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportKpisResponse coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // Must list the same four figures as ToCoreModel so that a round trip keeps every
            // value.
            return new GetDetailedConnectionLogReportKpisResponse
            {
                KpiTimeToFirstData = coreModel.KpiTimeToFirstData,
                KpiNoDataTime = coreModel.KpiNoDataTime,
                KpiSingleBaseTime = coreModel.KpiSingleBaseTime,
                KpiNetworkCorrectionsTime = coreModel.KpiNetworkCorrectionsTime
            };
        }

        /// <summary>
        /// Converts a collection of core models to a collection of WCF models.
        /// </summary>
        /// <param name="coreModels">The core DTOs.</param>
        /// <returns>The WCF DTOs.</returns>
        public static System.Collections.Generic.IList<GetDetailedConnectionLogReportKpisResponse> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportKpisResponse> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Order and count are kept; a null element stays null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts a multiple result of GetDetailedConnectionLogReportKpisResponse.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The converted result.</returns>
        public static MultipleResult<GetDetailedConnectionLogReportKpisResponse> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.GetDetailedConnectionLogReportKpisResponse> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied rather than counted, so it can be larger than the number of
            // entries on this page.
            return new MultipleResult<GetDetailedConnectionLogReportKpisResponse>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
