/*
 * A list of float positions that adds no members to List.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.ExcelRendering.LayoutEngine
{
	class PositionList : List<float>
	{
		public PositionList()
		{
		}
	}
}
