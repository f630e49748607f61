// Stand-in for the reporting engine's accessor of the background image settings (Telerik.Reporting.Drawing.BackgroundImageProvider); only the members the engine parts in
// this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Reads and writes the background image settings of a report object; values live in the object's property store.
    /// </summary>
    public static class BackgroundImageProvider
    {
        private static readonly ReportProperty ImageDataProperty = ReportProperty.Register("BackgroundImage.ImageData", typeof(Image), null);
        private static readonly ReportProperty MimeTypeProperty = ReportProperty.Register("BackgroundImage.MimeType", typeof(string), null);
        private static readonly ReportProperty RepeatProperty = ReportProperty.Register("BackgroundImage.Repeat", typeof(BackgroundRepeat), BackgroundRepeat.Repeat);

        public static Image GetImageData(ReportObject owner)
        {
            return (Image)owner[ImageDataProperty];
        }

        public static void SetImageData(ReportObject owner, Image value)
        {
            owner[ImageDataProperty] = value;
        }

        public static string GetMimeType(ReportObject owner)
        {
            return (string)owner[MimeTypeProperty];
        }

        public static void SetMimeType(ReportObject owner, string value)
        {
            owner[MimeTypeProperty] = value;
        }

        public static BackgroundRepeat GetRepeat(ReportObject owner)
        {
            return (BackgroundRepeat)owner[RepeatProperty];
        }

        public static void SetRepeat(ReportObject owner, BackgroundRepeat value)
        {
            owner[RepeatProperty] = value;
        }
    }
}
