// Stand-in for RazorEngine's template service. It runs templates that were compiled beforehand
// (precompiled template classes placed in the cache), and it includes templates by name. A template
// source that holds no Razor code ('@') is taken as its literal text; any other source is compiled
// at run time (see RazorCompiler).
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

        void RunCompile(ITemplateSource templateSource, ITemplateKey key, TextWriter writer, Type modelType = null, object model = null);
    }

    public sealed class RazorEngineService : IRazorEngineService
    {
        private readonly ITemplateServiceConfiguration configuration;

        private RazorEngineService(ITemplateServiceConfiguration configuration)
        {
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        private ITemplateManager TemplateManager =>
            this.configuration.TemplateManager ?? throw new InvalidOperationException("The configuration names no template manager.");

        public static IRazorEngineService Create(ITemplateServiceConfiguration configuration) => new RazorEngineService(configuration);

        public ITemplateKey GetKey(string name, ResolveType resolveType = ResolveType.Global, ITemplateKey context = null)
        {
            return this.TemplateManager.GetKey(name, resolveType, context);
        }

        public bool IsTemplateCached(ITemplateKey key, Type modelType)
        {
            return this.configuration.CachingProvider.TryRetrieveTemplate(key, modelType, out _);
        }

        public void Compile(ITemplateKey key, Type modelType = null)
        {
            this.Compile(key, this.TemplateManager.Resolve(key), modelType);
        }

        /// <summary>Compiles the given source under the key, unless a template is cached under it, and runs it.</summary>
        public void RunCompile(ITemplateSource templateSource, ITemplateKey key, TextWriter writer, Type modelType = null, object model = null)
        {
            modelType = modelType ?? model?.GetType();
            if (!this.IsTemplateCached(key, modelType))
                this.Compile(key, templateSource, modelType);
            this.Run(key, writer, modelType, model);
        }

        private void Compile(ITemplateKey key, ITemplateSource source, Type modelType)
        {
            ICompiledTemplate compiled;
            if (source.Template.Replace("@@", string.Empty).IndexOf('@') < 0)
            {
                compiled = new CompiledTemplate(key, source, modelType, typeof(LiteralTemplate));
            }
            else
            {
                var baseType = this.configuration.BaseTemplateType ?? typeof(TemplateBase<>);
                // A missing model type closes the base type over object here, while RazorEngine
                // compiles such a template with a dynamic model.
                if (baseType.IsGenericTypeDefinition)
                    baseType = baseType.MakeGenericType(modelType ?? typeof(object));
                var resolver = (this.configuration as TemplateServiceConfiguration)?.ReferenceResolver;
                compiled = new CompiledTemplate(key, source, modelType, RazorCompiler.Compile(source.Template, source.TemplateFile ?? key.Name, baseType, resolver));
            }

            this.configuration.CachingProvider.CacheTemplate(compiled, key);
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

            var template = compiled is CompiledTemplate literal && literal.TemplateType == typeof(LiteralTemplate)
                ? new LiteralTemplate(literal.Template.Template.Replace("@@", "@"))
                : this.configuration.CachingProvider.TypeLoader.CreateInstance(compiled.TemplateType);
            template.SetModel(model);
            template.Run(this, key, writer);
        }

        public void Dispose()
        {
        }

        private sealed class CompiledTemplate : ICompiledTemplate
        {
            public CompiledTemplate(ITemplateKey key, ITemplateSource source, Type modelType, Type templateType)
            {
                this.Key = key;
                this.Template = source;
                this.ModelType = modelType;
                this.TemplateType = templateType;
            }

            /// <summary>
            /// No generated source is kept here, so this is always null, unlike RazorEngine, which
            /// keeps the compilation data of each template.
            /// </summary>
            public CompilationData CompilationData => null;

            public ITemplateKey Key { get; }

            public Type ModelType { get; }

            public ITemplateSource Template { get; }

            public Assembly TemplateAssembly => this.TemplateType.Assembly;

            public Type TemplateType { get; }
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

        public static string RunCompile(this IRazorEngineService service, string templateSource, ITemplateKey key, Type modelType = null, object model = null)
        {
            using (var writer = new StringWriter())
            {
                service.RunCompile(new LoadedTemplateSource(templateSource), key, writer, modelType, model);
                return writer.ToString();
            }
        }
    }
}
