namespace Alrinor.Sprout.Reporting.Charts
{
	/// <summary>
	/// Texts that the histogram sections put around a chart image.
	/// </summary>
	internal static class HistogramResources
	{
		/// <summary>
		/// The prefix that makes base64 PNG bytes an inline image source.
		/// </summary>
		public const string HistogramDataPNGTag = "data:image/png;base64,";
	}
}
