/*
 * A scope that keeps overloaded static functions by name on top of the named values of its
 * ValueObject base, and passes unresolved calls to a parent scope. Registration fills a
 * case-insensitive table of overload lists, and a call invokes the first overload whose parameters
 * fit the runtime arguments. Enumeration lists the parent's functions before local ones.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// A default implementation for <see cref="IDynamicObject"/>
    /// </summary>
    internal class DynamicObject : ValueObject, IDynamicObject, IDynamicObjectMetadataProvider, IEnumerable<MethodInfo>
    {
        private readonly IDynamicObject parent;
        /// <summary>
        /// Overload lists are keyed by function name and compared case-insensitively with the
        /// invariant culture, so "max" and "MAX" share one list.
        /// </summary>
        private readonly IDictionary<string, List<FunctionDefinition>> functionTable;

        public DynamicObject()
            : this(null)
        {
        }

        public DynamicObject(IDynamicObject parent)
            : base(parent)
        {
            this.parent = parent;
            this.functionTable = new Dictionary<string, List<FunctionDefinition>>(StringComparer.InvariantCultureIgnoreCase);
        }

        public IEnumerator<MethodInfo> GetEnumerator()
        {
            return this.GetMethods().GetEnumerator();
        }

        private IEnumerable<MethodInfo> GetMethods()
        {
            foreach (FunctionDefinition def in GetRegisteredFunctions())
            {
                yield return def.MethodInfo;
            }
        }

        public void Register(IEnumerable<FunctionDefinition> functions)
        {
            if (functions == null)
            {
                throw new ArgumentNullException("functions");
            }

            foreach (var x in functions)
            {
                Register(x);
            }
        }

        public void Register(FunctionDefinition func)
        {
            if (func == null)
            {
                throw new ArgumentNullException("func");
            }

            var name = func.Name;
            List<FunctionDefinition> overloads;
            if (!functionTable.TryGetValue(name, out overloads))
            {
                functionTable[name] = overloads = new List<FunctionDefinition>();
            }

            // A definition whose MethodInfo is already in the list is skipped, so loading the same
            // method twice keeps one entry, while different methods with the same name accumulate
            // as overloads.
            if (null == overloads.Find((def) => def.MethodInfo == func.MethodInfo))
            {
                overloads.Add(func);
            }
        }

        public IEnumerable<IFunctionMetadata> GetRegisteredFunctions()
        {
            // Parent functions come first, then this scope's; a name defined in both scopes is
            // listed from each.
            var parentProvider = parent as IDynamicObjectMetadataProvider;
            if (parentProvider != null)
            {
                var functions = parentProvider.GetRegisteredFunctions();
                if (functions != null)
                {
                    foreach (var f in functions)
                    {
                        yield return f;
                    }
                }
            }

            foreach (var item in functionTable.Values)
            {
                if (item != null)
                {
                    foreach (var f in item)
                    {
                        yield return f;
                    }
                }
            }
        }

        /// <summary>
        /// The local table is tried first, and the parent is asked only when no local overload
        /// matches, so a local function with the same name and a fitting signature shadows the
        /// parent's.
        /// </summary>
        public virtual bool TryInvokeFunction(string name, object[] args, out object value)
        {
            if (this.TryInvokeFunctionCore(name, args, out value))
            {
                return true;
            }

            if (parent != null)
            {
                return parent.TryInvokeFunction(name, args, out value);
            }

            value = null;
            return false;
        }

        protected virtual bool TryInvokeFunctionCore(string name, object[] args, out object value)
        {
            var info = ResolveFunction(name, args);
            if (null != info)
            {
                // The null target means registered methods are invoked as static; an exception
                // thrown inside the method surfaces wrapped in TargetInvocationException.
                value = info.Invoke(null, args);
                return true;
            }

            value = null;
            return false;
        }

        /// <summary>
        /// An overload fits when the counts are equal and each argument is either null for a
        /// reference or Nullable parameter, or has a runtime type assignable to the parameter type;
        /// no conversions are tried, so an int argument does not match a long parameter.
        /// </summary>
        private static bool MatchArguments(MethodInfo info, object[] args)
        {
            ParameterInfo[] p = info.GetParameters();
            if (p.Length != args.Length)
            {
                return false;
            }

            for (int i = 0; i < args.Length; ++i)
            {
                Type t = p[i].ParameterType;
                object arg = args[i];
                if (arg == null)
                {
                    if (t.IsValueType && null == Nullable.GetUnderlyingType(t))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!t.IsAssignableFrom(arg.GetType()))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private MethodInfo ResolveFunction(string name, object[] args)
        {
            List<FunctionDefinition> overloads;

            // Overloads are tried in registration order and the first fit wins; e.g. with
            // Max(object, object) registered before Max(int, int), the call Max(1, 2) resolves to
            // the object version.
            if (functionTable.TryGetValue(name, out overloads))
            {
                foreach (FunctionDefinition def in overloads)
                {
                    MethodInfo info = def.MethodInfo;
                    if (MatchArguments(info, args))
                    {
                        return info;
                    }
                }
            }

            return null;
        }
    }
}
