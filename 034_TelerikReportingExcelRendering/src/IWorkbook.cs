/*
 * Abstracts a workbook as an indexed list of worksheets that can be saved to a stream.
 */
namespace Telerik.Reporting.ExcelRendering
{
	internal interface IWorkbook
	{
		IWorksheet AddWorksheet();
		IWorksheet GetWorksheet(int index);
		int WorksheetCount { get; }
		void RemoveWorksheet(int index);

		void Save(System.IO.Stream stream);
	}
}
