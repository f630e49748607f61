/*
 * Holds one shared switch that starts enabled.
 */
namespace App.Flags
{
	using System;

	internal class FeatureFlags
	{
		public FeatureFlags()
		{
		}

		/// <summary>
		/// Any code may reassign this shared, non-readonly value.
		/// </summary>
		public static bool IsEnabled = true;
	}
}
