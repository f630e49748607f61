/*
 * Binds DataTableParameters from a request with a JSON body. The body is read into a JObject, and
 * FillJsonValues maps the jtable-style fields onto the typed properties and copies every top-level
 * property into AdditionalValues. After a successful read, route values and then query-string
 * entries are added on top. Requests whose content type is not JSON, and bodies that cannot be
 * read, end in a failed binding.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.WebUtilities;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Globalization;
    using System.Threading.Tasks;
    using Microsoft.Extensions.Primitives;

    public class DataTableParametersBinder : IModelBinder
    {
        public async Task BindModelAsync(ModelBindingContext bindingContext)
        {
            // Binding any other model type leaves the Result unset.
            if (bindingContext.ModelType != typeof(DataTableParameters))
            {
                return;
            }
            var parameters = new DataTableParameters();
            var contentType = bindingContext.HttpContext.Request.ContentType ?? string.Empty;
            RouteData routeData = bindingContext.HttpContext.GetRouteData();
            // Only content types starting with application/json or text/json, in any case, are
            // accepted.
            if (contentType.StartsWith("application/json", StringComparison.InvariantCultureIgnoreCase) ||
                contentType.StartsWith("text/json", StringComparison.InvariantCultureIgnoreCase))
            {
                await TryLoadJson(bindingContext, parameters);
                // TryLoadJson reports failure only through a model error, so ModelState is checked
                // here.
                if (!bindingContext.ModelState.IsValid)
                {
                    bindingContext.Result = ModelBindingResult.Failed();
                    return;
                }
                if (routeData != null)
                {
                    // Route values and then query entries replace JSON properties with the same
                    // name, and the query string wins over both.
                    foreach (var kvp in routeData.Values)
                    {
                        parameters.AdditionalValues[kvp.Key] = Convert.ToString(kvp.Value, CultureInfo.InvariantCulture);
                    }
                }
                foreach (var kvp in bindingContext.HttpContext.Request.Query)
                {
                    parameters.AdditionalValues[kvp.Key] = kvp.Value;
                }
            }
            else
            {
                bindingContext.Result = ModelBindingResult.Failed();
                return;
            }

            bindingContext.Result = ModelBindingResult.Success(parameters);
        }

        /// <summary>
        /// Any failure while reading or mapping, such as invalid JSON or a non-numeric jtPageSize,
        /// is caught and recorded as a single model error under "InputParameter".
        /// </summary>
        private static async Task TryLoadJson(ModelBindingContext bindingContext, DataTableParameters parameters)
        {
            try
            {
                using (var streamReader = new HttpRequestStreamReader(bindingContext.HttpContext.Request.Body, System.Text.Encoding.UTF8))
                using (var jsonReader = new JsonTextReader(streamReader) { DateParseHandling = DateParseHandling.DateTimeOffset })
                {
                    JObject json = await JObject.LoadAsync(jsonReader);
                    FillJsonValues(json, parameters);
                }
            }
            catch
            {
                bindingContext.ModelState.AddModelError("InputParameter", "Invalid input parameters");
                return;
            }
        }

        /// <summary>
        /// Fields that are missing or JSON null keep their defaults: PageSize 10, StartIndex 0 and
        /// an empty filter.
        /// </summary>
        private static void FillJsonValues(JObject json, DataTableParameters parameters)
        {
            var jtStartIndex = json["jtStartIndex"];
            if (jtStartIndex != null && jtStartIndex.Type != JTokenType.Null)
            {
                parameters.StartIndex = jtStartIndex.Value<int>();
            }
            var jtPageSize = json["jtPageSize"];
            if (jtPageSize != null && jtPageSize.Type != JTokenType.Null)
            {
                parameters.PageSize = jtPageSize.Value<int>();
            }
            var jtSorting = json["jtSorting"];
            if (jtSorting != null && jtSorting.Type != JTokenType.Null)
            {
                // Example: "Name DESC" sets SortBy "Name" and SortAscending false. Any second word
                // other than DESC sorts ascending, and a single word such as "Name" leaves sorting
                // unset.
                var parsedSorting = jtSorting.Value<string>()?.Split(new[] { " " }, 2, StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();
                if (2 == parsedSorting.Length)
                {
                    parameters.SortBy = parsedSorting[0];
                    parameters.SortAscending = !("DESC".Equals(parsedSorting[1], StringComparison.OrdinalIgnoreCase));
                }
            }
            var searchByType = json["searchByType"];
            if (searchByType != null && searchByType.Type != JTokenType.Null)
            {
                parameters.SearchByType = searchByType.Value<int>();
            }
            var filterString = json["filterString"];
            if (filterString != null && filterString.Type != JTokenType.Null)
            {
                parameters.FilterString = filterString.Value<string>();
            }
            var idFilter = json["idFilter"];
            // idFilter is read only when it is a JSON array; a single number is ignored here.
            if (idFilter != null && idFilter.Type != JTokenType.Null && idFilter.Type == JTokenType.Array)
            {
                parameters.IdFilter = idFilter.ToObject<int[]>();
            }
            foreach (JProperty property in json.Properties())
            {
                // Every property is also kept as text. Strings keep their raw value, while objects
                // and arrays keep their JSON text.
                parameters.AdditionalValues[property.Name] = property.Value.ToString();
            }
        }
    }
}
