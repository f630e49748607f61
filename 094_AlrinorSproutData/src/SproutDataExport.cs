namespace Alrinor.Sprout.Data
{
	using System.Reflection;

	/// <summary>
	/// Reads what an export class registers with its <see cref="SproutDataExportAttribute"/>.
	/// </summary>
	public static class SproutDataExport
	{
		/// <summary>
		/// The name that <typeparamref name="T"/> is registered under; null when it carries no <see cref="SproutDataExportAttribute"/>.
		/// </summary>
		public static string NameOrDefault<T>()
		{
			return typeof(T).GetCustomAttribute<SproutDataExportAttribute>()?.Name;
		}
	}
}
