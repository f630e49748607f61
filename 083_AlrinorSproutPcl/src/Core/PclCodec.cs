namespace Alrinor.Sprout.Pcl.Core
{
  /// <summary>
  /// The point-cloud encoder codecs <see cref="PclAppSettings"/> chooses from.
  /// </summary>
  internal enum PclCodec
  {
    None = 0,

    Octree = 1,

    QuantOctree = 2,

    HSPC = 3
  }
}
