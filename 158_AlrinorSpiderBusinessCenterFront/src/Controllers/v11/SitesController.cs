/*
 * Serves GET v{version}/sites for API version 11.0. It loads all sites from the repository using
 * the caller's session token and turns one fault code into a 403. It returns 404 when nothing
 * comes back, and otherwise maps each site record into a SiteVM inside a SitesVM through the base
 * controller's FromResult.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
    /// <summary>
    ///   <para>The API implements the controller to administrate sites.</para> 
    ///   
    ///   <para>In order to test the functionality of a particular REST path, please click on the "Try it out" button on the right-hand side of the path.</para>
    /// </summary>
    [ApiVersion("11.0")]
    [Route("v{version:apiVersion}")]
    public sealed class SitesController : SbcBaseController
    {
        /// <summary>
        /// The repository goes to the base controller, which exposes it as SbcApiRepository and
        /// also supplies SessionToken to the action.
        /// </summary>
        public SitesController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository)
        {
        }

        /// <summary>
        ///   <para>The API offers the possibility to get the list of all sites from BusinessCenter.</para> 
        /// </summary>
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
            // This is declared outside the try so the result is still in scope after the catch
            // blocks, where every path that reaches it has assigned it.
            Spider.BusinessCenter.FrontendApi.Model.QueryResult<Spider.BusinessCenter.FrontendApi.Model.SiteDTO> sites;

            try
            {
                sites = SbcApiRepository.GetSites(SessionToken);
            }
            catch (SbcFaultException sbcEx) when (sbcEx.Code == "NoAccesToArticle")
            {
                // A fault with the code "NoAccesToArticle" becomes a 403, and the fault's own
                // message is passed on as the reason.
                return StatusCodeWithReason(403, sbcEx.Message);
            }
            catch (SbcFaultException sbcEx) when (SBCFaultCodes.IsNotAuthorized(sbcEx))
            {
                // Authorization faults are rethrown unchanged so they leave the action. Faults
                // matching neither filter are not caught either and propagate as well.
                throw;
            }

            // The 404 is returned only when the result is null and the model state is valid; a
            // null result with invalid model state falls through to FromResult.
            if (sites == null && ModelState.IsValid)
                return StatusCodeWithReason(404, "Sites are not found. Possible reason could be that the requested sites do not exist.");

            // LastUpdate is converted to UTC before it is formatted with the round-trip "O"
            // format, so the string ends in "Z". A value of Unspecified kind is treated as local
            // time by ToUniversalTime.
            return FromResult(sites, records => new SitesVM
            {
                Sites = records.Select(x => new SiteVM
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
                    UsedForNetworkProcessing = x.UsedForNetworkProcessing,
                    HideFromUserInterface = x.HideFromUserInterface,
                    LastUpdate = x.LastUpdate.ToUniversalTime().ToString("O")
                }).ToArray()
            }, true);
        }
    }
}
