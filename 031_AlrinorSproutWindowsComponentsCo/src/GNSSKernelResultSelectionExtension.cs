/*
 * Selection extension holding a GNSS kernel result, a GNSS processing result, an extended kernel
 * result and a static-as-kinematic flag. Only the kernel result and the flag take part in equality
 * and hashing; the processing and extended results are carried along without affecting either.
 */
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class GNSSKernelResultSelectionExtension
{
	private IGNSSKernelResult gNSSKernelResult;

	private IGNSSProcessingResult gNSSProcessingResult;

	private ExtendedGNSSKernelResult extendedGNSSKernelResult;

	private bool staticAsKinematic;

	public IGNSSKernelResult GNSSKernelResult
	{
		get
		{
			return gNSSKernelResult;
		}
		set
		{
			gNSSKernelResult = value;
		}
	}

	public IGNSSProcessingResult GNSSProcessingResult
	{
		get
		{
			return gNSSProcessingResult;
		}
		set
		{
			gNSSProcessingResult = value;
		}
	}

	public ExtendedGNSSKernelResult ExtendedGNSSKernelResult
	{
		get
		{
			return extendedGNSSKernelResult;
		}
		set
		{
			extendedGNSSKernelResult = value;
		}
	}

	public bool StaticAsKinematic
	{
		get
		{
			return staticAsKinematic;
		}
		set
		{
			staticAsKinematic = value;
		}
	}

	public override bool Equals(object obj)
	{
		// Kernel results are compared through GNSSKernelResultMetadata.AreEqual rather than ==,
		// and the flag is compared only after that check passes.
		if (obj is GNSSKernelResultSelectionExtension gNSSKernelResultSelectionExtension && GNSSKernelResultMetadata.AreEqual(GNSSKernelResult, gNSSKernelResultSelectionExtension.GNSSKernelResult))
		{
			return StaticAsKinematic == gNSSKernelResultSelectionExtension.StaticAsKinematic;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return 0 + 17 * (GNSSKernelResult?.GetHashCode() ?? 0) + 31 * StaticAsKinematic.GetHashCode();
	}
}
