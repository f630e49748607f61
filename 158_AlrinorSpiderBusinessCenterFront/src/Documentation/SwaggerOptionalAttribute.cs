/*
 * Marker attribute for parameters; it carries no data, so only its presence can matter.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// Parameter is optional
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class SwaggerOptionalAttribute : Attribute
    {
        public SwaggerOptionalAttribute()
        {
        }
    }
}
