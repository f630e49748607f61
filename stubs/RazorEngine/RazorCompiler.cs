// Stand-in for RazorEngine's run-time template compiler: the template text is turned into a C# class
// by the Razor parser (Microsoft.AspNetCore.Razor.Language) and that class is compiled in memory by
// Roslyn (Microsoft.CodeAnalysis.CSharp). The class derives from the configured template base made
// over the model type, and is compiled against the assemblies the reference resolver names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Razor.Language;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using RazorEngine.Compilation.ReferenceResolver;

namespace RazorEngine.Compilation
{
    /// <summary>
    /// Compiles template text into a new type. The Razor engine generates a public class with a
    /// fresh GUID-based name in the fixed namespace, deriving from the base type as CSharpName
    /// writes it. Roslyn then compiles that class against the resolver's assemblies (the current
    /// ones when the resolver is null), the assemblies of the base type and its generic arguments,
    /// and a netstandard facade, skipping missing files and dynamic assemblies. Errors from either
    /// step throw TemplateCompilationException with the generated code, and each call loads one
    /// more in-memory assembly.
    /// </summary>
    internal static class RazorCompiler
    {
        private const string Namespace = "RazorEngine.Compiled";

        public static Type Compile(string template, string name, Type baseType, IReferenceResolver referenceResolver)
        {
            var className = "Template_" + Guid.NewGuid().ToString("N");
            var engine = RazorProjectEngine.Create(RazorConfiguration.Default, RazorProjectFileSystem.Create("."), builder =>
            {
                builder.SetNamespace(Namespace);
                builder.ConfigureClass((document, node) =>
                {
                    node.ClassName = className;
                    node.BaseType = CSharpName(baseType);
                    node.Modifiers.Clear();
                    node.Modifiers.Add("public");
                });
            });
            var document = engine.Process(RazorSourceDocument.Create(template, name + ".cshtml"), FileKinds.Legacy, Array.Empty<RazorSourceDocument>(), Array.Empty<Microsoft.AspNetCore.Razor.Language.TagHelperDescriptor>());
            var csharp = document.GetCSharpDocument();
            var razorErrors = csharp.Diagnostics.Where(d => d.Severity == RazorDiagnosticSeverity.Error).ToList();
            if (razorErrors.Count > 0)
                throw new TemplateCompilationException(name, razorErrors.Select(d => d.ToString()), csharp.GeneratedCode);

            var references = new Dictionary<string, MetadataReference>(StringComparer.OrdinalIgnoreCase);
            void Add(string path)
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path) && !references.ContainsKey(path))
                    references.Add(path, MetadataReference.CreateFromFile(path));
            }

            foreach (var reference in (referenceResolver ?? new UseCurrentAssembliesReferenceResolver()).GetReferences(new TypeContext()))
                Add(reference.Assembly.IsDynamic ? null : reference.Assembly.Location);
            Add(typeof(RazorCompiler).Assembly.Location);
            Add(baseType.Assembly.Location);
            foreach (var argument in baseType.GetGenericArguments())
                Add(argument.Assembly.Location);
            // Assemblies built for .NET Standard need its facade beside the framework's own.
            var frameworkFolder = Path.GetDirectoryName(typeof(object).Assembly.Location);
            Add(Path.Combine(frameworkFolder, "Facades", "netstandard.dll"));
            Add(Path.Combine(frameworkFolder, "netstandard.dll"));

            var compilation = CSharpCompilation.Create(
                "RazorEngine.Compiled." + className,
                new[] { CSharpSyntaxTree.ParseText(csharp.GeneratedCode) },
                references.Values,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            using (var assembly = new MemoryStream())
            {
                var result = compilation.Emit(assembly);
                if (!result.Success)
                    throw new TemplateCompilationException(name, result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString()), csharp.GeneratedCode);
                return Assembly.Load(assembly.ToArray()).GetType(Namespace + "." + className, true);
            }
        }

        /// <summary>The C# name of a (closed generic, nested) type, e.g. global::A.B&lt;global::C.D&gt;.</summary>
        private static string CSharpName(Type type)
        {
            if (type.IsArray)
                return CSharpName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
            var name = "global::" + type.FullName.Split('`', '[')[0].Replace('+', '.');
            return type.IsGenericType ? name + "<" + string.Join(", ", type.GetGenericArguments().Select(CSharpName)) + ">" : name;
        }
    }

    /// <summary>The template could not be turned into C# or the C# did not compile.</summary>
    public class TemplateCompilationException : Exception
    {
        public TemplateCompilationException(string name, IEnumerable<string> errors, string sourceCode)
            : base("The template " + name + " does not compile:" + Environment.NewLine + string.Join(Environment.NewLine, errors))
        {
            this.SourceCode = sourceCode;
        }

        public string SourceCode { get; }
    }
}
