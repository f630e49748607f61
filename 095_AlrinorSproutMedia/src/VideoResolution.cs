/*
 * Names a set of screen resolutions as static read-only two-dimensional vectors, read through the
 * abstract type rather than an instance.
 */
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Media
{
    public abstract class VideoResolution
    {
        public static readonly Vector2D HD1080;
        public static readonly Vector2D HD720;
        public static readonly Vector2D SVGA;
        public static readonly Vector2D SXGA;
        public static readonly Vector2D VGA;
        public static readonly Vector2D XGA;
    }
}
