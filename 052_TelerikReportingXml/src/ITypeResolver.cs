/*
 * Maps XML namespace and name pairs to CLR types and back, and namespaces to prefixes;
 * ResolveTypeDelegate finds unregistered types and their surrogates on demand.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Xml
{
    internal delegate bool ResolveTypeDelegate(string ns, string name, out Type serializable, out ISerializationSurrogate surrogate);

	internal interface ITypeResolver
	{
        ITypeResolver GetResolver(string defaultNamespace);

        IEnumerable<string> GetNamespaces();

		bool GetPrefix(string ns, out string prefix);

		bool ResolveType(string ns, string name, out Type type);

		bool ResolveName(Type type, out TypeName typeName);
	}
}
