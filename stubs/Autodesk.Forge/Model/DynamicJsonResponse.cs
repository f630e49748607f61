// Stand-in for the Forge SDK's JSON answer: the HTTP status beside the parsed body (Content / Body).
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Model
{
    public class DynamicJsonResponse : DynamicDictionary
    {
        public DynamicJsonResponse(int statusCode, JToken body) : base(body is JObject || body is JArray ? body : null)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }

        public object Content => this;

        public dynamic Body => this;
    }
}
