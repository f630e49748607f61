/*
 * Selects which kinds of files to download.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
	/// <summary>
	/// Members are distinct bits, so ObservationFiles | OrbitFiles is 5.
	/// </summary>
	[Flags]
	internal enum DownloadOptions
	{
		None = 0,
		ObservationFiles = 1,
		NavigationFiles = 2,
		OrbitFiles = 4,
		VirtualRinexFiles = 8
	}
}
