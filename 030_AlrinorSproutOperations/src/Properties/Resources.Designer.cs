using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Alrinor.Sprout.Operations.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	public class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		private static Resources s_instance;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Alrinor.Sprout.Operations.Properties.Resources", TypeFromHandle(GetTypeHandle(33554829)).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		public static string New_Ellipsoid_Name => (string)((ResourceManager)GetResourceManager()).GetString((string)ReadString(14694), resourceCulture);

		internal Resources()
		{
			InitializeRuntime();
		}

		internal static void InitializeRuntime()
		{
			CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.Jiqb3L2zmUYda();
		}

		internal static bool IsInstanceNull()
		{
			return s_instance == null;
		}

		internal static Resources GetInstance()
		{
			return s_instance;
		}

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.xGdb3LDRcNHVF(token);
		}

		internal static Type TypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object GetResourceManager()
		{
			return ResourceManager;
		}

		internal static object ReadString(int id)
		{
			return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
		}
	}
}
