/*
 * Reports the outcome of importing an ASCII template from a file;
 * IAsciiTemplateEditor.ImportTemplateFromFile returns it alongside an out template name.
 */
using System.Windows;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Controls;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Controls.GraphicalView;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.UserControls;
using System.Windows.Controls;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
// (namespace in no part) using Alrinor.Sprout.Geometry.Extended;

namespace Alrinor.Sprout.Windows.Components.Tools
{
	/// <summary>
	/// Ok has value 0, so default(ImportTemplateResult) equals Ok rather than one of the failures.
	/// </summary>
	public enum ImportTemplateResult
	{
		Ok,
		InvalidFileFormat,
		/// <summary>
		/// Kept apart from InvalidFileFormat so a caller can report the two failures differently.
		/// </summary>
		InvalidFileVersion,
		/// <summary>
		/// The member is spelled UserCanceld, and code refers to it by that exact spelling.
		/// </summary>
		UserCanceld
	}
}
