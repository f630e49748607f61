/*
 * Fills the static fields of a resolved type with delegates bound to methods of the same manifest
 * module. The static constructor runs a shared setup call and caches that module before any
 * binding happens. CreateDelegate is given the resolved type itself, so that type must be a
 * delegate type, and its public fields must be static because values are set with a null target.
 */
using System;
using System.Reflection;

namespace Alrinor.Sprout.Operations.Runtime {
	internal class DelegateFieldBinder
	{
		internal static Module s_module;

		internal static DelegateFieldBinder s_instance;

		public DelegateFieldBinder()
		{
			InitializeRuntime();
		}

		static DelegateFieldBinder()
		{
			InitializeRuntime();
			s_module = (Module)GetManifestModule(Type.GetTypeFromHandle(GetTypeHandle(33554831)).Assembly);
		}

		internal static void BindDelegateFields(int typeToken)
		{
			// Adds a fixed offset to the caller's token before resolving.
			Type type = ResolveType(s_module, 33554432 + typeToken);
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo fieldInfo = fields[i];
				// The field's own metadata token plus a fixed offset gives the method token, so
				// each field is paired with a method only by their token numbers.
				MethodInfo method = (MethodInfo)ResolveMethod(s_module, GetMetadataToken(fieldInfo) + 100663296);
				SetFieldValue(fieldInfo, null, System.Delegate.CreateDelegate(type, method));
			}
		}

		internal static Type ResolveType(object module, int token)
		{
			return ((Module)module).ResolveType(token);
		}

		internal static int GetMetadataToken(object member)
		{
			return ((MemberInfo)member).MetadataToken;
		}

		internal static object ResolveMethod(object module, int token)
		{
			return ((Module)module).ResolveMethod(token);
		}

		internal static void SetFieldValue(object field, object target, object value)
		{
			((FieldInfo)field).SetValue(target, value);
		}

		internal static bool IsInstanceNull()
		{
			return s_instance == null;
		}

		internal static DelegateFieldBinder GetInstance()
		{
			return s_instance;
		}

		internal static void InitializeRuntime()
		{
			CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.Jiqb3L2zmUYda();
		}

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.xGdb3LDRcNHVF(token);
		}

		internal static object GetManifestModule(object assembly)
		{
			return ((Assembly)assembly).ManifestModule;
		}

		internal delegate void ObjectCallback(object o);
	}
}
