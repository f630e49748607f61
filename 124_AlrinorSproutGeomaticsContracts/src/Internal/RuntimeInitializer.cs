namespace Alrinor.Sprout.Geomatics.Contracts.Internal
{
	// Token: 0x02000002 RID: 2
	internal class RuntimeInitializer
	{
		// Token: 0x04000001 RID: 1
		private static bool initialized;

		/// <summary>
		/// Empty static constructor; the class holds no state that needs setup.
		/// </summary>
		static RuntimeInitializer()
		{
		}

		// Token: 0x06000001 RID: 1 RVA: 0x00002050 File Offset: 0x00000250
		internal static void Initialize()
		{
		}
	}
}
