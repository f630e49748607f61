using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// Documents that the body must always be sent for HTTP POST and PUT methods.
    /// </summary>
    internal sealed class BodyAsRequiredOperationFilter : IOperationFilter
    {
        /// <summary>
        /// Only operations that already have a body are touched; operations without one get no body
        /// added.
        /// </summary>
        void IOperationFilter.Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            if (operation.RequestBody is not null)
            {
                operation.RequestBody.Required = true;
            }
        }
    }
}
