/*
 * Error texts for data source names; the duplicate message embeds the name, so "Sales" yields
 * "Duplicate data source name 'Sales'...".
 */
namespace Telerik.Reporting.XmlSerialization
{
	internal static class Resources
	{
		public static string InvalidDataSourceNameError
		{
			get { return "Invalid data source name. Data source name should not be null (Nothing) or an empty string."; }
		}

		public static string GetDuplicateDataSourceNameError(string name)
		{
			return string.Format("Duplicate data source name '{0}'. Data source names must be unique and case-insensitive.", name);
		}
	}
}
