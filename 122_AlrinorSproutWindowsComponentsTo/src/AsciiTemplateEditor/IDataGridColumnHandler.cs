using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Windows.UserControls;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Geospatial.Util;
using Alrinor.Sprout.Extensions;
// (namespace in no part) using Alrinor.Sprout.Geometry.Extended;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Controls.GraphicalView;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
	/// <summary>
	/// Lets definition logic drive grid columns by name without touching the grid directly.
	/// </summary>
	public interface IDataGridColumnHandler
	{
		void ClearColumn(string colName);
		void SetColumn(string colName, int position);
		void SetColumnTooltip(string toolTip);
	}
}
