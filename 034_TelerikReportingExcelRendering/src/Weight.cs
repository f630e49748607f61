/*
 * Border thickness levels, from the thinnest to the thickest.
 */
namespace Telerik.Reporting.ExcelRendering
{
	internal enum Weight
	{
		Hairline,
		Thin,
		Medium,
		Thick
	}
}
