/*
 * Documents response headers declared with SwaggerHeaderResponseAttribute. For each attribute it
 * looks up the response with the same status code, adds or replaces a header carrying the
 * description, and attaches a schema when a type is given and the schema repository already knows
 * it. Attributes whose status code has no documented response are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    internal sealed class SwaggerHeaderReponseOperationFilter : IOperationFilter
    {
        #region IOperationFilter Members

        void IOperationFilter.Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            IEnumerable<SwaggerHeaderResponseAttribute> swaggerHeaderResponseAttributes = context.ApiDescription.CustomAttributes().OfType<SwaggerHeaderResponseAttribute>();

            foreach (SwaggerHeaderResponseAttribute swaggerHeaderResponseAttribute in swaggerHeaderResponseAttributes)
            {
                // Response keys are status-code strings, so StatusCode 201 looks up "201"; a
                // missing response is not created.
                if (operation.Responses.TryGetValue(swaggerHeaderResponseAttribute.StatusCode.ToString(), out OpenApiResponse response))
                {
                    // A response may have no header dictionary yet.
                    response.Headers ??= new Dictionary<string, OpenApiHeader>();

                    // The indexer overwrites, so two attributes with the same status and header
                    // name keep the last one.
                    OpenApiHeader header = response.Headers[swaggerHeaderResponseAttribute.Header] = new OpenApiHeader()
                    {
                        Description = swaggerHeaderResponseAttribute.Description
                    };

                    if (swaggerHeaderResponseAttribute.Type is { } type)
                    {
                        // Only types already in the repository get a schema; otherwise the header
                        // has a description only.
                        if (context.SchemaRepository.TryLookupByType(type, out OpenApiSchema schema))
                        {
                            // A schema with a reference id is linked by reference rather than
                            // copied.
                            if (schema.Reference is not null && !string.IsNullOrEmpty(schema.Reference.Id))
                            {
                                header.Schema = new OpenApiSchema()
                                {
                                    Type = "string",
                                    Reference = schema.Reference,
                                };
                            }
                            else
                            {
                                // Inline schemas contribute only Type and Format; other settings
                                // of the stored schema are not carried over.
                                header.Schema = new OpenApiSchema()
                                {
                                    Type = schema.Type,
                                    Format = schema.Format,
                                };
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
