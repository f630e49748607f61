/*
 * Lists video output resolution choices: four fixed sizes plus one entered by the user.
 */
using System.Windows.Controls;
using System.Windows.Interactivity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Extensions;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Controls.GraphicalView;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Geometry;
// (namespace in no part) using Alrinor.Sprout.Geometry.Extended;
using System.Windows;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator
{
	/// <summary>
	/// UserEntered is 0 and therefore the default value; the fixed sizes follow as 1 to 4.
	/// </summary>
	public enum VideoResolutionKind
	{
		UserEntered,
		/// <summary>
		/// The fixed sizes run from 1920X1080 down to 800X600, and the members carry no numeric
		/// size of their own.
		/// </summary>
		Resolution1920X1080,
		Resolution1280X1024,
		Resolution1280X720,
		Resolution800X600
	}
}
