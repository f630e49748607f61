/*
 * Bit flags selecting which kinds of geometry layer apply.
 */
using System;

namespace Alrinor.Sprout.Interactivity
{
	[Flags]
	internal enum GeometryLayerKind
	{
		None = 0x0,
		Layer2D = 1,
		Layer3D = 2,
		PointClouds = 4,
		ExclusiveDrawables = 8,
		/// <summary>
		/// All sets every bit except the sign bit, so it covers each flag defined above.
		/// </summary>
		All = 0x7FFFFFFF
	}
}
