using System.Linq;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaDataMaker
{
    /// <summary>
    /// Peak contain the threshold and the height of a peak. Usefull when generating signal from detected events.
    /// </summary>
	public class Peak
	{
		/// <summary>
		/// Threshold and amplitude are plain values with no range check; any double is kept.
		/// </summary>
		public double Threshold { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public double Amplitude { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}
}
