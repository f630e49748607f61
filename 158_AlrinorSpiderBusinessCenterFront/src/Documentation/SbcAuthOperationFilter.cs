/*
 * Adds a security requirement to each operation whose endpoint carries SbcAuthAttribute. The
 * requirement only points at the scheme by the id in AuthenticationName, so a scheme under that id
 * has to be defined in the document for the reference to resolve.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// Documenting the security requirement
    /// </summary>
    internal sealed class SbcAuthOperationFilter : IOperationFilter
    {
        /// <summary>
        /// Id of the referenced security scheme; it must equal the name the scheme is registered
        /// under.
        /// </summary>
        public const string AuthenticationName = "sessionToken";

        void IOperationFilter.Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            bool hasAuthorizeAttributes = context.ApiDescription.CustomAttributes().OfType<SbcAuthAttribute>().Any();
            if (hasAuthorizeAttributes)
            {
                // Security can be null on a fresh operation, and Add needs a list.
                if (operation.Security is null)
                {
                    operation.Security = new List<OpenApiSecurityRequirement>();
                }

                // The requirement is appended, so requirements set by other filters remain; the
                // empty array means no scopes are required.
                operation.Security.Add(
                                        new OpenApiSecurityRequirement
                                        {
                                            [new OpenApiSecurityScheme
                                            {
                                                Reference = new OpenApiReference
                                                {
                                                    Type = ReferenceType.SecurityScheme,
                                                    Id = AuthenticationName
                                                }
                                            }] = new string[0]
                                        });
            }
        }
    }
}
