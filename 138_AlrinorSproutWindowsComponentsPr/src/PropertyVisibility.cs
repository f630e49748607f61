/*
 * Three presentation modes for a property; by default numbering Always is 0, NormalOnly 1 and
 * CreateOnly 2.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	public enum PropertyVisibility
	{
		Always,
		NormalOnly,
		CreateOnly
	}
}
