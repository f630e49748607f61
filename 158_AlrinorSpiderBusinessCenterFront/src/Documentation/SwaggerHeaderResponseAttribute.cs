/*
 * Declares one response header for one status code of an action.
 * SwaggerHeaderReponseOperationFilter reads it, and several may be placed on one method.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = true)]
    public sealed class SwaggerHeaderResponseAttribute : Attribute
    {
        public int StatusCode { get; }
        public string Header { get; }
        public string Description { get; }
        public Type Type { get; }

        /// <summary>
        /// type may be null, and the header is then documented without a schema.
        /// </summary>
        public SwaggerHeaderResponseAttribute(int statusCode, string header, string description, Type type = null)
        {
            StatusCode = statusCode;
            Header = header;
            Description = description;
            Type = type;
        }
    }
}
