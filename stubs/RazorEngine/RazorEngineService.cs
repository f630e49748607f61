// Stand-in for RazorEngine's template service. It runs templates that were compiled beforehand
// (precompiled template classes placed in the cache), and it includes templates by name. It has no
// Razor compiler: a template source that holds no Razor code ('@') is taken as its literal text,
// any other source is refused.
using System;
using System.IO;
using System.Reflection;
using RazorEngine.Compilation;
using RazorEngine.Configuration;

namespace RazorEngine.Templating
{
    public interface IRazorEngineService : IDisposable
    {
        ITemplateKey GetKey(string name, ResolveType resolveType = ResolveType.Global, ITemplateKey context = null);

        bool IsTemplateCached(ITemplateKey key, Type modelType);

        void Compile(ITemplateKey key, Type modelType = null);

        void Run(ITemplateKey key, TextWriter writer, Type modelType = null, object model = null);
    }

    public sealed class RazorEngineService : IRazorEngineService
    {
        private readonly ITemplateServiceConfiguration configuration;

        private RazorEngineService(ITemplateServiceConfiguration configuration)
        {
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            if (configuration.TemplateManager == null)
                throw new ArgumentException("The configuration names no template manager.", nameof(configuration));
        }

        public static IRazorEngineService Create(ITemplateServiceConfiguration configuration) => new RazorEngineService(configuration);

        public ITemplateKey GetKey(string name, ResolveType resolveType = ResolveType.Global, ITemplateKey context = null)
        {
            return this.configuration.TemplateManager.GetKey(name, resolveType, context);
        }

        public bool IsTemplateCached(ITemplateKey key, Type modelType)
        {
            return this.configuration.CachingProvider.TryRetrieveTemplate(key, modelType, out _);
        }

        public void Compile(ITemplateKey key, Type modelType = null)
        {
            var source = this.configuration.TemplateManager.Resolve(key);
            if (source.Template.Replace("@@", string.Empty).IndexOf('@') >= 0)
                throw new NotSupportedException("Templates with Razor code can't be compiled at run time: " + (source.TemplateFile ?? key.Name));
            this.configuration.CachingProvider.CacheTemplate(new LiteralCompiledTemplate(key, source, modelType), key);
        }

        public void Run(ITemplateKey key, TextWriter writer, Type modelType = null, object model = null)
        {
            if (!this.configuration.CachingProvider.TryRetrieveTemplate(key, modelType, out var compiled))
            {
                this.Compile(key, modelType);
                this.configuration.CachingProvider.TryRetrieveTemplate(key, modelType, out compiled);
            }

            if (compiled == null)
                throw new InvalidOperationException("No compiled template " + key.Name + " for the model type " + modelType);

            var template = compiled is LiteralCompiledTemplate literal
                ? new LiteralTemplate(literal.Template.Template.Replace("@@", "@"))
                : this.configuration.CachingProvider.TypeLoader.CreateInstance(compiled.TemplateType);
            template.SetModel(model);
            template.Run(this, key, writer);
        }

        public void Dispose()
        {
        }

        private sealed class LiteralCompiledTemplate : ICompiledTemplate
        {
            public LiteralCompiledTemplate(ITemplateKey key, ITemplateSource source, Type modelType)
            {
                this.Key = key;
                this.Template = source;
                this.ModelType = modelType;
            }

            public CompilationData CompilationData => null;

            public ITemplateKey Key { get; }

            public Type ModelType { get; }

            public ITemplateSource Template { get; }

            public Assembly TemplateAssembly => typeof(LiteralTemplate).Assembly;

            public Type TemplateType => typeof(LiteralTemplate);
        }

        private sealed class LiteralTemplate : TemplateBase<object>
        {
            private readonly string text;

            public LiteralTemplate(string text)
            {
                this.text = text;
            }

            public override void Execute() => this.WriteLiteral(this.text);
        }
    }
}

namespace RazorEngine
{
    using RazorEngine.Templating;

    public static class RazorEngineServiceExtensions
    {
        public static string Run(this IRazorEngineService service, ITemplateKey key, Type modelType = null, object model = null)
        {
            using (var writer = new StringWriter())
            {
                service.Run(key, writer, modelType, model);
                return writer.ToString();
            }
        }
    }
}
