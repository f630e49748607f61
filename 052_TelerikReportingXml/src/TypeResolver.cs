/*
 * Keeps two registries: CLR type to namespace and element name for writing, and namespace plus
 * name back to type for reading. Alongside them it holds a one-to-one map between namespaces and
 * prefixes, while the base class keeps surrogates. Lookups try this resolver first and then the
 * parent, translating namespaces through the prefix the two share. ResolveType also asks
 * registered delegates and caches what they find. Registration methods return the resolver for
 * chaining; a duplicate throws when throwOnError is true, and otherwise the first registration
 * stays.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Xml
{
	internal class TypeResolver : SurrogateSelectorHierarchy, ITypeResolver
	{
		/// <summary>
		/// The empty prefix marks the default namespace; DefaultNamespace reads the namespace
		/// stored under it.
		/// </summary>
		private const string DefaultNamespacePrefix = "";

        private readonly ITypeResolver parentResolver;

        /// <summary>
        /// Kept as exact inverses by RegisterNamespace, with keys and values both lowercased.
        /// </summary>
        private readonly Dictionary<string, string> namespacePrefixMap;
		private readonly Dictionary<string, string> prefixNamespaceMap;
		/// <summary>
		/// The outer key is the lowercased namespace and the inner key the lowercased element name;
		/// used when reading.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, Type>> nameTypeMap;
		/// <summary>
		/// Keyed by exact Type only, so a derived type does not inherit its base type's name.
		/// </summary>
		private readonly Dictionary<Type, TypeName> typeNameMap;
        /// <summary>
        /// ResolveType tries these in registration order, and the first that returns true wins.
        /// </summary>
        private readonly List<ResolveTypeDelegate> resolveTypeDelegates; 

		/// <summary>
		/// Null when nothing is registered under the empty prefix; otherwise the value is
		/// lowercase.
		/// </summary>
		protected string DefaultNamespace
		{
			get
			{
				string value;
				if (this.prefixNamespaceMap.TryGetValue(DefaultNamespacePrefix, out value))
				{
					return value;
				}

				return null;
			}
		}
	    public TypeResolver()
            : this(null)
        {
        }

	    /// <summary>
	    /// The base receives the parent only when it is a SurrogateSelectorHierarchy, since the
	    /// as-cast yields null otherwise.
	    /// </summary>
	    public TypeResolver(ITypeResolver parentResolver)
            : base(parentResolver as SurrogateSelectorHierarchy)
        {
            this.parentResolver = parentResolver;

            this.namespacePrefixMap = new Dictionary<string, string>();
	        this.prefixNamespaceMap = new Dictionary<string, string>();
	        this.nameTypeMap = new Dictionary<string, Dictionary<string, Type>>();
	        this.typeNameMap = new Dictionary<Type, TypeName>();
            this.resolveTypeDelegates = new List<ResolveTypeDelegate>();
	    }

        public void RegisterResolveTypeDelegate(ResolveTypeDelegate resolveTypeDelegate)
	    {
            this.resolveTypeDelegates.Add(resolveTypeDelegate);
	    }

        public TypeResolver RegisterDeserializationSurrogate(Type serializableType, ISerializationSurrogate surrogate)
        {
            this.AddDeserializationSurrogate(serializableType, surrogate);
			return this;
        }

        public TypeResolver RegisterSerializationSurrogate(Predicate<Type> acceptType, Func<Type, ISerializationSurrogate> createSurrogate)
        {
            this.AddSerializationSurrogate(acceptType, createSurrogate);
            return this;
        }

		/// <summary>
		/// Registers surrogate for writing TObject instances and for reading elements that resolve
		/// to TSerializable.
		/// </summary>
		public TypeResolver RegisterSerializationSurrogate<TObject, TSerializable>(ISerializationSurrogate surrogate)
	    {
	        this.AddSerializationSurrogate(typeof (TObject), surrogate);
            this.AddDeserializationSurrogate(typeof (TSerializable), surrogate);
            return this;
	    }

        public TypeResolver RegisterSerializationSurrogate<TObject, TSerializable>(Func<ISerializationSurrogate> createSurrogate)
        {
            this.AddSerializationSurrogate(typeof(TObject), createSurrogate);
            this.AddDeserializationSurrogate(typeof(TSerializable), createSurrogate);
            return this;
        }

        public TypeResolver RegisterSerializationSurrogate(Type originalType, Type serializableType, ISerializationSurrogate surrogate)
	    {
            this.AddSerializationSurrogate(originalType, surrogate);
            this.AddDeserializationSurrogate(serializableType, surrogate);
            return this;
	    }

	    public TypeResolver RegisterDefaultNamespace(string name)
		{
			this.RegisterNamespace(name, DefaultNamespacePrefix);
            return this;
		}

		/// <summary>
		/// Both values are lowercased, so "Ns" and "ns" count as the same; each prefix and each
		/// namespace can be registered once, and both checks run before either map changes, so a
		/// rejected call leaves the maps intact.
		/// </summary>
		public TypeResolver RegisterNamespace(string name, string prefix)
		{
			name = name.ToLowerInvariant();
			prefix = prefix.ToLowerInvariant();

			string nsVal;
			if (this.prefixNamespaceMap.TryGetValue(prefix, out nsVal))
			{
				string message = string.Format("Prefix '{0}' is already registered for namespace '{1}'", prefix, nsVal);
				throw new Exception(message);
			}

			string prefixVal;
			if (this.namespacePrefixMap.TryGetValue(name, out prefixVal))
			{
				string message = string.Format("Namespace '{0}' is already registered with prefix '{1}'", name, prefixVal);
				throw new Exception(message);
			}

			this.namespacePrefixMap[name] = prefix;
			this.prefixNamespaceMap[prefix] = name;
		    return this;
		}

		/// <summary>
		/// FailIfMissing is passed on as throwOnError, and each type registers under its own Name.
		/// </summary>
		public TypeResolver RegisterTypes(IEnumerable<Type> types, string ns, bool FailIfMissing)
		{
            foreach (var type in types)
            {
                this.RegisterType(type, ns, FailIfMissing);
            }
		    return this;
		}

		public TypeResolver RegisterType<T>(bool throwOnError = true)
		{	    
		    // Reads DefaultNamespace at call time, so RegisterDefaultNamespace must come first;
		    // without it the type lands in the empty namespace.
		    return this.RegisterType(typeof(T), this.DefaultNamespace, throwOnError);
		}

		public TypeResolver RegisterType<T>(string name, bool throwOnError = true)
		{
			this.RegisterSerializableType(typeof(T), this.DefaultNamespace, name, throwOnError);
			this.RegisterDeserializationType(typeof(T), this.DefaultNamespace, name, throwOnError);
		    return this;
		}

		public TypeResolver RegisterType(Type type, string ns, bool throwOnError)
		{
			this.RegisterSerializableType(type, ns, type.Name, throwOnError);
			this.RegisterDeserializationType(type, ns, type.Name, throwOnError);
		    return this;
		}

		public TypeResolver RegisterSerializableType(Type type, string ns, string name, bool throwOnError)
		{

            if (ns == null)
            {
                // A null namespace and an empty one are the same registration.
                ns = string.Empty;
            }

			TypeName typeName;
			if (typeNameMap.TryGetValue(type, out typeName))
			{
				// On a duplicate the first name stays; with throwOnError false the new one is
				// silently dropped.
				if (throwOnError)
            	{
					RaiseTypeRegisteredException(type, typeName);
				}
                return this;
			}

			// Stored with its original casing, which is the casing the written XML uses.
			typeNameMap.Add(type, new TypeName(ns, name));
		    return this;
		}

		public TypeResolver RegisterDeserializationType(Type type, string ns, string name, bool throwOnError)
		{
            if (ns == null)
            {
                ns = string.Empty;
            }

			// Names are case insensitive
			string nsLower = ns.ToLowerInvariant();
			// So registering the names Report and report in one namespace counts as a duplicate.
			string nameLower = name.ToLowerInvariant();

			Dictionary<string, Type> typeMap;
			if (!this.nameTypeMap.TryGetValue(nsLower, out typeMap))
			{
				// Creating this entry also makes the namespace appear in GetNamespaces.
				this.nameTypeMap[nsLower] = typeMap = new Dictionary<string, Type>();
			}

			Type existing;
			if (typeMap.TryGetValue(nameLower, out existing))
			{
				if (throwOnError)
            	{
					// The message names the type that is already registered, together with the
					// newly requested name.
					RaiseTypeRegisteredException(existing, new TypeName(ns, name));
				}

                return this;
			}

			typeMap.Add(nameLower, type);
		    return this;
		}

		public TypeResolver RegisterType(Type type, string ns, string name, bool throwOnError)
		{
			this.RegisterSerializableType(type, ns, name, throwOnError);
			this.RegisterDeserializationType(type, ns, name, throwOnError);
		    return this;
		}

		private static void RaiseTypeRegisteredException(Type type, TypeName existingTypeName)
		{
			string message = string.Format("Type '{0}' already registered with name '{1}'", type, existingTypeName);
			throw new Exception(message);
		}
		
		public virtual ITypeResolver GetResolver(string defaultNamespace)
		{
            // Compared ignoring case. For example, a child with default "a" under a parent with
            // default "b" returns the parent for "b"; for "c" the request climbs to the root,
            // which returns null, while a null request that nothing matches returns the root
            // itself.
            if (string.Equals(defaultNamespace, this.DefaultNamespace, StringComparison.OrdinalIgnoreCase))
            {
                return this;
			}

			if (this.parentResolver != null)
            {
                return this.parentResolver.GetResolver(defaultNamespace);
			}

            if (defaultNamespace == null)
            {
                // empty namespace might not be registered => return this.
                return this;
            }

		    return null;
		}

		public virtual IEnumerable<string> GetNamespaces()
		{
			// These namespaces come from reading registrations, not from RegisterNamespace, and
			// are already lowercase.
			foreach (var ns in this.nameTypeMap.Keys)
			{
				yield return ns;
			}

            if (this.parentResolver != null)
			{
                var parentNamespaces = this.parentResolver.GetNamespaces();
                foreach (var ns in parentNamespaces)
                {
                    // A parent namespace is renamed to the local namespace that shares its prefix,
                    // and skipped if that one was already yielded.
                    var actualNamespace = this.MapParentNamespaceToLocalNamespace(ns);
                    if (!this.nameTypeMap.ContainsKey(actualNamespace))
                    {
                        yield return actualNamespace;
                    }
                }
			}
		}

		public bool GetPrefix(string ns, out string prefix)
		{
			// Keys were lowercased at registration, so ns must already be lowercase to match here.
			if(this.namespacePrefixMap.TryGetValue(ns, out prefix))
			{
				return true;
			}
			else if (this.parentResolver != null)
			{
				return this.parentResolver.GetPrefix(ns, out prefix);
			}

			prefix = null;
			return false;
		}

		public virtual bool ResolveType(string ns, string name, out Type type)
		{
			if (this.ResolveTypeCore(ns, name, out type))
			{
                return true;
			}
            else
            {
                Type resolvedType;
                ISerializationSurrogate surrogate;
                foreach (var resolveTypeDelegate in resolveTypeDelegates)
                {
                    if (resolveTypeDelegate(ns, name, out resolvedType, out surrogate))
                    {
                        // Caches the delegate's answer without throwing on duplicates, so the next
                        // lookup succeeds in ResolveTypeCore; the surrogate it returned is
                        // registered for reading.
                        this.RegisterDeserializationType(resolvedType, ns, name, false);
                        this.RegisterDeserializationSurrogate(resolvedType, surrogate);

                        type = resolvedType;
                        return true;
                    }
                }
            }

            if (this.parentResolver != null)
            {
                // The parent registers under its own namespace strings, so the local namespace is
                // translated first.
                ns = this.MapLocalNamespaceToParentNamespace(ns);
                return this.parentResolver.ResolveType(ns, name, out type);
            }

			type = null;
			return false;
		}

		public virtual bool ResolveName(Type type, out TypeName typeName)
		{
			if (this.ResolveNameCore(type, out typeName))
			{
				return true;
			}
			else if (this.parentResolver != null && 
				this.parentResolver.ResolveName(type, out typeName))
			{
                // Converts the parent's namespace into the local one that shares its prefix.
                var actualNamespace = this.MapParentNamespaceToLocalNamespace(typeName.Namespace);
                typeName = new TypeName(actualNamespace, typeName.Name);
				return true;
			}

			typeName = null;
			return false;
		}

        /// <summary>
        /// Example: locally urn:b is under prefix r and the parent has urn:a under r, so urn:b
        /// becomes urn:a. The namespace comes back unchanged when it has no prefix, the parent is
        /// not a TypeResolver, or the parent lacks that prefix.
        /// </summary>
        private string MapLocalNamespaceToParentNamespace(string ns)
        {
            string localPrefix;
            if (this.GetPrefix(ns, out localPrefix))
            {
                var resolver = this.parentResolver as TypeResolver;
                if (resolver != null)
                {
                    string parentNamespace = TypeResolver.DefaultNamespacePrefix;
                    if (resolver.prefixNamespaceMap.TryGetValue(localPrefix, out parentNamespace))
                    {
                        return parentNamespace;
                    }

                    return ns;
                }
            }

            return ns;
        }

        /// <summary>
        /// The reverse mapping; it calls parentResolver without a null check, so callers use it
        /// only when a parent exists.
        /// </summary>
        private string MapParentNamespaceToLocalNamespace(string ns)
        {
            string parentPrefix;
            string localNamespace;
            if (this.parentResolver.GetPrefix(ns, out parentPrefix) && this.prefixNamespaceMap.TryGetValue(parentPrefix, out localNamespace))
            {
                return localNamespace;
            }

            return ns;
        }

		internal bool ResolveTypeCore(string ns, string name, out Type type)
		{
			Dictionary<string, Type> typeMap;
            // Both the namespace and the name are lowercased, so type lookup ignores case.
            if (this.nameTypeMap.TryGetValue(ns.ToLowerInvariant(), out typeMap))
            {
                if (typeMap != null)
                {
                    if (typeMap.TryGetValue(name.ToLowerInvariant(), out type))
                    {
                        return true;
                    }
                }
            }

            type = null;
            return false;
		}

		protected bool ResolveNameCore(Type type, out TypeName typeName)
		{
			if (this.typeNameMap.TryGetValue(type, out typeName))
			{
				return true;
			}

			typeName = null;
			return false;
		}
		
		public override string ToString()
		{
			return string.Format("TypeResolver xmlns={0}", this.DefaultNamespace);
		}
	}
}
