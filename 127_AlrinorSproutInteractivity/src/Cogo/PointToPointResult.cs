/*
 * Immutable record of a measurement between two 3D points, carrying an id plus a distance and an
 * azimuth meant for display. Every value is stored exactly as passed and returned through
 * read-only properties.
 */
namespace Alrinor.Sprout.Interactivity.Cogo
{
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Model;

	public sealed class PointToPointResult : Identifyable
	{
		/// <summary>
		/// Distance and azimuth are supplied by the caller, not derived from startPoint and
		/// endPoint, so nothing here keeps them consistent with the two points.
		/// </summary>
		private readonly double displayDistance;
		private readonly double displayAzimuth;
		private readonly IPoint3 endPoint;
		private readonly string id;
		private readonly IPoint3 startPoint;

		public PointToPointResult(string id, IPoint3 startPoint, IPoint3 endPoint, double displayDistance, double displayAzimuth)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.displayDistance = displayDistance;
			this.id = id;
			this.displayAzimuth = displayAzimuth;
		}

		public double DisplayDistance
		{
			get
			{
				return this.displayDistance;
			}
		}

		public double DisplayAzimuth
		{
			get
			{
				return this.displayAzimuth;
			}
		}

		public IPoint3 EndPoint
		{
			get
			{
				return this.endPoint;
			}
		}

		public string Id
		{
			get
			{
				return this.id;
			}
		}

		public IPoint3 StartPoint
		{
			get
			{
				return this.startPoint;
			}
		}
	}
}
