using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Geomatics.Contracts.Geospatial
{
	// Token: 0x02000010 RID: 16
	public interface IGeoreferencedImageFactory
	{
		// Token: 0x14000001 RID: 1
		// (add) Token: 0x060000A1 RID: 161
		// (remove) Token: 0x060000A2 RID: 162
		event EventHandler PreviewRefreshRequired;

		// Token: 0x060000A3 RID: 163
		int GetOptimalDetailLevel();

		// Token: 0x060000A4 RID: 164
		Task ClipAndSaveImage(int detailLevel, string name, ICoordinateReferenceSystem crs, CancellationToken cancellationToken, IProgress<int> progress, Color backgroundColor);

		// Token: 0x060000A5 RID: 165
		int GetRequiredTilesForLevel(int detailLevel);

		// Token: 0x060000A6 RID: 166
		Task<PreviewData> GetClipAndSavePreview(int detailLevel);
	}
}
