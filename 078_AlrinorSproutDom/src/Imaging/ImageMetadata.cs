using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging
{
   /// <summary>
   /// Additional metadata for images.
   /// </summary>
   [System.Serializable]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class ImageMetadata : MetadataObject
   {

      public static class MediaTags
      {
         public const string Altitude = "Altitude";
         public const string Brightness = "Brightness";
         public const string DateTime = "DateTime";
         public const string ExposureBias = "ExposureBias";
         public const string ExposureTime = "ExposureTime";
         public const string FocalLength = "FocalLength";
         public const string FocalLengthIn35mmFilm = "FocalLengthIn35mmFilm";
         public const string FocalPlaneXResolution = "FocalPlaneXResolution";
         public const string FocalPlaneYResolution = "FocalPlaneYResolution";
         public const string Latitude = "Latitude";
         public const string Longitude = "Longitude";
         public const string Make = "Make";
         public const string MaxAperture = "MaxAperture";
         public const string Model = "Model";
         public const string ShutterSpeed = "ShutterSpeed";
         // Camera position tags that 076 (Alrinor.Sprout.Windows.Components.Geospatial) writes for a web image.
         public const string CameraX = "CameraX";
         public const string CameraY = "CameraY";
         public const string CameraZ = "CameraZ";
      };

      #region Dynamically Generated Metadata and Construction

      public override IDictionary<string, IPropertyMetadata> Properties
      {
         get { return properties.Value; }
      }

      public override Type DomType
      {
         get { return typeof(Image); }
      }

      public override Type InterfaceType
      {
         get { return typeof(IImage); }
      }

      private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      private static EqualsBuilder<IImage> EqualsBuilder;

      static ImageMetadata()
      {
          EqualsBuilder = new EqualsBuilder<IImage>().Compile();
      }

      private static Dictionary<string, IPropertyMetadata> CreateProperties()
      {
         return new Dictionary<string, IPropertyMetadata>(
            TypeMetadataProvider.Instance.GetMergedProperties(
               typeof(IGroupable))) {
                        {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.InstrumentSetup), new PropertyMetadata<IImage, ISetup>(
                                                                           ExpressionUtils.GetPropertyName<IImage, object>(x => x.InstrumentSetup),
                                                                           null,
                                                                           CheckedConstraints<ISetup>.Empty,
                                                                           EnforcedConstraints<ISetup>.Empty,
                                                                           false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Owners), new PropertyMetadata<IImage, List<IEntity>>(
                                                                                   ExpressionUtils.GetPropertyName<IImage, object>(x => x.Owners),
                                                                                   null,
                                                                                   CheckedConstraints<List<IEntity>>.Empty,
                                                                                   EnforcedConstraints<List<IEntity>>.Empty,
                                                                                   false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Name), new PropertyMetadata<IImage, string>(
                                                                         ExpressionUtils.GetPropertyName<IImage, object>(x => x.Name),
                                                                         null,
                                                                         CheckedConstraints<string>.Empty,
                                                                         EnforcedConstraints<string>.Empty,
                                                                         false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Description), new PropertyMetadata<IImage, string>(
                                                                       ExpressionUtils.GetPropertyName<IImage, object>(x => x.Description),
                                                                       null,
                                                                       CheckedConstraints<string>.Empty,
                                                                       EnforcedConstraints<string>.Empty,
                                                                       false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.DateTime), new PropertyMetadata<IImage, System.DateTime>(
                                                                       ExpressionUtils.GetPropertyName<IImage, object>(x => x.DateTime),
                                                                       new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime),
                                                                       CheckedConstraints<System.DateTime>.Empty,
                                                                       EnforcedConstraints<System.DateTime>.Empty,
                                                                       false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.ImageKind), new PropertyMetadata<IImage, ImageKind>(
                                                                       ExpressionUtils.GetPropertyName<IImage, object>(x => x.ImageKind),
                                                                       null,
                                                                       CheckedConstraints<ImageKind>.Empty,
                                                                       EnforcedConstraints<ImageKind>.Empty,
                                                                       false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.ImageFlags), new PropertyMetadata<IImage, ImageFlags>(
                                                                       ExpressionUtils.GetPropertyName<IImage, object>(x => x.ImageFlags),
                                                                       null,
                                                                       CheckedConstraints<ImageFlags>.Empty,
                                                                       EnforcedConstraints<ImageFlags>.Empty,
                                                                       false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.CameraKind), new PropertyMetadata<IImage, CameraKind>(
                                                                             ExpressionUtils.GetPropertyName<IImage, object>(x => x.CameraKind),
                                                                             null,
                                                                             CheckedConstraints<CameraKind>.Empty,
                                                                             EnforcedConstraints<CameraKind>.Empty,
                                                                             false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.HorizontalAngle), new PropertyMetadata<IImage, double>(
                                                                             ExpressionUtils.GetPropertyName<IImage, object>(x => x.HorizontalAngle),
                                                                             new Angle(true),
                                                                             CheckedConstraints<double>.Empty,
                                                                             EnforcedConstraints<double>.Empty,
                                                                             false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.VerticalAngle), new PropertyMetadata<IImage, double>(
                                                                             ExpressionUtils.GetPropertyName<IImage, object>(x => x.VerticalAngle),
                                                                             new Angle(true),
                                                                             CheckedConstraints<double>.Empty,
                                                                             EnforcedConstraints<double>.Empty,
                                                                             false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Inclination), new PropertyMetadata<IImage, IInclination>(
                                                                                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Inclination),
                                                                                null,
                                                                                CheckedConstraints<IInclination>.Empty,
                                                                                EnforcedConstraints<IInclination>.Empty,
                                                                                false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Width), new PropertyMetadata<IImage, System.Int32>(
                                                                                      ExpressionUtils.GetPropertyName<IImage, object>(x => x.Width),
                                                                                      null,
                                                                                      CheckedConstraints<System.Int32>.Empty,
                                                                                      EnforcedConstraints<System.Int32>.Empty,
                                                                                      false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Height), new PropertyMetadata<IImage, System.Int32>(
                                                                                    ExpressionUtils.GetPropertyName<IImage, object>(x => x.Height),
                                                                                    null,
                                                                                    CheckedConstraints<System.Int32>.Empty,
                                                                                    EnforcedConstraints<System.Int32>.Empty,
                                                                                    false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.MediaTags), new PropertyMetadata<IImage, IDictionary<string, object>>(
                                                                      ExpressionUtils.GetPropertyName<IImage, object>(x => x.MediaTags),
                                                                      null,
                                                                      CheckedConstraints<IDictionary<string, object>>.Empty,
                                                                      EnforcedConstraints<IDictionary<string, object>>.Empty,
                                                                      false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.InteriorOrientation), new PropertyMetadata<IImage, IInteriorOrientation>(
                                                                                           ExpressionUtils.GetPropertyName<IImage, object>(x => x.InteriorOrientation),
                                                                                           null,
                                                                                           CheckedConstraints<IInteriorOrientation>.Empty,
                                                                                           EnforcedConstraints<IInteriorOrientation>.Empty,
                                                                                           false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.SourceInteriorOrientation), new PropertyMetadata<IImage, IInteriorOrientation>(
                                                                                    ExpressionUtils.GetPropertyName<IImage, object>(x => x.SourceInteriorOrientation),
                                                                                    null,
                                                                                    CheckedConstraints<IInteriorOrientation>.Empty,
                                                                                    EnforcedConstraints<IInteriorOrientation>.Empty,
                                                                                    false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.ChipWindow), new PropertyMetadata<IImage, IChipWindow>(
                                                                      ExpressionUtils.GetPropertyName<IImage, object>(x => x.ChipWindow),
                                                                      null,
                                                                      CheckedConstraints<IChipWindow>.Empty,
                                                                      EnforcedConstraints<IChipWindow>.Empty,
                                                                      false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.FirmwareVersion), new PropertyMetadata<IImage, VersionInfo>(
                                                                         ExpressionUtils.GetPropertyName<IImage, object>(x => x.FirmwareVersion),
                                                                         null,
                                                                         CheckedConstraints<VersionInfo>.Empty,
                                                                         EnforcedConstraints<VersionInfo>.Empty,
                                                                         false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.Thumbnail), new PropertyMetadata<IImage, byte[]>(
                                                                     ExpressionUtils.GetPropertyName<IImage, object>(x => x.Thumbnail),
                                                                     null,
                                                                     CheckedConstraints<byte[]>.Empty,
                                                                     EnforcedConstraints<byte[]>.Empty,
                                                                     false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.BlobKey), new PropertyMetadata<IImage, string>(
                                                                      ExpressionUtils.GetPropertyName<IImage, object>(x => x.BlobKey),
                                                                      null,
                                                                      CheckedConstraints<string>.Empty,
                                                                      EnforcedConstraints<string>.Empty,
                                                                      false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.FileName), new PropertyMetadata<IImage, string>(
                                                                      ExpressionUtils.GetPropertyName<IImage, object>(x => x.FileName),
                                                                      null,
                                                                      CheckedConstraints<string>.Empty,
                                                                      EnforcedConstraints<string>.Empty,
                                                                      false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.MvsProcessingResult), new PropertyMetadata<IImage, IMvsProcessingImageResult>(
                                                                                 ExpressionUtils.GetPropertyName<IImage, object>(x => x.MvsProcessingResult),
                                                                                 null,
                                                                                 CheckedConstraints<IMvsProcessingImageResult>.Empty,
                                                                                 EnforcedConstraints<IMvsProcessingImageResult>.Empty,
                                                                                 false)
                }, {
                ExpressionUtils.GetPropertyName<IImage, object>(x => x.ImageFeatures), new PropertyMetadata<IImage, List<IImageFeature>>(
                                                                               ExpressionUtils.GetPropertyName<IImage, object>(x => x.ImageFeatures),
                                                                               null,
                                                                               CheckedConstraints<List<IImageFeature>>.Empty,
                                                                               EnforcedConstraints<List<IImageFeature>>.Empty,
                                                                               false)
                }
            };
      }

      public ImageMetadata()
      {
      }

      #endregion

      public static bool AreEqual(IImage a, IImage b)
      {
         if (EqualsBuilder.AreInterfaceEqual(a, b)) {
            return GroupableMetadata.AreEqual(a, b);
         }
         return false;
      }

      public override bool AreInterfaceEqual(object a, object b)
      {
         return AreEqual(a as IImage, b as IImage);
      }
   }


}
