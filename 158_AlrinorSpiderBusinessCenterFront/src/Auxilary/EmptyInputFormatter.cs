/*
 * Lets a [FromBody] parameter bind when the request has no Content-Type, without reading the body.
 * CanRead accepts only such requests, and only for a DefaultModelMetadata parameter that carries
 * FromBodyAttribute. ReadAsync then returns a new, empty instance of the parameter's type. It
 * returns no value for strings, value types and abstract types, interfaces included.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.ModelBinding.Metadata;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    internal sealed class EmptyInputFormatter : IInputFormatter
    {
        bool IInputFormatter.CanRead(InputFormatterContext context)
        {
            return string.IsNullOrEmpty(context.HttpContext.Request.ContentType)
                && context.Metadata.MetadataKind == ModelMetadataKind.Parameter
                && context.Metadata is DefaultModelMetadata md
                && md.Attributes.ParameterAttributes.OfType<FromBodyAttribute>().Any();
        }
        Task<InputFormatterResult> IInputFormatter.ReadAsync(InputFormatterContext context)
        {
            if (!context.ModelType.IsAbstract
                && !context.ModelType.IsValueType
                && context.ModelType != typeof(string))
            {
                // Needs a public parameterless constructor; Activator throws without one.
                object instance = System.Activator.CreateInstance(context.ModelType);
                return InputFormatterResult.SuccessAsync(instance);
            }
            
            return InputFormatterResult.NoValueAsync();
        }
    }
}
