using System.Threading;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200002D RID: 45
	public interface IElevationProvider
	{
		// Token: 0x06000169 RID: 361
		bool TryGetElevation(double latitude, double longitude, DEMInterpolationKind interpolationKind, CancellationToken cancellationToken, out VerticalDatum verticalDatum, out double elevation);
	}
}
