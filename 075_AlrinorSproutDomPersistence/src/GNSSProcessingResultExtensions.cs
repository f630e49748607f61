using System.Collections.Generic;
using System.Linq;

using HashSetInt = System.Collections.Generic.HashSet<int>;

using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Persistence
{
	/// <summary>
	/// Contains extensions for the <see cref="IGNSSProcessingResult"/>.
	/// </summary>
	public static class GNSSProcessingResultExtensions
	{
		#region Public Static Functions

		/// <summary>
		/// Gets all stored GNSS Positions Ids of a specific <see cref="IGNSSProcessingResult"/> which are in memory.
		/// Searches in the following:
		/// 	Technical Point - Base Station
		/// 	Instrument Setup in Technical Points, non-entity Base Station Technical Points
		/// 	GNSS Chains
		/// 	GNSS Baselines
		/// </summary>
		/// <param name="gnssProcessingResult">The <see cref="IGNSSProcessingResult"></see> to search in.</param>
		/// <param name="technicalPoints">The <see cref="ITechnicalPoint"/>s with TechnicalPoints to search in.</param>
		/// <param name="gnssInstrumentSetups">The <see cref="IGNSSInstrumentSetup"/>s with TechnicalPoints to search in.</param>
		/// <param name="gnssBaselines">The <see cref="IGNSSBaseline"/>s withProcessingResults to search in.</param>
		/// <param name="gnssChains">The <see cref="IGNSSChain"/>S with ProcessingResults to search in.</param>
		/// <returns>An enumeration of all <see cref="int"/> pointIds of the GNSS processing positions stored under the appropriate GNSS.</returns>
		public static HashSetInt GetStoredGNSSPositionIds(this IGNSSProcessingResult gnssProcessingResult,
			IEnumerable<ITechnicalPoint> technicalPoints,
			IEnumerable<IGNSSInstrumentSetup> gnssInstrumentSetups,
			IEnumerable<IGNSSBaseline> gnssBaselines,
			IEnumerable<IGNSSChain> gnssChains)
		{
			// A set is used because the same position can be reached from several sources, for
			// example a base station listed both directly and through an instrument setup;
			// duplicates collapse to one id.
			HashSetInt pointIds = new HashSetInt();

			// With no result to match against, an empty set is returned rather than null, so
			// callers can always enumerate the outcome.
			if (gnssProcessingResult == null)
			{
				return pointIds;
			}

			// Add all base station positions
			if (technicalPoints != null)
			{
				// get all base station technical points whose processing result belongs to the given result
				pointIds.AddRange(technicalPoints.Where(technicalPoint => technicalPoint.PointRole == PointRole.GNSSBaseStation
					&& gnssProcessingResult.IsIdentical(technicalPoint.GNSSProcessingResult?.Result)).Select(technicalPoint => technicalPoint.GNSSProcessingResult.PositionId));
			}

			// Add all instrument setup positions
			if (gnssInstrumentSetups != null)
			{
				// select the technical points and get the position ids of the non-entity base stations belonging to the given result
				pointIds.AddRange(gnssInstrumentSetups.Select(gnssInstrumentSetup => gnssInstrumentSetup.TechnicalPoint).Where(technicalPoint => technicalPoint != null && !technicalPoint.IsEntity() && technicalPoint.PointRole == PointRole.GNSSBaseStation && gnssProcessingResult.IsIdentical(technicalPoint.GNSSProcessingResult?.Result)).Select(technicalPoint => technicalPoint.GNSSProcessingResult.PositionId));
			}

			// Add all baseline postions
			if (gnssBaselines != null)
			{
				// The null-conditional in the filter means baselines with no processing result are
				// skipped, and the later PositionId read only runs on baselines that passed, so it
				// never meets a null.
				pointIds.AddRange(gnssBaselines.Where(gnssBaseline => gnssProcessingResult.IsIdentical(gnssBaseline.GNSSProcessingResult?.Result)).Select(gnssBaseline => gnssBaseline.GNSSProcessingResult.PositionId));
			}

			// Add all chain positions
			if (gnssChains != null)
			{
				// Only the chains collection itself is null-checked; each chain's Positions is
				// flattened as is. A position is kept only when its processing result's Result is
				// identical to the given one, so measurements without a processing result are
				// skipped.
				pointIds.AddRange(gnssChains.SelectMany(c => c.Positions).Where(gnssMeasurement => gnssProcessingResult.IsIdentical(gnssMeasurement.GNSSProcessingResult?.Result)).Select(gnssMeasurement => gnssMeasurement.GNSSProcessingResult.PositionId));
			}

			// Ids are gathered in any order; the set gives no ordering.
			return pointIds;
		}

		#endregion
	}
}
