/*
 * Registers the obsolete v11 roverConnections route under the Rover Connections swagger group. It
 * takes the repository and a mapper but declares no action methods, and its attribute points
 * callers to the Rover Error Logs calls.
 */
using System;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.Versioning;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
    [ApiVersion("11.0")]
    [Route("v{version:apiVersion}/roverConnections")]
    [Obsolete("Replaced with the calls in 'Rover Error Logs'")]
    [SwaggerGroup("Rover Connections")]
    public sealed class RoverConnectionsController : SbcBaseController
    {
        private readonly IMapper _mapper;

        public RoverConnectionsController(ISbcApiRepository sbcApiRepository, IMapper mapper)
            : base(sbcApiRepository)
        {
            // A null mapper is rejected at construction.
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
    }
}
