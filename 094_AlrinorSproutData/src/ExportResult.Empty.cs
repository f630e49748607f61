namespace Alrinor.Sprout.Data
{
	public sealed partial class ExportResult
	{
		/// <summary>
		/// Creates the shared empty result behind None.
		/// </summary>
		private ExportResult()
		{
			this.isEmpty = true;
		}
	}
}
