using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// This is a parameter filter that will add the "collectionFormat" extension when the schema is an array.
    /// This is needed for the javascript client to work.
    /// </summary>
    internal sealed class SbcArraysWithCollectionFormatMultiParameterFilter : IParameterFilter
    {
        void IParameterFilter.Apply(OpenApiParameter parameter, ParameterFilterContext context)
        {
            //Serialize arrays in query string with collectionFormat=multi
            if (parameter.In is ParameterLocation.Query)
            {
                // Schema may be null, so the check avoids dereferencing it.
                if ("array" == parameter.Schema?.Type)
                {
                    // Add throws if the key already exists, so this filter must run only once per
                    // parameter.
                    parameter.Schema.Extensions.Add("collectionFormat", new OpenApiString("multi"));
                }
            }
        }
    }
}
