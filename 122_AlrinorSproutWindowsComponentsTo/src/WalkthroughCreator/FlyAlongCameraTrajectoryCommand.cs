using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.UserControls;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Controls.GraphicalView;
using Alrinor.Sprout.Data;
// (namespace in no part) using Alrinor.Sprout.Geometry.Extended;
using System.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model.Extensions;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator
{
	/// <summary>
	/// The camera trajectory is built either from an offset or from the current selection.
	/// </summary>
	public enum FlyAlongCameraTrajectoryMethod
	{
		ByOffset,
		BySelection
	}

	/// <summary>
	/// Direction of travel along the trajectory.
	/// </summary>
	public enum FlightDirectionKind
	{
		Forward,
		Backward
	}
}
