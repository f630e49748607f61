using System;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
	/// <summary>
	/// Provides methods and events to handle downloading
	/// </summary>
	internal interface IDataDownloader
	{
		/// <summary>
		/// Occurs when a progress is changed.
		/// </summary>
		event EventHandler<double> DownloadProgressChanged;

		/// <summary>
		/// Occurs after all data downloaded.
		/// </summary>
		event EventHandler<AsyncCompletedEventArgs> DownloadFileCompleted;

		/// <summary>
		/// Gets file size
		/// </summary>
		long GetSize();

		/// <summary>
		/// Starts downloading.
		/// </summary>
		void Start();

		/// <summary>
		/// Cancel downloading.
		/// </summary>
		void Cancel();
	}
}
