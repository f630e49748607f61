using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Pcl.Graphics.Contracts {
    /// <summary>
    /// A buffered drawable that shows one point cloud.
    /// </summary>
    public interface IXnaPointCloud : IXnaBufferedDrawable {
    }
}
