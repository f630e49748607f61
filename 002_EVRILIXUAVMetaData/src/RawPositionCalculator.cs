/*
 * Maps an event to the logged position alone, optionally interpolated between the two samples
 * around it, with no lever-arm or attitude correction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EVRILIX.UAV.RawDataReader;

namespace EVRILIX.UAV.MetaData
{
	public class RawPositionCalculator : PositionCalculator
	{
		/// <summary>
		/// The attitude and time-reference lists are null and latency is zero; GetEventPosition
		/// reads only Positions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RawPositionCalculator(SortedList<double, UAVPosition> positions, bool interpolation)
			: base(positions, null, null, null, interpolation, false, 0) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override UAVPosition GetEventPosition(UAVEvent evt, out Tuple<UAVPosition, UAVPosition> interpolationData)
		{
			interpolationData = null;
			var pos = MapEventPosition(evt, out interpolationData);
			return pos;
		}
	}//RawPositionCalculator (class)

}//EVRILIX.UAV.MetaData (namespace)
