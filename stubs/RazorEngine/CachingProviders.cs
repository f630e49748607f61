// Stand-in for RazorEngine's compiled templates and their cache: what a template was built into
// (its type, key and model type), and the provider that keeps them until they are invalidated.
using System;
using System.Collections.Generic;
using System.Reflection;
using RazorEngine.Compilation;

namespace RazorEngine.Templating
{
    public interface ICompiledTemplate
    {
        CompilationData CompilationData { get; }

        ITemplateKey Key { get; }

        Type ModelType { get; }

        ITemplateSource Template { get; }

        Assembly TemplateAssembly { get; }

        Type TemplateType { get; }
    }

    public interface ICachingProvider : IDisposable
    {
        TypeLoader TypeLoader { get; }

        void CacheTemplate(ICompiledTemplate template, ITemplateKey key);

        bool TryRetrieveTemplate(ITemplateKey key, Type modelType, out ICompiledTemplate template);
    }

    /// <summary>Creates template instances from their compiled types.</summary>
    public class TypeLoader
    {
        public TemplateBase CreateInstance(Type templateType) => (TemplateBase)Activator.CreateInstance(templateType);
    }

    public class InvalidatingCachingProvider : ICachingProvider
    {
        private readonly Dictionary<string, ICompiledTemplate> cache = new Dictionary<string, ICompiledTemplate>();

        public TypeLoader TypeLoader { get; } = new TypeLoader();

        public void CacheTemplate(ICompiledTemplate template, ITemplateKey key)
        {
            this.cache[key.GetUniqueKeyString()] = template;
        }

        public bool TryRetrieveTemplate(ITemplateKey key, Type modelType, out ICompiledTemplate template)
        {
            return this.cache.TryGetValue(key.GetUniqueKeyString(), out template);
        }

        public void InvalidateAll() => this.cache.Clear();

        public void Dispose() => this.cache.Clear();
    }
}
