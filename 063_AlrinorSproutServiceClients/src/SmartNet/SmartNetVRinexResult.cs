using System;

namespace Alrinor.Sprout.Service.Clients.SmartNet
{
	/// <summary>
	/// Represents vRinex file result.
	/// </summary>
    [Serializable]
	public class SmartNetVRinexResult : ISmartNetFileInfo
	{
		/// <summary>
		/// Virtual Rinex finished with error indicating that no network data is available.
		/// </summary>
		public static readonly string FinishedFailedNoNetworkDataAvailable = "FinishedFailedNoNetworkDataAvailable";

		/// <summary>
		/// Represents <see cref="Status"/> value indicating that the virtual Rinex file has successfully been created by the backend.
		/// </summary>
		public static readonly string FinishedSuccess = "FinishedSuccess";

		/// <summary>
		/// Represents <see cref="Status"/> value indicating that the virtual Rinex file is being created by the backend.
		/// </summary>
		public static readonly string Processing = "Processing";

		/// <summary>
		/// Represents <see cref="Status"/> value indicating the the virtual Rinex file is ready for creation.
		/// </summary>
		public static readonly string ReadyForProcessing = "ReadyForProcessing";

		/// <summary>
		/// Gets or sets the creation time.
		/// </summary>
		/// <value>
		/// The creation time.
		/// </value>
		public DateTime CreationTime { get; set; }

		/// <summary>
		/// Gets or sets the end time.
		/// </summary>
		/// <value>
		/// The end time.
		/// </value>
		public DateTime EndTime { get; set; }

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public int ID { get; set; }

		/// <summary>
		/// Gets or sets the master site.
		/// </summary>
		/// <value>
		/// The master site.
		/// </value>
		public MasterSiteInfo MasterSite { get; set; }

		/// <summary>
		/// Gets or sets the name of the result file.
		/// </summary>
		/// <value>
		/// The name of the result file.
		/// </value>
		public string ResultFileName { get; set; }

        /// <summary>
        /// Gets or sets the size of the result file in kB.
        /// </summary>
        /// <value>
        /// The size of the result file in kB.
        /// </value>
        public int ResultFileSize { get; set; }

		/// <summary>
		/// Gets or sets the start time.
		/// </summary>
		/// <value>
		/// The start time.
		/// </value>
		public DateTime StartTime { get; set; }

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>
		/// The status.
		/// </value>
		public string Status { get; set; }

	    /// <summary>
	    /// Implemented explicitly so the interface name does not appear among the public members of
	    /// this class.
	    /// </summary>
	    string ISmartNetFileInfo.FileName
	    {
            get { return ResultFileName; }
	    }

	    /// <summary>
	    /// Converts ResultFileSize, which is documented in kB, to bytes; 2 kB there therefore
	    /// means 2048 bytes here.
	    /// </summary>
	    int ISmartNetFileInfo.FileSizeBytes
	    {
            // The kB figure is multiplied by 1024, so callers reading FileSizeBytes receive bytes.
            get { return ResultFileSize * 1024; }
	    }

	    /// <summary>
		/// Gets or sets a value indicating whether virtual Rinex was requested with error.
		/// </summary>
		/// <value>
		///   <c>true</c> if virtual Rinex was requested with error; otherwise, <c>false</c>.
		/// </value>
		public bool HasError { get; set; }

		/// <summary>
		/// Gets or sets the error message from virtual Rinex request.
		/// </summary>
		/// <value>
		/// The error message.
		/// </value>
		public string ErrorMessage { get; set; }
	}
}
