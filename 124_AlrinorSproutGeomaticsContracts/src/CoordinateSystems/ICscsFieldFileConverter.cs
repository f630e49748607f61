using System;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000034 RID: 52
	public interface ICscsFieldFileConverter
	{
		// Token: 0x060001AD RID: 429
		void Convert(string sourceFilename, CscsFieldFileConverterParam param);
	}
}
