/*
 * Exposes a process-wide shutdown flag through extension methods on WPF Application.
 */
using Alrinor.Sprout.Windows.Components;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components
{
	public static class ApplicationExtension
	{
		/// <summary>
		/// Shared by every Application; the application argument is ignored.
		/// </summary>
		private static bool isShutdownStarted;

		public static bool GetIsShutdownStarted(this Application application) => isShutdownStarted;

		public static void SetIsShutdownStarted(this Application application, bool value) => isShutdownStarted = value;
	}
}
