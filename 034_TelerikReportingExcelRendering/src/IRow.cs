namespace Telerik.Reporting.ExcelRendering
{
	/// <summary>
	/// Defines some rows properties values.
	/// </summary>
	internal interface IRow
	{
		/// <summary>
		/// Row height, and whether the row should size itself automatically.
		/// </summary>
		double Height { get; set; }
		bool AutoSize { get; set; }
	}
}
