/*
 * Lists the sites visible to the current session. GetSites fetches them from the repository with
 * the session token and turns an access-denied fault into 403 and a null result into 404.
 * Otherwise it projects each record into a view model field by field and rewrites the last-update
 * time as a UTC round-trip string.
 */
#region Imports

using System;
using System.Linq;
using System.Net;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;


#endregion
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10
{
  [ApiVersion("10.0")]
  [Route("v{version:apiVersion}")]
  public sealed class SitesController : SbcBaseController
  {
    public SitesController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository)
    {
    }

    #region Methods

    /// <summary>
    /// 
    /// Let's user get Site data.
    /// 
    /// 
    /// 
    /// **Sample request:**
    ///     GET /v10/sites
    /// 
    /// 
    /// 
    ///   Values
    ///   -------
    /// 
    /// 
    /// 
    ///   id
    /// 
    ///   connected
    /// 
    ///   receivingdata
    /// 
    ///   lastupdate
    /// 
    ///   sitecode
    /// 
    ///          
    /// 
    ///        
    /// </summary>
    /// <returns>
    ///
    ///Returned information contains at least one site.
    /// 
    /// </returns>
    [HttpGet]
    [Route("sites")]
    [SbcAuth]
    [SwaggerGroup("Sites")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.OK, "Loading successful, obtain the list of sites from the body.", typeof(SitesVM))]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.Unauthorized, "Wrong session token.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.Forbidden, "The user does not have the neccessary privileges to get the site information.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.NotFound, "Sites are not found. Possible reason could be that the requested Sites do not exist.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.BadRequest, "The request is invalid. Please check input parameter values.", Type = null)]
    public IActionResult GetSites()
    {
      // Declared before the try so the result outlives it; every catch path either returns or
      // rethrows, so it is always assigned when read.
      QueryResult<SiteDTO> response;
      try
      {
        response = SbcApiRepository.GetSites(SessionToken);
      }
      catch (SbcFaultException exc) when (exc.Code == "NoAccesToArticle")
      {
        // A fault with code "NoAccesToArticle" becomes 403 carrying the fault's own message; this
        // filter is tested first, so it wins over the not-authorized filter.
        return StatusCodeWithReason((int) HttpStatusCode.Forbidden, exc.Message);
      }
      catch (SbcFaultException exc) when (SBCFaultCodes.IsNotAuthorized(exc))
      {
        // Not-authorized faults are rethrown with their original stack; faults matching neither
        // filter, and other exceptions, propagate as well.
        throw;
      }
      // Only a null result with valid model state becomes 404; any other result goes on to
      // FromResult.
      if (response == null && ModelState.IsValid)
      {
        return StatusCodeWithReason(StatusCodes.Status404NotFound, "Sites are not found. Possible reason could be that the requested sites do not exist.");
      }
      // LastUpdate is converted to UTC and written in round-trip "O" format, so a local 10:00 at
      // UTC+2 becomes 08:00 with a trailing Z.
      return FromResult(response, records => new SitesVM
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
      });
    }

    #endregion
  }
}
