namespace Alrinor.Sprout.Windows.Components.Contracts
{
	/// <summary>
	/// Determines the different dockings that are available.
	/// </summary>
	public static class DockingKeys
	{
		/// <summary>
		/// Determines the CoordinateSystemManagerDocking.
		/// </summary>
		public const string CoordinateSystemManagerDocking = "CoordinateSystemManagerDocking";

		/// <summary>
		/// Determines the GNSSChartManagerDocking.
		/// </summary>
		public const string GNSSChartManagerDocking = "GNSSChartManagerDocking";

		/// <summary>
		/// Determines the GNSSManagerDocking.
		/// </summary>
		public const string GNSSManagerDocking = "GNSSManagerDocking";

		/// <summary>
		/// Determines the GNSSSatelliteAvailabilityDocking.
		/// </summary>
		public const string GNSSSatelliteAvailabilityDocking = "GNSSSatelliteAvailabilityDocking";

		/// <summary>
		/// Determines the ImageViewerDocking.
		/// </summary>
		public const string ImageViewerDocking = "ImageViewerDocking";

		/// <summary>
		/// Determines the InfrastructureManagerDocking.
		/// </summary>
		public const string InfrastructureManagerDocking = "InfrastructureManagerDocking";
		
		/// <summary>
		/// Determines the Main Docking.
		/// </summary>
		public const string MainDocking = "MainDocking";

		/// <summary>
		/// Determines the ReportDocking.
		/// </summary>
		public const string ReportDocking = "ReportDocking";

		/// <summary>
		/// Determines the TimeSeriesChartManagerDocking.
		/// </summary>
		public const string TimeSeriesChartManagerDocking = "TimeSeriesChartManagerDocking";
	}
}
