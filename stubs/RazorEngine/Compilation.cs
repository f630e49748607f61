// Stand-in for RazorEngine's compilation contracts: the reference resolvers name the assemblies a
// template compiled at run time is compiled against (see RazorCompiler).
using System.Collections.Generic;
using System.Reflection;

namespace RazorEngine.Compilation
{
    /// <summary>
    /// Empty here, while RazorEngine's CompilationData holds the generated source code of a
    /// template.
    /// </summary>
    public class CompilationData
    {
    }

    /// <summary>
    /// Empty here, while RazorEngine's TypeContext carries the class name, model type and
    /// namespaces of a template.
    /// </summary>
    public class TypeContext
    {
    }
}

namespace RazorEngine.Compilation.ReferenceResolver
{
    public class CompilerReference
    {
        private CompilerReference(Assembly assembly)
        {
            this.Assembly = assembly;
        }

        public Assembly Assembly { get; }

        public static CompilerReference From(Assembly assembly) => new CompilerReference(assembly);
    }

    public interface IReferenceResolver
    {
        IEnumerable<CompilerReference> GetReferences(RazorEngine.Compilation.TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null);
    }

    public class UseCurrentAssembliesReferenceResolver : IReferenceResolver
    {
        public IEnumerable<CompilerReference> GetReferences(RazorEngine.Compilation.TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null)
        {
            foreach (var assembly in System.AppDomain.CurrentDomain.GetAssemblies())
                if (!assembly.IsDynamic)
                    yield return CompilerReference.From(assembly);
            if (includeAssemblies != null)
                foreach (var reference in includeAssemblies)
                    yield return reference;
        }
    }
}
