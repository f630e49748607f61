/*
 * Holds per-photo metadata such as capture time, camera and lens identity, exposure settings and
 * pixel size, and exposes the capture time through ITimeInfo. Only the time members carry logic:
 * GetTime returns the UTC time or null, and IsValid requires both the UTC time and a time-zone
 * offset.
 */
using EVRILIX.UAV.RawDataReader;
using System;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaData
{
    public class ImageInformation : ITimeInfo
    {
        public string Filename { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Sort key for ImageGroup.Sort and the value both GetTime methods return; when null, the
        /// image sorts first and fails IsValid.
        /// </summary>
        public DateTime? ImageUtcTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// ImageGroup.GetGroups compares this with == against the requested model, an exact,
        /// case-sensitive string match on the group's first image.
        /// </summary>
        public string CameraModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string LensModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>Iso</summary>
        public int Iso { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int SuffixNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int Width { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int Height { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The offset is not applied to any time here; it is only the second condition IsValid
        /// checks, so an image with a UTC time but no offset is still invalid.
        /// </summary>
        public TimeSpan? TimeZoneOffset { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>Focal length in millimeter(mm)</summary>
        public double FocalLength { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public double DigitalZoomRatio { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>Shutter Speed</summary>
        public double ExposureTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string SerialNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Flag if the image matches with event .obs msg
        /// </summary>
        public bool Matched { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>SerialNumber for Camera body. If this is empty, then use SerialNumber property</summary>
        public string BodySerialNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>SerialNumber for Camera lens If this is empty, then use SerialNumber property</summary>
        public string LensSerialNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime? GetTime()
        {
            if (this.ImageUtcTime.HasValue)
                return new DateTime?(this.ImageUtcTime.Value);
            return new DateTime?();
        }

        /// <summary>
        /// Gives the same result as the public GetTime, so callers get the same time whether they
        /// hold the class or the ITimeInfo interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        DateTime? ITimeInfo.GetTime()
        {
            if (this.ImageUtcTime.HasValue)
                return new DateTime?(this.ImageUtcTime.Value);
            return new DateTime?();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ITimeInfo.IsValid()
        {
            return this.ImageUtcTime.HasValue && this.TimeZoneOffset.HasValue;
        }
    }
}
