/*
 * Maps between XML namespaces and CLR types when no namespace table is configured. On writing,
 * ResolveName turns a type into a namespace string: empty for the core library, otherwise
 * "clr-namespace:{namespace};assembly:{assembly}". On reading, ResolveType parses such a string
 * into a ClrNamespace, caches it per XML namespace, and loads the type by its assembly-qualified
 * name, keeping only types IsWritten allows. GetResolver returns this same instance, so nested
 * scopes share one cache.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization
{
    partial class TypeResolvers
    {
        public static ITypeResolver Unknown()
        {
            return new UnknownTypeResolver();
        }

        class UnknownTypeResolver : ITypeResolver
        {
            private readonly Dictionary<String, ClrNamespace> namespaceMap = new Dictionary<String, ClrNamespace>();

            public IEnumerable<String> GetNamespaces()
            {
                return new String[0];
            }

            /// <summary>
            /// The namespace string itself serves as the prefix, so the call always succeeds and no
            /// prefix table is kept.
            /// </summary>
            public bool GetPrefix(String ns, out String prefix)
            {
                prefix = ns;
                return true;
            }

            public ITypeResolver GetResolver(String defaultNamespace)
            {
                return this;
            }

            public bool ResolveType(String ns, String name, out Type type)
            {
                type = null;

                ClrNamespace clrNamespace = null;
                // Each XML namespace is parsed once; later lookups of the same string reuse the
                // cached ClrNamespace.
                if (!namespaceMap.TryGetValue(ns, out clrNamespace))
                {
                    clrNamespace = ClrNamespace.Create(ns);
                    if (null != clrNamespace)
                        namespaceMap.Add(ns, clrNamespace);
                }

                if (null != clrNamespace)
                    type = clrNamespace.GetType(name);

                // True only when a type was loaded and passed IsWritten; otherwise type stays
                // null.
                return null != type;
            }

            public bool ResolveName(Type type, out TypeName typeName)
            {
                // For typeof(Int32), the namespace is "" because it lives in the core library, and
                // the name is "Int32".
                typeName = new TypeName(new ClrNamespace(type).ToXmlNamespace(), type.Name);
                return true;
            }

            class ClrNamespace
            {
                /// <summary>
                /// Built from String, so its namespace is System and its assembly is the core
                /// library. It is declared before mscorlibName because static fields initialize in
                /// order, and mscorlibName reads it.
                /// </summary>
                private static readonly ClrNamespace mscorlibNs = new ClrNamespace(typeof(String));
                private static readonly String mscorlibName = mscorlibNs.AssemblyName;
                private static readonly String xmlnsTemplate = "clr-namespace:{0};assembly:{1}";

                private String AssemblyName { get; set; }

                private String Namespace { get; set; }

                public ClrNamespace(Type type)
                {
                    if (null == type)
                        throw new ArgumentNullException("type");

                    AssemblyName = type.Assembly.FullName;
                    Namespace = type.Namespace;
                }

                public ClrNamespace(String clrNamespace, String assemblyName)
                {
                    if (null == clrNamespace)
                        throw new ArgumentNullException("clrNamespace");

                    // A missing assembly name means the core library, matching how such types are
                    // written.
                    AssemblyName = String.IsNullOrEmpty(assemblyName) ? mscorlibName : assemblyName;
                    Namespace = clrNamespace;
                }

                public String ToXmlNamespace()
                {
                    // Core-library types are written with an empty namespace. Create maps "" back
                    // to mscorlibNs because it splits into a single part.
                    if (0 == String.CompareOrdinal(mscorlibName, AssemblyName))
                        return "";

                    return String.Format(xmlnsTemplate, Namespace, AssemblyName);
                }

                public Type GetType(String name)
                {
                    var qualifiedName = GetAssemblyQualifiedTypeName(name);
                    var type = Type.GetType(qualifiedName);
                    // Type.GetType returns null for an unknown name, and IsWritten also rejects
                    // null.
                    return IsWritten(type) ? type : null;
                }

                /// <summary>
                /// Only the types this resolver writes are read: those of the reporting assemblies, and of mscorlib, which
                /// it writes with no namespace of its own, the values and strings of the System namespace.
                /// </summary>
                private static bool IsWritten(Type type)
                {
                    if (null == type)
                        return false;

                    if (type.Assembly == typeof(Report).Assembly || type.Assembly == typeof(DataSource).Assembly)
                        return true;

                    return type.Assembly == typeof(String).Assembly && type.Namespace == mscorlibNs.Namespace && (type.IsValueType || type == typeof(String));
                }

                public String GetAssemblyQualifiedTypeName(String name)
                {
                    // For example, namespace "System" and name "Int32" give "System.Int32,"
                    // followed by the core library's full name.
                    return Namespace + "." + name + "," + AssemblyName;
                }

                public static ClrNamespace Create(String xmlNamespace)
                {
                    // For example, "clr-namespace:A.B;assembly:Lib" splits into two parts, and the
                    // token after each first colon gives "A.B" and "Lib".
                    var parts = xmlNamespace.Split(';');
                    // Fewer than two parts, including the empty string, stands for the core
                    // library.
                    if (parts.Length < 2)
                        return mscorlibNs;

                    var clrNamespace = GetToken(parts[0], 1);
                    var assemblyName = GetToken(parts[1], 1);
                    return new ClrNamespace(clrNamespace, assemblyName);
                }

                private static String GetToken(String name, int token)
                {
                    return name.Split(':')[token];
                }

                public override String ToString()
                {
                    return String.Format(xmlnsTemplate, Namespace, AssemblyName);
                }
            }
        }
    }
}
