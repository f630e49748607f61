/*
 * Hosts the v11 roverErrorLogs endpoints. The one action here returns the list of time zones whose
 * ids callers pass to the API, built by FromResult with Project. The private helpers build a
 * BadRequest for an unknown zone id and sort SbcFaultException codes into time-span and
 * read-access failures.
 */
using System;
using System.Linq;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Utils;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.Versioning;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Swashbuckle.AspNetCore.Annotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
    [ApiVersion("11.0")]
    [Route("v{version:apiVersion}/roverErrorLogs")]
    [SwaggerGroup("Rover Error Logs")]
    public sealed class RoverErrorLogsController : SbcBaseController
    {
        private readonly IMapper _mapper;

        public RoverErrorLogsController(ISbcApiRepository sbcApiRepository, IMapper mapper)
            : base(sbcApiRepository)
        {
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        /// <summary>
        /// Add an error for wrong Timezone id and return a BadRequest
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private IActionResult WrongTimeZone(string keyName)
        {
            // The error is recorded under the key the caller supplies, so the 400 body names the
            // offending parameter.
            ModelState.AddModelError(keyName, $"Provided time zone id can't be found, please use Id from the time zone list");
            return BadRequest(ModelState);
        }
        
        /// <summary>
        /// Get the timezones to be used in the calls to the API
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("timezones")]
        [SbcAuth]
        [SwaggerGroup("Rover Error Logs")]
        [SwaggerResponse(200, "Loading successful, obtain the list of time zones from the body.", typeof(TimeZonesVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        public IActionResult GetTimeZones()
        {
            // The session token comes from the base controller. The list is not filtered by any
            // request input.
            var result = SbcApiRepository.GetTimeZones(SessionToken);

            return this.FromResult(result, records => new TimeZonesVM()
            {
                TimeZones = records.Select(Project).ToArray()
            });
        }      
        /// <summary>
        /// The fault code is matched by exact, case-sensitive string comparison.
        /// </summary>
        private static bool DoesExceedMaximumTimeSpan(Core.SbcFaultException exception) => exception.Code.Equals("RequestedExceededMaximumTimeSpan");

        /// <summary>
        /// Either of two distinct fault codes counts as lacking read access.
        /// </summary>
        private static bool HasNoReadAccess(Core.SbcFaultException exception) => exception.Code.Equals("RequestedUserNotFoundForRoverConnection") || exception.Code.Equals("NoPermissionToRead");

        /// <summary>
        /// Copies four fields one to one, renaming BaseUtcOffset to UtcOffset.
        /// </summary>
        private static TimeZoneVM Project(TimeZoneDTO x)
        {
            return new TimeZoneVM
            {
                Id = x.Id,
                UtcOffset = x.BaseUtcOffset,
                DisplayName = x.DisplayName,
                SupportsDaylightSavingTime = x.SupportsDaylightSavingTime
            };
        }
    }
}
