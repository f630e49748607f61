using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Data.Gml.Import
{
	public sealed partial class WfsImport
	{
		/// <summary>
		/// Creates a technical point at the WGS84 position (latitude, longitude, height; a NaN height makes it 2D), with
		/// the layer and code instance on its abstract point.
		/// </summary>
		private static TechnicalPoint CreateTechnicalPoint(double x, double y, double z, IDataSource dataSource, ILayer layer, ICodeInstance codeInstance)
		{
			var point = CreatePoint3(x, y, z);
			return new TechnicalPoint
			{
				AbstractPoint = new AbstractPoint
				{
					Layer = layer,
					CodeInstances = codeInstance != null ? new List<ICodeInstance> { codeInstance } : null
				},
				DataSource = dataSource,
				Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
										point.GetX(), point.GetY(), point.GetZ(), point.GetDimension())
			};
		}
	}
}
