using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000038 RID: 56
	public interface IGeoidFieldFileConverter
	{
		// Token: 0x060001E8 RID: 488
		void Convert(string sourceFilename, GeoidFieldFileConverterParam param);

		// Token: 0x060001E9 RID: 489
		void Convert(IEnumerable<double> geoidSeparations, GeoidFieldFileConverterParam param);
	}
}
