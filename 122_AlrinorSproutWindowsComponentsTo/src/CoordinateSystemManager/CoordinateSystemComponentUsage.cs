/*
 * Flag values for how a component is used.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
	[Flags]
	public enum CoordinateSystemComponentUsage
	{
		None = 0,
		/// <summary>
		/// Implicit numbering gives Linked 1 and Predefined 2, separate bits.
		/// </summary>
		Linked,
		Predefined
	}
}
