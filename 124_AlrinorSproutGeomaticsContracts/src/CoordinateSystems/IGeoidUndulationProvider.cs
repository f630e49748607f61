using System.Threading;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200003E RID: 62
	public interface IGeoidUndulationProvider
	{
		// Token: 0x0600022E RID: 558
		bool TryGetUndulation(double latitude, double longitude, CancellationToken cancellationToken, out double undulation);
	}
}
