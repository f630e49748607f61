using SharpDX;
using SharpDX.Toolkit.Graphics;
using SharpDX.Direct3D11;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Utility;

using NLog;

namespace Alrinor.Sprout.Pcl.Graphics {
    /// <summary>
    /// XnaPointCloud.Threads
    /// </summary>
    /// <version>March 01, 2012 create</version>
    public sealed partial class XnaPointCloud : XnaPointCloudBase {
    }
}
