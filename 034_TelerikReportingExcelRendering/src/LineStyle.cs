/*
 * Border line styles that a cell border edge can use.
 */
using System;

namespace Telerik.Reporting.ExcelRendering
{
	internal enum LineStyle
	{
		None,
		Dash,
		DashDot,
		DashDotDot,
		Dot,
		Double,
		SlantDashDot,
		Continuous
	}
}
