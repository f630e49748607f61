using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;
using Microsoft.Win32.SafeHandles;
using Swashbuckle.AspNetCore.SwaggerGen;

#pragma warning disable CS1591
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// Documentation filter that removes definitions and parameters that should be omitted from the <see cref="OpenApiDocument"/>.
    /// </summary>
    internal sealed class RemoveInvalidTypesDocumentFilter : IDocumentFilter
    {
        /// <summary>
        /// Filled once in the static constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<Type, RemoveInvalidTypesRemoveType> TypesToRemove;

        private readonly IOptions<SwaggerGenOptions> _options;

        /// <summary>
        /// Initializes the <see cref="RemoveInvalidTypesDocumentFilter"/> class.
        /// </summary>
        static RemoveInvalidTypesDocumentFilter()
        {
            TypesToRemove = new Dictionary<Type, RemoveInvalidTypesRemoveType>();
            TypesToRemove.Add(typeof(System.Threading.CancellationToken), RemoveInvalidTypesRemoveType.DefinitionAndParameter);
            TypesToRemove.Add(typeof(System.Threading.WaitHandle), RemoveInvalidTypesRemoveType.DefinitionAndParameter);
            TypesToRemove.Add(typeof(SafeWaitHandle), RemoveInvalidTypesRemoveType.DefinitionAndParameter);
            // Uploaded files stay as parameters; only their schema definition is removed.
            TypesToRemove.Add(typeof(IFormFile), RemoveInvalidTypesRemoveType.OnlyDefinition);
            TypesToRemove.Add(typeof(System.IO.Stream), RemoveInvalidTypesRemoveType.DefinitionAndParameter);
            // object is listed too, so any parameter declared as plain object is dropped from the
            // documentation.
            TypesToRemove.Add(typeof(object), RemoveInvalidTypesRemoveType.DefinitionAndParameter);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveInvalidTypesDocumentFilter"/> class.
        /// </summary>
        /// <param name="options">Options to <see cref="SwaggerGenOptions"/> allowing dynamic changes.</param>
        public RemoveInvalidTypesDocumentFilter(IOptions<SwaggerGenOptions> options)
        {
            _options = options;
        }

        /// <summary>
        /// Returns a value indicating whether the specified type should be removed from parameters.
        /// </summary>
        /// <param name="type">Type to test.</param>
        /// <returns>If the type should be removed on the parameter list, returns <see langword="true"/>, otherwise returns <see langword="false"/>.</returns>
        public static bool ShouldRemoveParameter(Type type)
        {
            // Types not in the table are never removed, and the lookup is exact, so derived types
            // do not match.
            if (TypesToRemove.TryGetValue(type, out var removeType))
            {
                return removeType == RemoveInvalidTypesRemoveType.DefinitionAndParameter;
            }

            return false;
        }

        void IDocumentFilter.Apply(OpenApiDocument swaggerDoc, DocumentFilterContext context)
        {
            // Schemas are removed for every entry, whatever its removal kind.
            foreach (KeyValuePair<Type, RemoveInvalidTypesRemoveType> entry in TypesToRemove)
            {
                // The configured SchemaIdSelector is used so the key matches the one the generator
                // used; a missing key is simply ignored.
                string schemaKey = _options.Value.SchemaGeneratorOptions.SchemaIdSelector(entry.Key);
                context.SchemaRepository.Schemas.Remove(schemaKey);
            }
        }

        private enum RemoveInvalidTypesRemoveType
        {
            OnlyDefinition,
            DefinitionAndParameter
        }
    }
}
