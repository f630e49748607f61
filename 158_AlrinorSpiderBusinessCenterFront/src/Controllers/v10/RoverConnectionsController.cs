/*
 * Declares the versioned roverConnections route and its Swagger group, and requires both a
 * repository and a mapper at construction; it defines no actions of its own.
 */
#region Imports

using AutoMapper;
using System;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Microsoft.AspNetCore.Mvc;

#endregion
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10
{
  [ApiVersion("10.0")]
  [Route("v{version:apiVersion}/roverConnections")]
  [SwaggerGroup("Rover Connections")]
  public sealed class RoverConnectionsController : SbcBaseController
  {
    private readonly IMapper _mapper;

    public RoverConnectionsController(ISbcApiRepository sbcApiRepository, IMapper mapper) : base(sbcApiRepository)
    {
      _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }
  }
}
