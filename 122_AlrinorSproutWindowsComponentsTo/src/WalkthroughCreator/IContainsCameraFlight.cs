/*
 * Gives access to a camera flight together with its settable duration and frame rate.
 */
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.UserControls;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator
{
	internal interface IContainsCameraFlight
	{
		/// <summary>
		/// Gets the camera flight.
		/// </summary>
		/// <value>The camera flight.</value>
		CameraFlight CameraFlight { get; }

		/// <summary>
		/// Settable, unlike CameraFlight, which has only a getter.
		/// </summary>
		double Duration { get; set; }

		/// <summary>
		/// Held as an int, so a fractional frame rate cannot be stored.
		/// </summary>
		int FramesPerSecond { get; set; }
	}
}
