using System.Collections.Concurrent;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	/// <summary>
	/// Timeline extension methode for the DomainItemViewModelContext
	/// </summary>
	internal static class DomainItemViewModelContextExtensions
	{
		/// <summary>
		/// Gets and intializes the IGNSSIntervalDataProvider instance.
		/// </summary>
		/// <param name="context">The assoziated DomainItemViewModelContext.</param>
		/// <returns>The IGNSSIntervalDataProvider instance.</returns>
		public static IGNSSIntervalDataProvider GNSSIntervalDataProvider(this object context)
		{
			// The provider is created once per context under a fixed key; GetOrAdd returns the
			// cached instance on later calls, so all timeline parts share it. The casts throw if
			// context or Expando has another type.
			return (IGNSSIntervalDataProvider)((ConcurrentDictionary<string, object>)((DomainItemViewModelContext)context).Expando).GetOrAdd(
				"TimeLine.GNSSIntervalDataProvider",
				s => new GNSSIntervalDataProvider(((DomainItemViewModelContext)context).DocumentContext));
		}
	}
}
