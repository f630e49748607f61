using System;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;

namespace Alrinor.Sprout.Data
{
    public static partial class ImageExtensions
    {
        /// <summary>
        /// The TIFF writer is the one that the imaging engine registers (Alrinor.Sprout.Geomatics.Imaging Assembly.Initialize).
        /// </summary>
        static ImageExtensions()
        {
            Tiff = new Lazy<ITiff>(() => ServiceProvider.Current.GetExport<ITiff>().Value);
        }

        /// <summary>
        /// Writes the image's camera position into the saved image file. The writer of the
        /// position tags (UpdateEXIF with GetXmpMeta and TryGetWGS84CameraPosePosition) is
        /// written against another generation of the image model and is not built, so nothing
        /// is written and false is returned; SaveImage and SaveImageAsJpeg keep the saved file.
        /// </summary>
        private static bool TryProjectImage(IImage image, ITransformationSetProvider transformationSetProvider, HeightKind heightKind, string imageFilename)
        {
            Logger.Debug("No camera position written into {0}", imageFilename);
            return false;
        }
    }
}
