#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Linq;
    using RazorEngine;
    using RazorEngine.Configuration;
    using RazorEngine.Templating;
    using RazorEngine.Text;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Reporting.Properties;
    
    /// <summary>
    /// Class representing the compiled Template.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionImageGroup : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            var imageGroup = Model.DynamicParameters.ImageGroup as Dom.Imaging.IImageGroup;
            Dom.Imaging.IInteriorOrientation io = Model.Parameters.ContainsKey("OriginalInteriorOrientation") ? Model.DynamicParameters.OriginalInteriorOrientation as Dom.Imaging.IInteriorOrientation : null;
            bool hasGroundSamplingDistance = Model.Parameters.ContainsKey("GroundSamplingDistance");
            double groundSamplingDistance = double.NaN;
            if (hasGroundSamplingDistance)
            {
                groundSamplingDistance = Model.DynamicParameters.GroundSamplingDistance;
            }
            var hasOriginalImages = Model.Parameters.ContainsKey("HasOriginalImages") ? Model.DynamicParameters.HasOriginalImages : false;

            var unitSettings = Model.ProjectSettings.UnitSettings;
            string groupId = String.Empty;
            Dom.Imaging.Image representingImage = null;
            int numberOfImages = 0;
            Dom.Extended.Imaging.ExtendedImage firstImage = null;
            string totalImageSize = "-";
            if (imageGroup != null)
            {
                groupId = Workspace.EntityRepresentationProvider.GetImageGroupLabel(imageGroup);
                if (imageGroup.ImageStations != null && imageGroup.ImageStations.SelectMany(station => station.Images).Any())
                {
                    var images = imageGroup.ImageStations.SelectMany(station => station.Images).ToList();
                    if (images.Count > 0)
                    {
                        numberOfImages = images.Count;
                        representingImage = images.FirstOrDefault(image => image.InteriorOrientation != null) as Dom.Imaging.Image;
                        if (representingImage == null)
                        {
                            representingImage = images[0] as Dom.Imaging.Image;
                        }
                        firstImage = new Dom.Extended.Imaging.ExtendedImage(representingImage, Model.OrdinateProvider, Model.TransformationSetProvider, Model.Content);
                    }
                }
            }
            if (firstImage != null)
            {
                double gigaPixelsPerImage = firstImage.Image.Height * firstImage.Image.Width / 1e9;
                totalImageSize = Format.AsNumberWith2DecimalPlaces(numberOfImages * gigaPixelsPerImage);
            }
            int evrilixDecimalPlaces = 2;
            var evrilixUnit = Alrinor.Sprout.Math.Units.LinearUnit.Centimeter;
            if (Alrinor.Sprout.Math.Units.Distance.GetUnitKind(unitSettings.DistanceUnit) == Alrinor.Sprout.Math.Units.UnitKind.Imperial)
            {
                evrilixUnit = Alrinor.Sprout.Math.Units.LinearUnit.Inch;
            }

            WriteLiteral("<div class=\"reportSection\">\r\n    <h2>");
            Write(Resources.ImageGroupInformation);
            WriteLiteral("</h2>\r\n");

            if (hasOriginalImages)
            {
                WriteLiteral("    <table class=\"imageGroupTable originalImages\">\r\n");
            }
            else
            {
                WriteLiteral("    <table class=\"imageGroupTable\">\r\n");
            }

            string cameraModel = string.Empty;
            string sensor = string.Empty;
            double focalLength = double.NaN;
            double pixelSize = double.NaN;
            if (firstImage != null)
            {
                cameraModel = firstImage.Model;
                focalLength = firstImage.FocalLength;
                sensor = firstImage.Sensor;
                pixelSize = firstImage.Image.PixelSize();
            }
            if (io != null)
            {
                pixelSize = io.CameraCalibration.XPixelSize;
            }

            WriteLiteral("                <tr>\r\n                    <td class=\"centeredLabel\">");
            Write(Resources.ImageGroupInformation_ImageGroupId);
            WriteLiteral(" ");
            Write(string.IsNullOrEmpty(groupId) ? "-" : groupId);
            WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");
            Write(Resources.ImageGroupInformation_Sensor);
            WriteLiteral(" ");
            Write(string.IsNullOrEmpty(sensor) ? "-" : sensor);
            WriteLiteral("</td>\r\n                </tr>\r\n");

            WriteLiteral("                <tr>\r\n                    <td class=\"centeredLabel\">");
            Write(Resources.ImageGroupInformation_NumberOfImages);
            WriteLiteral(" ");
            Write(Format.AsNumberNoDecimalPlaces(numberOfImages));
            WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");
            Write(Resources.ImageGroupInformation_CameraModel);
            WriteLiteral(" ");
            Write(string.IsNullOrEmpty(cameraModel) ? "-" : cameraModel);
            WriteLiteral("</td>\r\n                </tr>\r\n");

            WriteLiteral("                <tr>\r\n                    <td class=\"centeredLabel\">");
            Write(Resources.ImageGroupInformation_ImageWidth);
            WriteLiteral(" ");
            if (representingImage == null)
            {
                WriteLiteral("\r\n                        ");
                Write("-");
                WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");
            }
            else
            {
                WriteLiteral("\r\n                        ");
                Write(representingImage.Width);
                WriteLiteral(" ");
                Write(Abbreviation.ForPixel);
                WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");
            }
            WriteLiteral("\r\n                        ");
            Write(Resources.ImageGroupInformation_EXIFFocalLength);
            WriteLiteral(" ");
            Write(Format.AsDistance(focalLength, Alrinor.Sprout.Math.Units.LinearUnit.Millimeter, 3, true));
            WriteLiteral("</td>\r\n                </tr>\r\n");

            WriteLiteral("                <tr>\r\n                    <td class=\"centeredLabel\">");
            Write(Resources.ImageGroupInformation_ImageHeight);
            WriteLiteral(" ");
            if (representingImage != null)
            {
                WriteLiteral("\r\n                        ");
                Write(representingImage.Height);
                WriteLiteral(" ");
                Write(Abbreviation.ForPixel);
                WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");
            }
            else
            {
                WriteLiteral("\r\n                        ");
                Write("-");
                WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");
            }
            WriteLiteral("\r\n                        ");
            Write(Resources.ImageGroupInformation_PixelSize);
            WriteLiteral(" ");
            Write(Format.AsDistance(pixelSize, Alrinor.Sprout.Math.Units.LinearUnit.Millimeter, 3, true));
            WriteLiteral("</td>\r\n                </tr>\r\n");

            WriteLiteral("                <tr>\r\n                    <td class=\"centeredLabel\">");
            Write(Resources.ImageGroupInformation_TotalImageSize);
            WriteLiteral(" ");
            Write(totalImageSize);
            WriteLiteral(" ");
            Write(Resources.ImageGroupInformation_GigaPrefixAbbreviation);
            Write(Abbreviation.ForPixel);
            WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");

            if (hasGroundSamplingDistance)
            {
                WriteLiteral("\r\n                        ");
                Write(Resources.ImageGroupInformation_AverageGroundSamplingDistance);
                WriteLiteral(" ");
                WriteLiteral("\r\n                        ");
                Write(Format.AsDistance(groundSamplingDistance, evrilixUnit, evrilixDecimalPlaces, false));
                WriteLiteral(" ");
                Write(Alrinor.Sprout.Math.Units.Abbreviation.Get(evrilixUnit));
                WriteLiteral("/");
                Write(Abbreviation.ForPixel);
                WriteLiteral("</td>\r\n                    <td class=\"centeredLabel\">");
            }
            else
            {
                WriteLiteral("\r\n");
                WriteLiteral("\r\n");
            }

            WriteLiteral("</td>\r\n                </tr>\r\n");
            WriteLiteral("    </table>\r\n</div>\r\n");
        }

        public ReportSectionImageGroup()
        {
        }
    }
}
#pragma warning restore 1591
