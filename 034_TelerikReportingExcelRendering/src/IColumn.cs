namespace Telerik.Reporting.ExcelRendering
{
	/// <summary>
	/// Initializes the column proprties
	/// </summary>
	internal interface IColumn
	{
		/// <summary>
		/// Column width as stored by the worksheet implementation.
		/// </summary>
		double Width { get; set; }
	}
}
