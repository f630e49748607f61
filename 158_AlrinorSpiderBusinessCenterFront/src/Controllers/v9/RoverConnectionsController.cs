/*
 * Declares the version 9 controller routed at v{version}/roverConnections and grouped under "Rover
 * Connections" in Swagger; it holds the base repository and a mapper and defines no actions of its
 * own.
 */
using System;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    #region Using Directives

    #endregion

    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}/roverConnections")]
    [SwaggerGroup("Rover Connections")]
    public sealed class RoverConnectionsController : SbcBaseController
    {
        private readonly IMapper _mapper;

        public RoverConnectionsController(ISbcApiRepository sbcApiRepository, IMapper mapper) : base(sbcApiRepository)
        {
            // A null mapper fails construction with ArgumentNullException, so _mapper is never
            // null afterwards.
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
    }
}
