/*
 * Serves a version 9 GET endpoint that returns the sites visible to the caller's session. It asks
 * the repository for sites with the session token and turns one fault code into a 403. It answers
 * 404 when no result comes back and the model state is valid. Otherwise it projects each site
 * record into a view model through FromResult.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    /// <summary>
    /// The version segment in the route template is bound to this controller's API version, so the
    /// action route "sites" sits beneath it.
    /// </summary>
    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}")]
    public sealed class SitesController : SbcBaseController
    {
        public SitesController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository) { }

        /// <summary>Lists all the available sites</summary>
        /// <returns>Returns the list of sites</returns>
        [HttpGet]
        [Route("sites")]
        [SbcAuth]
        [SwaggerGroup("Sites")]
        [SwaggerResponse(200, "Loading successful, obtain the list of sites from the body.", typeof(SitesVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(403, "The user does not have the neccessary privileges to get the site information.")]
        [SwaggerResponse(404, "Sites are not found. Possible reason could be that the requested Sites do not exist.")]
        [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
        public IActionResult GetSites()
        {
            // Declared outside the try block so the result can be used after the fault handling.
            QueryResult<SiteDTO> result;
            try
            {
                result = SbcApiRepository.GetSites(SessionToken);
            }
            catch (SbcFaultException ex) when (ex.Code == "NoAccesToArticle")
            {
                // The repository's access-denied fault becomes a 403 response that carries the
                // fault's own message.
                return StatusCodeWithReason(403, ex.Message);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                // Authorization faults are rethrown as they are, so the original stack trace is
                // kept.
                throw;
            }

            // A null result gives 404 only while the model state is valid. With invalid model
            // state, a null result falls through to FromResult.
            if (result == null && ModelState.IsValid)
            {
                return StatusCodeWithReason(404, "Sites are not found. Possible reason could be that the requested sites do not exist.");
            }

            // Each record is copied field by field. LastUpdate is converted to universal time and
            // written in the round-trip "O" format, and the sequence is materialized with ToArray.
            return FromResult(result, records => new SitesVM
            {
                Sites = records.Select(x => new SiteVM()
                {
                    Id = x.Id,
                    SiteServerName = x.SiteServerName,
                    NetworkServerHostName = x.NetworkServerHostName,
                    SiteCode = x.SiteCode,
                    Latitude = x.Latitude,
                    Longitude = x.Longitude,
                    Height = x.Height,
                    ReceiverFirmwareVersion = x.ReceiverFirmwareVersion,
                    ReceiverType = x.ReceiverType,
                    ReceiverSerialNumber = x.ReceiverSerialNumber,
                    AntennaType = x.AntennaType,
                    AntennaSerialNumber = x.AntennaSerialNumber,
                    Connected = x.Connected,
                    Started = x.Started,
                    ReceivingData = x.ReceivingData,
                    LastUpdate = x.LastUpdate.ToUniversalTime().ToString("O"),
                    UsedForNetworkProcessing = x.UsedForNetworkProcessing,
                    HideFromUserInterface = x.HideFromUserInterface
                }).ToArray()
            }, true);
        }

    }
}
