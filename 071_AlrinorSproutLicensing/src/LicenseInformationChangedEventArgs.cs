using System;

namespace Alrinor.Sprout.Licensing
{
	/// <summary>
    /// Event data for a change of the license information.
	/// </summary>
	public sealed class LicenseInformationChangedEventArgs : EventArgs
	{
	}
}
