// Stand-in for the imaging engine's native panorama stitcher (not here): it stitches nothing, so
// callers save the panorama's images as they are.
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    public sealed class Stitcher
    {
        public static Stitcher Instance { get; } = new Stitcher();

        public bool TryGetStitchedPanorama(IPanorama panorama, string path, string fileExtension, string stitchedPanoramaFileName)
        {
            return false;
        }
    }
}
