using System;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	/// <summary>
	/// Extentions for IIntervalViewModel and ITrackViewModel interface
	/// </summary>
	internal static class IntervalOrTrackVieModelExtensions
	{
		/// <summary>
		/// Returns the brush for a interfal or track.
		/// </summary>
		/// <param name="intervalOrTrack">The interval or track</param> 
		/// <returns>The brush</returns>
		internal static System.Windows.Media.Brush GetBrush(this object intervalOrTrack)
		{
			// Null is rejected outright rather than returning a null brush.
			if (intervalOrTrack == null)
				throw new ArgumentNullException("Has no domain item!");
			// Intervals are checked before tracks; the cast to IIntervalOrTrackViewModel throws if
			// the object implements only one of the interfaces.
			if (intervalOrTrack is IIntervalViewModel intervall)
				return intervall.ProcessingTool.GetBrush(((IIntervalOrTrackViewModel)intervalOrTrack).ContainsRawData);
			var track = intervalOrTrack as ITrackViewModel;
			if (track != null)
				return track.ProcessingTool.GetBrush(((IIntervalOrTrackViewModel)intervalOrTrack).ContainsRawData);
			// Any other object gives no brush, which leaves the row unfilled.
			return null;
		}
	}
}
