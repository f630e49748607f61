using System;

namespace Alrinor.Sprout.Service.Clients.SmartNet
{
	/// <summary>
	/// Represents vRinex create request.
	/// </summary>
	public sealed class SmartNetVRinexCreateRequest
	{
		/// <summary>
		/// Gets or sets the start time.
		/// </summary>
		/// <value>
		/// The start time.
		/// </value>
		public DateTime StartTime { get; set; }

		/// <summary>
		/// Gets or sets the end time.
		/// </summary>
		/// <value>
		/// The end time.
		/// </value>
		public DateTime EndTime { get; set; }

		/// <summary>
		/// Gets or sets the latitude.
		/// </summary>
		/// <value>
		/// The latitude.
		/// </value>
		public double Latitude { get; set; }

		/// <summary>
		/// Gets or sets the longitude.
		/// </summary>
		/// <value>
		/// The longitude.
		/// </value>
		public double Longitude { get; set; }

		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		/// <value>
		/// The height.
		/// </value>
		public double Height { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the marker number.
		/// </summary>
		/// <value>
		/// The marker number.
		/// </value>
		public string MarkerNumber { get; set; }

		/// <summary>
		/// Gets or sets the name of the marker.
		/// </summary>
		/// <value>
		/// The name of the marker.
		/// </value>
		public string MarkerName { get; set; }

		/// <summary>
		/// Gets or sets the observation rate.
		/// </summary>
		/// <value>
		/// The observation rate.
		/// </value>
		public int ObservationRate { get; set; }
	}
}
