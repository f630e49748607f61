/*
 * Discovers static methods by reflection and registers them as function definitions in a tree of
 * DynamicObject scopes rooted at the given object. Assemblies expand to types and types to
 * methods, and each method that passes the filters becomes a FunctionDefinition through
 * FunctionDefinitionFactory. Register then walks or creates one nested scope per namespace segment
 * before adding the definition. Each LoadFrom overload returns the loader, so calls can be
 * chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Telerik.Reporting.Expressions
{
    internal class FunctionLoader
    {
        protected virtual BindingFlags BindingFlags
        {
            get
            {
                // Only static methods declared on the type itself are fetched, public or not; the
                // method filter later drops private and protected ones, leaving public, internal
                // and protected internal methods.
                return BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            }
        }

        protected DynamicObject Root
        {
            get { return root; }
        }

        private readonly DynamicObject root;

        public FunctionLoader(DynamicObject root)
        {
            this.root = root;
        }

        public FunctionLoader LoadFrom(IEnumerable<Assembly> assemblies)
        {
            if (assemblies != null)
            {
                foreach (Assembly asm in assemblies)
                {
                    LoadFrom(asm);
                }
            }
            return this;
        }

        public FunctionLoader LoadFrom(Assembly assembly)
        {
            if (null != assembly)
            {
                Type[] types;
                try
                {
                    // When some types fail to load, the exception's Types array still holds the
                    // loaded ones, with null in place of each failure, which is why null entries
                    // are skipped below.
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException rtle)
                {
                    types = rtle.Types;
                }

                foreach (var type in types)
                {
                    if (null != type)
                    {
                        LoadFrom(type);
                    }
                }
            }

            return this;
        }

        public FunctionLoader LoadFrom(Type type)
        {
            if (null != type)
            {
                if (IsValid(type))
                {
                    LoadFrom(type.GetMethods(this.BindingFlags));
                }
            }

            return this;
        }

        public FunctionLoader LoadFrom(IEnumerable<MethodInfo> methods)
        {
            var functions = GetFunctions(methods);

            foreach (FunctionDefinition def in functions)
            {
                Register(def);
            }

            return this;
        }

        protected virtual void Register(FunctionDefinition def)
        {
            // add to root value object
            DynamicObject target = this.root;
            string ns = def.Namespace;

            // Need to modify the root object so namespace will be reached.
            if (!String.IsNullOrEmpty(ns))
            {
                // Example: namespace "A.B" makes the root hold an object A whose value is a scope
                // holding B, described as "A.B", and the function lands in B; segments that
                // already exist are reused.
                string[] parts = ns.Split('.');

                for (int i = 0; i < parts.Length; ++i)
                {
                    var part = parts[i];

                    object obj;
                    if (target.TryGetValue(part, out obj))
                    {
                        // A value already reachable under the segment name must be a
                        // DynamicObject, or this cast throws InvalidCastException.
                        target = (DynamicObject)obj;
                    }
                    else
                    {
                        var item = new ObjectDefinition() { Name = part, Description = String.Join(".", parts, 0, i + 1), Value = new DynamicObject() };
                        target.Register(item);
                        target = (DynamicObject)item.Value;
                    }
                }
            }

            target.Register(def);
        }

        private IEnumerable<FunctionDefinition> GetFunctions(IEnumerable<MethodInfo> methods)
        {
            foreach (MethodInfo info in methods)
            {
                if (IsValid(info))
                {
                    yield return CreateFunctionDefinition(info);
                }
            }
        }

        protected virtual FunctionDefinition CreateFunctionDefinition(MethodInfo info)
        {
            return FunctionDefinitionFactory.FromMethodInfo(info);
        }

        protected virtual bool IsValid(MethodInfo methodInfo)
        {
            // Rejects private, protected, special-name (such as property accessors and operators)
            // and generic methods, and below, methods returning void, so every registered function
            // produces a value.
            if (methodInfo.IsPrivate ||
                methodInfo.IsFamily ||
                methodInfo.IsSpecialName ||
                methodInfo.IsGenericMethod ||
                methodInfo.IsGenericMethodDefinition ||
                methodInfo.ContainsGenericParameters)
            {
                return false;
            }

            if (methodInfo.ReturnType == typeof(void))
            {
                return false;
            }

            return true;
        }

        private static bool IsValid(Type type)
        {
            // Generic and special-name types are skipped whole, so their methods are never
            // examined.
            if (type.IsSpecialName ||
                type.IsGenericType ||
                type.IsGenericTypeDefinition)
            {
                return false;
            }
            return true;
        }
    }
}
