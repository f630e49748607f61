/*
 * Removes from each operation's parameter list every parameter whose CLR type
 * RemoveInvalidTypesDocumentFilter.ShouldRemoveParameter flags, such as CancellationToken, Stream
 * or object, matching API descriptions to OpenAPI parameters by name.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// Documentation filter that removes <see cref="System.Threading.CancellationToken"/> parameters from public APIs.
    /// </summary>
    internal sealed class RemoveCancellationTokenParameterFilter : IOperationFilter
    {
        void IOperationFilter.Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            // Descriptions without a ParameterDescriptor are skipped; ToList is needed to reach
            // List.ForEach.
            context.ApiDescription.ParameterDescriptions
                .Where(pd => pd.ParameterDescriptor != null && RemoveInvalidTypesDocumentFilter.ShouldRemoveParameter(pd.ParameterDescriptor.ParameterType))
                .ToList()
                .ForEach(pd =>
                {
                    // A null Parameters list gives null and nothing is removed; SingleOrDefault
                    // expects at most one parameter per name.
                    var target = operation.Parameters?.SingleOrDefault(p => p.Name == pd.Name);
                    if (target is not null)
                    {
                        operation.Parameters.Remove(target);
                    }
                });
        }
    }
}
