namespace Alrinor.Sprout.Pcl.Core
{
  /// <summary>
  /// The slice compressors <see cref="PclAppSettings"/> chooses from.
  /// </summary>
  internal enum PclSliceCompressor
  {
    None = 0,

    Bzip2 = 1,

    Gzip = 2,

    Zlib = 3,

    Lz4 = 4,

    Lz4HC = 5
  }
}
