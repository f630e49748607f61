namespace RuntimeSupport
{
	internal class AssemblyInitializer
	{
		private static bool initialized;

		/// <summary>
		/// Performs no work, so calls may be repeated or left out without effect.
		/// </summary>
		internal static void Initialize()
		{
		}
	}
}
