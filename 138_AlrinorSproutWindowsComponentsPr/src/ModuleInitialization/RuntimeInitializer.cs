/*
 * Exposes a static Initialize entry point whose body performs no work.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace ModuleInitialization
{
	internal class RuntimeInitializer
	{
		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
