/*
 * Fills the public fields of a type in this assembly with delegates: BindDelegates resolves the
 * type from a number, then, for each field, resolves a method from a token derived from that
 * field's own token.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaData.Internal
{
    internal class ProxyDelegateBinder
    {
        internal delegate void ObjectCallback(object o);

        internal static Module ManifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegates(int typemdt)
        {
            Type obj = ManifestModule.ResolveType(33554432 + typemdt);
            FieldInfo[] fields = obj.GetFields();
            foreach (FieldInfo f in fields)
            {
                MethodInfo m = (MethodInfo)ManifestModule.ResolveMethod(f.MetadataToken + 100663296);
                // A null target means every field must be static, and the resolved type is itself
                // the delegate type that is created.
                f.SetValue(null, Delegate.CreateDelegate(obj, m));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProxyDelegateBinder()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProxyDelegateBinder()
        {
            ManifestModule = typeof(ProxyDelegateBinder).Assembly.ManifestModule;
        }
    }
}
