using Alrinor.Sprout.Data.InfraGml.V100;
using NLog;

namespace Alrinor.Sprout.Data.Gml.Base.Infragml
{
	/// <summary>
	/// Helpers shared by the InfraGML import.
	/// </summary>
	internal static class InfraGmlHelper
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Reports an alignment curve that names no spatial reference; its coordinates are then taken as they are.
		/// </summary>
		public static void HandleUndefinedSpatialReferenceID(AlignmentCurveType alignmentCurveType)
		{
			Logger.Warn("Alignment curve {0} has no spatial reference; its coordinates are not converted.", alignmentCurveType?.id);
		}
	}
}
