using System;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
	/// <summary>
	/// I contain the event data.
	/// </summary>
	public class TemplateSelectedEventArgs : EventArgs
	{
	}
}
