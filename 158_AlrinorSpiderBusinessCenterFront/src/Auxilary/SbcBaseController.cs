/*
 * Base for API controllers that share a repository and turn its results into HTTP responses. Query
 * results become 200 with an X-Total-Count header, or 404 when empty; single entities become 200
 * or 404, and deletes 204 or 404. The 200 and 201 paths go through the hidden Ok or Created. These
 * first check ModelState and instead return 400 with an SbcApiError when binding or validation
 * recorded errors.
 */
using System;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using NetTopologySuite.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    [ApiController]
    public abstract class SbcBaseController : ControllerBase
    {
        

        protected SbcBaseController(ISbcApiRepository sbcApiRepository) 
        {
            SbcApiRepository = sbcApiRepository ?? throw new ArgumentNullException(nameof(sbcApiRepository));
        }

        protected ISbcApiRepository SbcApiRepository { get; }

        private string _sessionToken;
        public string SessionToken
        {
            // A token set explicitly wins; otherwise it is read from the current request on each
            // get, and is null when the request carries none.
            get => _sessionToken ?? Request.GetAuthHeader();
            protected internal set => this._sessionToken = value; 
        }

        protected IActionResult StatusCodeWithReason(int statusCode, string reasonPhrase)
        {
            // The reason phrase goes on the response status line; the returned result carries only
            // the code.
            Response.HttpContext.Features.Get<IHttpResponseFeature>().ReasonPhrase = reasonPhrase;
            return new StatusCodeResult(statusCode);
        }

        /// <summary>
        /// Projects the whole data array at once, for callers that shape the page as one object;
        /// the overload below projects element by element.
        /// </summary>
        protected IActionResult FromResult<Tmodel>(QueryResult<Tmodel> queryResult, Func<Tmodel[], object> project,
            bool treatEmptyAsNotFound = true) where Tmodel : class
        {
            var projection = project(queryResult.Data);
            // The projection runs even when the data is empty, so a 404 body holds the projected
            // empty result, e.g. [] for the element-wise overload. Passing treatEmptyAsNotFound as
            // false turns an empty result into a 200.
            if (queryResult.Data.Length == 0 & treatEmptyAsNotFound)
            {
                return StatusCode(404, projection);
            }

            // The count is formatted with the invariant culture. It is added before Ok checks
            // ModelState, so a resulting 400 carries it too.
            Response.Headers.Add("X-Total-Count", queryResult.TotalCount.ToString(CultureInfo.InvariantCulture));
            return Ok(projection);
        }

        protected IActionResult FromResult<Tmodel>(QueryResult<Tmodel> queryResult, Func<Tmodel, object> project,
            bool treatEmptyAsNotFound = true) where Tmodel : class
        {
            var projection = queryResult.Data.Select(project).ToArray();
            if (queryResult.Data.Length == 0 & treatEmptyAsNotFound)
            {
                return StatusCode(404, projection);
            }
            
            Response.Headers.Add("X-Total-Count", queryResult.TotalCount.ToString(CultureInfo.InvariantCulture));
            return Ok(projection);
        }

        protected IActionResult FromEntity<Tmodel>(Tmodel entity, Func<Tmodel, object> project) where Tmodel : class
        {
            return entity == null 
                ? (IActionResult) NotFound() 
                : Ok(project(entity));
        }

        protected IActionResult FromDeleteResult(bool isOk) => isOk ? StatusCode(204) : StatusCode(404);

        /// <summary>
        /// Hides ControllerBase.Ok for calls from this class and its subclasses. Any model state
        /// error turns the response into 400 with an SbcApiError listing messages by key, without
        /// exception detail.
        /// </summary>
        protected new ObjectResult Ok(object value)
        {
            if (!ModelState.IsValid)
                return  new BadRequestObjectResult(new SbcApiError(ModelState, false));
            return base.Ok(value);
        }

        /// <summary>
        /// Applies the same model state check as Ok, then returns 201 with the value as body; no
        /// Location header is set.
        /// </summary>
        protected IActionResult Created(object value)
        {
            if (!ModelState.IsValid)
                return  new BadRequestObjectResult(new SbcApiError(ModelState, false));
            return this.StatusCode(201, value);
        }
        /// <summary>
        /// Parses well-known binary geometry bytes and writes them as indented GeoJSON with
        /// camelCase member names.
        /// </summary>
        internal static string GetGeoJsonFromWkbGeography(byte[] geography)
        {
            var reader = new WKBReader();
            var polygon = reader.Read(geography);

            var writer = new GeoJsonWriter
            {
                SerializerSettings = new JsonSerializerSettings()
                {
                    Formatting = Formatting.Indented,
                    ContractResolver = new CamelCasePropertyNamesContractResolver()
                }
            };

            return writer.Write(polygon);
        }
    }
}
