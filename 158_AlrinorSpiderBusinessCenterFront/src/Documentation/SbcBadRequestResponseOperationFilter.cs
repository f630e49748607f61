/*
 * Runs once per operation and shares the schema repository with all other operations. Each call
 * replaces the generated SbcApiError schema with a hand-written one whose InnerException and
 * ModelState point back to the same schema id, so the definition nests recursively. It then adds a
 * 400 response referencing that schema if none exists, and a 403 response for endpoints carrying
 * SbcAuthAttribute. Because every call writes the same definition, the result does not depend on
 * how many operations there are or their order.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// This filter enables the mapping the <see cref="SbcApiError"/> model to model in swagger
    /// </summary>
    internal sealed class SbcBadRequestResponseOperationFilter : IOperationFilter
    {
        /// <summary>
        /// Read at Apply time, so the configured SchemaIdSelector produces the same schema id the
        /// generator uses.
        /// </summary>
        private readonly IOptions<SwaggerGenOptions> _options;

        /// <summary>
        /// Only stores the options; nothing is read until Apply runs.
        /// </summary>
        public SbcBadRequestResponseOperationFilter(IOptions<SwaggerGenOptions> options)
        {
            _options = options;
        }

        void IOperationFilter.Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            //This filter enables the mapping the SbcApiError model to model in swagger
            //Since there are tons of 400 listed there by default

            //Remove the previous definition of SbcApiError forcibly (due to wrongly defined camels)
            string schemeKey = _options.Value.SchemaGeneratorOptions.SchemaIdSelector(typeof(SbcApiError));
            // Clearing the key first lets the hand-made definition replace the generated one, and
            // lets every later operation add it again under the same key.
            context.SchemaRepository.Schemas.Remove(schemeKey);

            //Define the schema manually according .NET WebApi2 Default errors
            context.SchemaRepository.AddDefinition(schemeKey,
                                                     new OpenApiSchema()
                                                     {
                                                         Properties = new Dictionary<string, OpenApiSchema>()
                                                         {
                                                             ["MessageDetail"] = new OpenApiSchema() {Type="string", Description = "Gets or sets a detailed description of the error intended for the developer to understand exactly what failed." },
                                                             ["ExceptionMessage"] = new OpenApiSchema() { Type="string", Description = "Gets or sets the message of the underlying exception if available." },
                                                             ["ExceptionType"] = new OpenApiSchema() { Type="string", Description = " Gets or sets the type of the underlying exception if available." },
                                                             ["StackTrace"] = new OpenApiSchema() {Type="string", Description = " Gets or sets the stack trace information associated with this instance if available." },
                                                             ["InnerException"] = new OpenApiSchema() { Type="object", Reference=new OpenApiReference() { Id= schemeKey, Type = ReferenceType.Schema }, Description = " Gets the inner error associated with this instance if available." },
                                                             ["ModelState"] = new OpenApiSchema() { Type = "object", Reference = new OpenApiReference() { Id = schemeKey, Type = ReferenceType.Schema }, Description = " Gets the ModelState containing information about the errors that occurred during model binding." }
                                                         }
                                                     });



            //Now redefine the operation responses using the new definition
            if (!operation.Responses.ContainsKey("400"))
            {

                // Added only when no 400 is documented, so an explicit 400 keeps its own text. The
                // body refers to the schema by id instead of inlining it.
                operation.Responses.Add("400",
                                              new OpenApiResponse()
                                              {
                                                  Description = "One or more of the input parameters were invalid, check the body for detailed validation messages.",
                                                  Content = new Dictionary<string, OpenApiMediaType>()
                                                  {
                                                      ["application/json"] = new OpenApiMediaType() { Schema = new OpenApiSchema() { Reference = new OpenApiReference() { Type=ReferenceType.Schema, Id = schemeKey } } }
                                                  }
                                              });
            }


            // Document the 403 status code if the operation has an authorize attribute
            if (!operation.Responses.ContainsKey("403"))
            {

                // Checked only when no 403 exists yet; endpoints without SbcAuthAttribute get no
                // 403.
                bool hasAuthorizeAttributes = context.ApiDescription.CustomAttributes().OfType<SbcAuthAttribute>().Any();
                if (hasAuthorizeAttributes)
                {
                    // No content is attached; only the description documents the 403.
                    operation.Responses.Add("403", new OpenApiResponse() { Description = "The user is not allowed to make the requested call. Possible reasons are that the user does not have the required privilege or service access via subscription." });
                }
            }

        }
    }
}
