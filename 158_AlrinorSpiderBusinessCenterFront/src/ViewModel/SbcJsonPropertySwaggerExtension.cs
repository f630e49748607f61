/*
 * Extension on SwaggerGenOptions that has Swashbuckle describe SbcJsonProperty<int> and
 * SbcJsonProperty<bool> as plain integer and boolean schemas instead of objects with their own
 * members; only these two instantiations are mapped.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
    public static class SbcJsonPropertySwaggerExtension
    {
        /// <summary>
        /// Map sbc json property types to concrete primive types
        /// </summary>
        public static void MapSbcJsonPropertyTypes(this SwaggerGenOptions c)
        {
            c.MapType<SbcJsonProperty<int>>(() => new OpenApiSchema
            {
                Type = "integer",
            });
            c.MapType<SbcJsonProperty<bool>>(() => new OpenApiSchema
            {
                Type = "boolean",
            });
        }
    }
}
