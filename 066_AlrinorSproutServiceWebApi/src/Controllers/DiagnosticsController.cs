/*
 * Exposes one POST endpoint that hands the request body straight back as the response with status
 * 200. The route combines the version constraint, controller name and action name, so a version 1
 * request goes to api/v1/Diagnostics/Echo. Because the parameter and result are dynamic, the body
 * is returned in whatever shape the JSON input had.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Sprout.Service.WebApi.Controllers
{
    [ApiController]
    [Route("api/v{version:ApiVersion}/[controller]/[action]")]
    public sealed class DiagnosticsController: WebApiController
    {
        /// <summary>
        /// Echoes back the specified item which was sent via a HTTP Post Request Message.
        /// </summary>
        /// <param name="item">The item to be sent back.</param>
        /// <returns>The item which was send via the request.</returns>
        [HttpPost]
        [ProducesResponseType(StatusCodes.Status200OK)]
        public dynamic Echo([FromBody] dynamic item)
        {
            return item;
        }
    }
}
