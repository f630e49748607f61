/*
 * Adds nothing to Json.NET's CamelCasePropertyNamesContractResolver and behaves exactly like its
 * base.
 */
using Newtonsoft.Json.Serialization;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    public sealed class ModelStateAwareCamelCasePropertyNamesContractResolver : CamelCasePropertyNamesContractResolver
    {
    }
}
