/*
 * Fills the static fields of one type in TargetModule with delegates. The type is found from a row
 * number, and each public field gets a delegate to the method whose metadata token is the field's
 * own token plus a fixed offset. TargetModule must be set before BindFields runs.
 */
namespace Alrinor.Sprout.Dom.Persistence.Runtime {
    using System;
    using System.Reflection;

    
    internal class DelegateFieldBinder {
        
        internal static Module TargetModule;

        internal static DelegateFieldBinder instance;

        internal delegate void ObjectCallback(object o);
        
        /// <summary>
        /// For typemdt 5, the token passed to ResolveType is 33554437.
        /// </summary>
        internal static void BindFields(int typemdt)
        {
            Type type = ResolveType(TargetModule, 33554432 + typemdt);
            // GetFields returns only public fields, so non-public fields stay unset.
            FieldInfo[] fielditems = type.GetFields();
            for (int i = 0; i < fielditems.Length; i++)
            {
                FieldInfo field = fielditems[i];
                MethodInfo method = (MethodInfo)ResolveMethod(TargetModule, GetMetadataToken(field) + 100663296);
                // The resolved type itself is the delegate type for every field, so each paired
                // method must match its signature or CreateDelegate throws. A null target writes
                // the static field.
                SetFieldValue(field, null, (MulticastDelegate)CreateDelegate(type, method));
            }
        }
        
        public DelegateFieldBinder() {
            Initialize();
        }

        internal static Type ResolveType(object a, int b)
        {
            return ((Module)a).ResolveType(b);
        }

        internal static int GetMetadataToken(object a)
        {
            return ((MemberInfo)a).MetadataToken;
        }

        internal static object ResolveMethod(object a, int b)
        {
            return ((Module)a).ResolveMethod(b);
        }

        internal static object CreateDelegate(Type a, object b)
        {
            return Delegate.CreateDelegate(a, (MethodInfo)b);
        }

        internal static void SetFieldValue(object a, object b, object c)
        {
            ((FieldInfo)a).SetValue(b, c);
        }

        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static DelegateFieldBinder GetInstance()
        {
            return instance;
        }

        internal static void Initialize()
        {
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.IPEBdeTzq11jc();
        }

        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.CbQBdeDj4fraZ(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }
    }
}
