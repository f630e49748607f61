using System.Linq;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.Swagger;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// https://github.com/domaindrivendev/Swashbuckle.AspNetCore#change-log  7.3.0
    /// Resolves duplicate Swagger parameters when a parameter decorated with FromRoute attribute
    /// has a match with template parameter in route. Also make sure that when Route attribute is specified,
    /// the parameter type of the value from route is serialized as such, not as a complex type.
    /// </summary>
    internal sealed class SbcDuplicateSwaggerParametersOperationFilter : IOperationFilter
    {
        void IOperationFilter.Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            if (operation.Parameters == null)
                return;

            // Parameters are grouped by name only, so a same-named query and route parameter count
            // as duplicates.
            var duplicatedParams = operation.Parameters
                        .GroupBy(p => p.Name)
                        .Where(x => x.Count() > 1);

            foreach (var dupedParam in duplicatedParams)
            {
                // The highest-rated copy comes first and is kept. Equal ratings keep input order,
                // because OrderByDescending is stable.
                var firstDupedParam = dupedParam
                        .OrderByDescending(GetParameterQuality)
                        .ToArray();

                // Start at 1 so the first, kept parameter is skipped.
                for (int i = 1; i < firstDupedParam.Length; i++)
                {
                    var param = firstDupedParam[i];
                    operation.Parameters.Remove(param);
                }
            }
        }


        //Rates the parameter, the one with the highest rating is kept
        private static int GetParameterQuality(OpenApiParameter p)
        {
            // Score ranges from 0 to 3; for example, a described route integer scores 3 and an
            // undescribed query string scores 0.
            int points = 0;


            // Prefer the parameter with location not set to Query
            if (!(p.In is ParameterLocation.Query))
            {
                points++;
            }

            // Prefer the parameter that have the description
            if (!string.IsNullOrWhiteSpace(p.Description))
            {
                points++;
            }

            // Prefer the parameter that is not a string
            if (p.Schema?.Type != "string")
            {
                points++;
            }



            return points;
        }

    }
}
