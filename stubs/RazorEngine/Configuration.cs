// Stand-in for RazorEngine's service configuration: the template base type, template manager,
// cache and encoder that a RazorEngineService works with.
using System;
using RazorEngine.Compilation.ReferenceResolver;
using RazorEngine.Templating;
using RazorEngine.Text;

namespace RazorEngine
{
    public enum Language
    {
        CSharp,
        VisualBasic
    }
}

namespace RazorEngine.Configuration
{
    public interface ITemplateServiceConfiguration
    {
        Type BaseTemplateType { get; }

        ICachingProvider CachingProvider { get; }

        IEncodedStringFactory EncodedStringFactory { get; }

        ITemplateManager TemplateManager { get; }
    }

    public class TemplateServiceConfiguration : ITemplateServiceConfiguration
    {
        public Type BaseTemplateType { get; set; }

        public ICachingProvider CachingProvider { get; set; } = new InvalidatingCachingProvider();

        public bool DisableTempFileLocking { get; set; }

        public IEncodedStringFactory EncodedStringFactory { get; set; } = new HtmlEncodedStringFactory();

        public Language Language { get; set; }

        public IReferenceResolver ReferenceResolver { get; set; }

        /// <summary>
        /// No template manager is set by default here, so the service throws when it needs one;
        /// RazorEngine sets a DelegateTemplateManager by default.
        /// </summary>
        public ITemplateManager TemplateManager { get; set; }
    }
}
