using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using RazorEngine.Templating;
using NLog;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// Caching provider that keeps precompiled report templates for any model type
    /// and hands all other templates to an <see cref="InvalidatingCachingProvider"/>.
    /// </summary>
    internal sealed class ReportCachingProvider : ICachingProvider
    {
        private readonly Dictionary<string, Dictionary<Type, ICompiledTemplate>> cache;
        private readonly InvalidatingCachingProvider inner;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportCachingProvider"/> class.
        /// </summary>
        public ReportCachingProvider()
        {
            this.cache = new Dictionary<string, Dictionary<Type, ICompiledTemplate>>();
            this.inner = new InvalidatingCachingProvider();
        }

        /// <summary>
        /// The type loader
        /// </summary>
        public TypeLoader TypeLoader => this.inner.TypeLoader;

        /// <summary>
        /// Saves a compiled template.
        /// </summary>
        /// <param name="template">The compiled template to save.</param>
        /// <param name="key">The unique key to save the compiled template under.</param>
        public void CacheTemplate(ICompiledTemplate template, ITemplateKey key)
        {
            // only precompiled templates are kept here
            if (!(template is PreCompiledReportTemplate))
            {
                this.inner.CacheTemplate(template, key);
                return;
            }

            var templateName = key.GetUniqueKeyString();
            // One entry per template key, holding the compiled template under each model type it
            // was stored for.
            var typeCollection = this.cache.GetOrAdd(templateName, x => new Dictionary<Type, ICompiledTemplate>());
            typeCollection.AddOrUpdate(template.ModelType, template);
            // Also stored under object so a lookup with a null model type still finds the most
            // recently cached template for this key.
            typeCollection.AddOrUpdate(typeof(object), template);
        }

        /// <summary>
        /// Attempts to retrieve a compiled template.
        /// </summary>
        /// <param name="key">The unique key for the template.</param>
        /// <param name="modelType">The model type for the template.</param>
        /// <param name="template">The located template or null.</param>
        /// <returns>True if the template was found.</returns>
        public bool TryRetrieveTemplate(ITemplateKey key, Type modelType, out ICompiledTemplate template)
        {
            var templateName = key.GetUniqueKeyString();
            if (this.cache.TryGetValue(templateName, out Dictionary<Type, ICompiledTemplate> templateWithType))
            {
                // Returns true only if a template exists for this model type; otherwise template is
                // null and the result is false.
                return templateWithType.TryGetValue(modelType ?? typeof(object), out template);
            }

            // Keys never cached here fall through to the inner provider, which decides the result.
            Logger.Info("Template for {Template} not found in cache.", templateName);
            return this.inner.TryRetrieveTemplate(key, modelType, out template); //true or false
        }

        /// <summary>
        /// Disposes the provider.
        /// </summary>
        public void Dispose()
        {
            // Clears this cache first, then releases the inner provider as well.
            this.cache.Clear();
            this.inner.Dispose();
        }

        /// <summary>
        /// Invalidates all items in the cache.
        /// </summary>
        public void InvalidateAll()
        {
            // Both caches are cleared so neither can return a template the other has dropped.
            this.cache.Clear();
            this.inner.InvalidateAll();
        }
    }
}
