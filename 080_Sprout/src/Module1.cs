/*
 * Static helpers that check whether a double is usable, force a full garbage collection, turn a
 * native CUDA error code into a managed string, and format doubles without failing on NaN.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Sprout.Math;

internal class Module1
{
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* cuewErrorString(cudaError_enum p0);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUsableDouble(double value, [MarshalAs(UnmanagedType.U1)] bool zeroIsValid)
	{
		bool result = false;
		if (!double.IsNaN(value))
		{
			// Unless zero is allowed, values this close to zero are rejected: 1e-20 fails and 0.5
			// passes. The next check rejects infinities.
			if (zeroIsValid || System.Math.Abs(value) > 2.220446049250313E-16)
			{
				if (System.Math.Abs(value) < 3.4028234663852886E+38)
				{
					result = true;
				}
			}
		}
		return result;
	}

	internal static void ForceFullCollection()
	{
		// Set this first, because the compaction mode only applies to the next blocking
		// collection.
		GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
		GC.Collect();
	}

	internal unsafe static string CudaErrorToString(cudaError_enum result)
	{
		sbyte* pointer = cuewErrorString(result);
		string result2;
		// A null pointer and an empty native string both give string.Empty.
		if (pointer != null && *pointer != 0)
		{
			result2 = new string(pointer);
		}
		else
		{
			result2 = string.Empty;
		}
		return result2;
	}

	internal static string FormatDouble(double value, int precision)
	{
		string result;
		// NaN becomes "0" and never reaches the formatter.
		if (!double.IsNaN(value))
		{
			result = FastConvert.ToString(value, 0, precision, MathNumberFormat.Invariant);
		}
		else
		{
			result = "0";
		}
		return result;
	}
}
