/*
 * Presents an already compiled template type to RazorEngine as an ICompiledTemplate, so a report
 * template can run without source text: the key is passed in, the model type is fixed to
 * ReportTemplateModel and the assembly comes from the type itself.
 */
using System;
using System.Dynamic;
using System.Reflection;
using RazorEngine;
using RazorEngine.Compilation;
using RazorEngine.Templating;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Reporting
{
   /// <summary>
   /// Represents a precompiled instance of a <see cref="IReportTemplate"/>.
   /// </summary>
    internal sealed class PreCompiledReportTemplate : ICompiledTemplate
    {
        public PreCompiledReportTemplate(Type type, ITemplateKey key)
        {
            TemplateType = type;
            // A precompiled type has no source or compilation data, so both stay null.
            Template = null;
            CompilationData = null;
            Key = key;
            ModelType = typeof(ReportTemplateModel);
            // A null type throws here when its Assembly is read.
            TemplateAssembly = type.Assembly;
        }
        public CompilationData CompilationData { get; private set; }
        public ITemplateKey Key { get; private set; }
        public Type ModelType { get; private set; }
        public ITemplateSource Template { get; private set; }
        public System.Reflection.Assembly TemplateAssembly { get; private set; }
        public Type TemplateType { get; private set; }
   }
}
