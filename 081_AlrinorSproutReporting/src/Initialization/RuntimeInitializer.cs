/*
 * Exposes an empty static Initialize entry point that is kept from being inlined and is hidden
 * from the debugger.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Reporting.Initialization
{
	internal class RuntimeInitializer
	{
		private static bool initialized;

		[DebuggerHidden]
		[DebuggerNonUserCode]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}
	}
}
