using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Geomatics.Contracts.Imaging
{
  /// <summary>
  /// Defines a Panorama stitcher.
  /// </summary>
  public interface IPanoramaStitcher
  {
    /// <summary>
    /// Tries to get a stitches panorama.
    /// </summary>
    /// <param name="panorama">The source panorama.</param>
    /// <param name="path">The path.</param>
    /// <param name="fileExtension">The file extension.</param>
    /// <param name="stitchedPanoramaFileName">The file name of the aligned and stitched panorama.</param>
    /// <returns></returns>
    bool TryGetStitchedPanorama(IPanorama panorama, string path, string fileExtension, string stitchedPanoramaFileName);

    /// <summary>
    /// Tries to stitch a panorama and provide its file name.
    /// </summary>
    /// <param name="panorama">The panorama.</param>
    /// <param name="path">The path used for the panorama workspace folder.</param>
    /// <param name="fileExtension">The file extension, used for input and output.</param>
    /// <param name="stitchedPanoramaFileName">The stitched panorama file name.</param>
    /// <returns></returns>
    bool TryGetAndCreateStitchedPanorama(IPanorama panorama, string path, string fileExtension, ref string stitchedPanoramaFileName);
  }
}
