using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200001C RID: 28
	public interface ITransformationSetProvider : IDisposable
	{
		// Token: 0x17000020 RID: 32
		// (get) Token: 0x0600007C RID: 124
		bool IsDisposed { get; }

		// Token: 0x17000021 RID: 33
		// (get) Token: 0x0600007E RID: 126
		ITransformationSet Master { get; }

		// Token: 0x17000022 RID: 34
		// (get) Token: 0x06000080 RID: 128
		ITransformationSetEvaluator MasterTransformationSetEvaluator { get; }

		// Token: 0x17000023 RID: 35
		// (get) Token: 0x06000081 RID: 129
		IEnumerable<ITransformationSet> TransformationSets { get; }

		// Token: 0x06000082 RID: 130
		ICoordinateTransformationResult Convert(ITechnicalPoint technicalPoint);

		// Token: 0x06000083 RID: 131
		ICoordinateTransformationResult Convert(IDataSource dataSource, IPosition position);

		// Token: 0x06000084 RID: 132
		IProjectionEvaluator GetProjectionEvaluator();

		// Token: 0x06000085 RID: 133
		IProjectionEvaluator GetProjectionEvaluator(IDataSource dataSource);

		// Token: 0x06000086 RID: 134
		IProjectionEvaluator GetProjectionEvaluator(IMeasurement measurement);

		// Token: 0x06000087 RID: 135
		ITransformationSetEvaluator GetTransformationSetEvaluator();

		// Token: 0x06000088 RID: 136
		ITransformationSetEvaluator GetTransformationSetEvaluator(IDataSource dataSource);

		// Token: 0x0600008A RID: 138
		void Renew(IEnumerable<ITransformationSet> transformationSets);
	}
}
