namespace Alrinor.Sprout.Media;

using System.Collections.Generic;

public sealed partial class ColorRamp
{
	/// <summary>
	/// An empty, unnamed ramp that is filled by its creator.
	/// </summary>
	public ColorRamp () { items = new List <ColorRampItem> (); }
}
