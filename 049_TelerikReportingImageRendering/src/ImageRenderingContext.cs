/*
 * Holds image-rendering settings read from the device info: the TIFF compression string and the
 * output encoding, which stays TIFF until InitializeOutputFormat picks one from the renderer
 * format.
 */
using System;
using System.Collections;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.ImageRendering
{
    class ImageRenderingContext : Telerik.Reporting.ImageRendering.ImageRenderingContextBase
    {
        private readonly IDictionary deviceInfo;
        internal readonly string TiffCompression;

        internal FormatEncoding OutputFormat = FormatEncoding.TIFF;

        public ImageRenderingContext(IDictionary renderingContext, IDictionary deviceInfo, CreateStream createStreamCallback, Drawing.PageSettings pageSettings)
            : base(renderingContext, deviceInfo, createStreamCallback, pageSettings)
        {
            this.deviceInfo = deviceInfo;

            // The cast throws if the TiffCompression entry is present but is not a string.
            this.TiffCompression = (string)deviceInfo["TiffCompression"];
        }

        public void InitializeOutputFormat(RendererFormat format)
        {
            this.OutputFormat = GetFormatEncoding(format, this.deviceInfo);
        }

        /// <summary>
        /// PDF and RTF renderers map to fixed encodings. Every other format parses the OutputFormat
        /// entry case-insensitively, so "tiff" yields TIFF, and falls back to TIFF when the entry
        /// can't be parsed.
        /// </summary>
        public static FormatEncoding GetFormatEncoding(RendererFormat format, IDictionary deviceInfo)
        {
            switch(format)
            {
                case RendererFormat.PDF:
                    return FormatEncoding.PDF;
                case RendererFormat.RTF:
                    return FormatEncoding.RTF;
                default:
                    return EnumValue<FormatEncoding>(deviceInfo["OutputFormat"], FormatEncoding.TIFF);
            }
        }

        /// <summary>
        /// Any parse failure returns the default, whether the value is null, not a string, or an
        /// unknown name.
        /// </summary>
        private static T EnumValue<T>(object value, T defaultValue)
        {
            try{
                return (T)Enum.Parse(typeof(T), (string)value, true);
            }
            catch{
                return defaultValue;
            }
        }
    }
}
