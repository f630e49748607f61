using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using FeatureStyle = Alrinor.Sprout.Dom.Features.FeatureStyle;
using Image = Alrinor.Sprout.Dom.Imaging.Image;
using Path = System.IO.Path;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Creates and imports image entity from hexagon image object.
        /// </summary>
        private Image GetOrCreateImage( DocFileRef hexagonImageReference )
        {
            // if image name is null don't create.
            if ( string.IsNullOrEmpty( hexagonImageReference.name ) )
                return null;

            // if existing image don't create a new image.
            Image newImage = GetReferencedImage( Path.GetFileNameWithoutExtension( hexagonImageReference.name ) );
            // Images are keyed by the full reference name, but this lookup matches the name
            // without its extension against Image.Name. So "a.jpg" and "a.png" resolve to the same
            // image once one of them exists.
            if ( newImage == null )
            {
                // Create if there is no image found with same name.
                newImage = CreateImage( hexagonImageReference );
                // AddChecked is given the full name with its extension, while the lookup above
                // strips it.
                Images.AddChecked( hexagonImageReference.name, newImage );
            }

            return newImage;
        }


        /// <summary>
        /// Creates and imports interior orientation from hexagon interior orientation object.
        /// </summary>
        private InteriorOrientation GetOrCreateInteriorOrientation( HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation )
        {
            // if name is empty then interior orientation cannot be created or referenced.
            if ( string.IsNullOrEmpty( hexagonInteriorOrientation.name ) )
                return null;

            // Create and add only if there is no interior orientation can be found.
            InteriorOrientation newOrientation = GetInteriorOrientation( hexagonInteriorOrientation.name );
            if ( newOrientation == null )
            {
                newOrientation = CreateInteriorOrientation( hexagonInteriorOrientation );
                InteriorOrientations.AddChecked( hexagonInteriorOrientation.name, newOrientation );
            }

            return newOrientation;
        }


        /// <summary>
        /// Creates and imports panorama from hexagon panorama reference object.
        /// </summary>
        private Panorama GetOrCreatePanorama( HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama )
        {
            // if panorama name is null don't create.
            if ( string.IsNullOrEmpty( hexagonPanorama.panoramaImageName ) )
                return null;

            Panorama newPanorama = GetPanorama( hexagonPanorama.panoramaImageName );
            if ( newPanorama == null )
            {
                newPanorama = CreatePanorama( hexagonPanorama );
                Panoramas.AddChecked( hexagonPanorama.panoramaImageName, newPanorama );
            }

            return newPanorama;
        }


        /// <summary>
        /// Returns already imported panorama otherwise null.
        /// </summary>
        private Panorama GetPanorama( string hexagonPanoramaId )
        {
            if ( string.IsNullOrEmpty( hexagonPanoramaId ) )
                return null;

            // The lookup is by the exact panorama image name that was used as the key when the
            // panorama was added.
            if ( Panoramas.TryGetValue( hexagonPanoramaId, out Panorama panorama ) )
                return panorama;

            return null;
        }


        /// <summary>
        /// Returns already added image entity otherwise null.
        /// </summary>
        private Image GetReferencedImage( string imageName )
        {
            if ( string.IsNullOrEmpty ( imageName ) )
                return null;

            // This is a linear scan that returns the first image whose name matches exactly,
            // comparing case-sensitively.
            return this.Images.Values.FirstOrDefault( s => s.Name == imageName );
        }


        /// <summary>
        /// Processes TPS calibration element.
        /// </summary>
        private void ProcessHexagonTpsCalibration( HexagonLandXMLSurveyTPSCalibration hexagonTpsCalibration )
        {
            // CameraInfo :
            if ( hexagonTpsCalibration.CameraInfo != null )
            {
                // Each entry goes through get-or-create, so a repeated name reuses the object that
                // was already imported.
                foreach ( HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraInfo in hexagonTpsCalibration.CameraInfo )
                {
                    GetOrCreateCamerCalibration( hexagonCameraInfo );
                }
            }


            // InteriorOrientation :
            if ( hexagonTpsCalibration.InteriorOrientation != null )
            {
                foreach ( HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation in hexagonTpsCalibration.InteriorOrientation )
                {
                    GetOrCreateInteriorOrientation( hexagonInteriorOrientation );
                }
            }


            // Chipwindow :
            if ( hexagonTpsCalibration.ChipWindow != null )
            {
                foreach ( HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow in hexagonTpsCalibration.ChipWindow )
                {
                    GetOrCreateChipWindow( hexagonChipWindow );
                }
            }
        }


        /// <summary>
        /// Processes TPS image element
        /// </summary>
        private void ProcessImage( TPSImage hexagonTpsImage, ref Image image )
        {
            // Set image interior orientation and camera calibration.
            if ( !string.IsNullOrEmpty( hexagonTpsImage.InteriorOrientation ) )
            {
                image.InteriorOrientation = GetInteriorOrientation( hexagonTpsImage.InteriorOrientation );

                // A camera calibration is attached only when the interior orientation name
                // resolves. Otherwise there would be nothing to hold it.
                if ( image.InteriorOrientation != null && !string.IsNullOrEmpty( hexagonTpsImage.CameraCalib ) )
                {
                    image.InteriorOrientation.CameraCalibration = GetCameraCalibration( hexagonTpsImage.CameraCalib );

                    // Set image ExteriorOrientation.
                    if ( image.InteriorOrientation.CameraCalibration != null && hexagonTpsImage.ExteriorOrientation != null )
                    {
                        // The exterior orientation is stored on the camera calibration, not on the
                        // image. Images sharing a calibration therefore keep the one created for
                        // the first image processed.
                        if ( image.InteriorOrientation.CameraCalibration.ExteriorOrientation == null )
                            image.InteriorOrientation.CameraCalibration.ExteriorOrientation = CreateExteriorOrientation( hexagonTpsImage.ExteriorOrientation );
                    }
                }
            }

            // Set image chip window.
            if ( !string.IsNullOrEmpty( hexagonTpsImage.ChipWindow ) )
            {
                image.ChipWindow = GetChipWindow( hexagonTpsImage.ChipWindow );
            }

            // Set image inclination.
            if ( !double.IsNaN( hexagonTpsImage.InclinationCross ) && !double.IsNaN( hexagonTpsImage.InclinationLength ) )
            {
                image.Inclination = new Inclination
                {
#if OTHER_DOMAIN_VERSION // Angle
                    Cross  = new Angle( hexagonTpsImage.InclinationCross, AngularUnit ),
#endif
#if OTHER_DOMAIN_VERSION // Angle
                    Length = new Angle( hexagonTpsImage.InclinationLength, AngularUnit )
#endif
                };
            }

            // Set image size.
            if ( !string.IsNullOrEmpty( hexagonTpsImage.Height ) && int.TryParse( hexagonTpsImage.Height, out int imageHeight ) )
            {
                image.Height = imageHeight;
            }

            if ( !string.IsNullOrEmpty( hexagonTpsImage.Width ) && int.TryParse( hexagonTpsImage.Width, out int imageWidth ) )
            {
                image.Width = imageWidth;
            }

            // Set image angles.
            if ( hexagonTpsImage.HorizontalAngleSpecified )
            {
#if OTHER_DOMAIN_VERSION // Angle
                image.HorizontalAngle = new Angle( hexagonTpsImage.HorizontalAngle, AngularUnit );
#endif
            }

            if ( hexagonTpsImage.VerticalAngleSpecified )
            {
#if OTHER_DOMAIN_VERSION // Angle
                image.VerticalAngle = new Angle( hexagonTpsImage.VerticalAngle, AngularUnit );
#endif
            }

            // Import a single image file reference here.
            DocFileRef imageRef = ( DocFileRef )hexagonTpsImage.Item;
            if ( imageRef == null )
                return;

            // The name is replaced before the file name is built, so both the path and the
            // ImageFileNames key use the referenced name.
            if ( !string.IsNullOrEmpty( imageRef.name ) )
            {
                image.Name = imageRef.name;
            }

            string imageFileType = string.IsNullOrEmpty( imageRef.fileType ) ? Strings.DefaultImageFileType : imageRef.fileType;

            string imageLocationPath = string.IsNullOrEmpty( imageRef.location ) ? Strings.ImagesFolder : imageRef.location;

            // A name that already has an extension, like "scan.jpg", is used unchanged. Only a
            // bare name is combined with the file type through the format string.
            string imageFileName = Path.HasExtension( image.Name )
                ? image.Name
                : string.Format ( CultureInfo.InvariantCulture, Strings.HexagonImageFileNameFormat, image.Name, imageFileType );

            string fileName = Path.Combine( FilePath, imageLocationPath, imageFileName );

            // A location or name that resolves outside FilePath gets no file name recorded. The
            // image keeps the orientation, size and angle values already set above.
            if ( !IsPathInsideFolder( fileName, FilePath ) )
                return;

            // TryAdd keeps the first path registered for a name. A later image with the same name
            // does not replace it.
            ImageFileNames.TryAdd( image.Name, fileName );
        }

        /// <summary>
        /// Returns true if the given path resolves to a location inside the given folder.
        /// </summary>
        private static bool IsPathInsideFolder( string path, string baseFolder )
        {
            // Both paths are made absolute so that relative segments such as ".." are resolved
            // before comparing. An empty base folder means the current directory.
            string basePath = Path.GetFullPath( string.IsNullOrEmpty( baseFolder ) ? "." : baseFolder );
            // The trailing separator stops a sibling folder with a longer name, such as "C:\data2"
            // next to "C:\data", from passing the prefix test.
            if ( !basePath.EndsWith( Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal ) )
                basePath += Path.DirectorySeparatorChar;

            // The comparison ignores case, which matches the case-insensitive file systems of the
            // .NET Framework platform.
            return Path.GetFullPath( path ).StartsWith( basePath, StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>
        /// Gets the names of the string line layers defined in the alignments of the <c>HeXml</c> file.
        /// </summary>
        /// <returns>The set of string line layer names; empty if there are none.</returns>
        protected override StringIdSet GetCenterlineDefinition()
        {
            StringIdSet featureQueryable = new StringIdSet();

            // A file without parsed content or without alignments yields an empty set rather than
            // null.
            HexagonLandXMLAlignments[] rawAlignments = rawHexagonLandXml?.Alignments;

            if ( rawAlignments == null )
                return featureQueryable;

            foreach ( HexagonLandXMLAlignments alignment in rawAlignments )
            {
                // Alignments without string line layers add nothing to the set.
                if ( alignment.RRStringLineLayers == null )
                    continue;

                foreach ( HexagonLandXMLAlignmentsRRStringLineLayer stringLineLayer in alignment.RRStringLineLayers )
                {
                    // Only needs string line definition. So , others will be discarded
                    if ( !string.IsNullOrEmpty( stringLineLayer.name ) )
                    {
                        featureQueryable.Add( stringLineLayer.name );
                    }
                }
            }

            return featureQueryable;
        }


        private static void ProcessStyle( IEnumerable<FeatureEntity> features, object displayAttributes )
        {
            // The style is created lazily, only once an attribute actually applies. If no
            // attribute applies, the features keep their existing style.
            Lazy<FeatureStyle> featureStyle = new Lazy<FeatureStyle>( () => new FeatureStyle
            {
                StrokeThickness = FeatureStyle.DefaultStrokeThickness
            } );

            // displayAttributes must be an alignment display attributes object; any other type
            // makes these casts throw.
            if ( !string.IsNullOrEmpty( ( ( HexagonLandXMLAlignmentsAlignmentDisplayAttributes )displayAttributes ).lineColor ) && Conversion.TryParseColor( ( ( HexagonLandXMLAlignmentsAlignmentDisplayAttributes )displayAttributes ).lineColor, out Color color ) )
            {
                featureStyle.Value.StrokeColor = color;
            }

            // The Item enum value is the one case that leaves StrokePattern unset.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLAlignmentsAlignmentDisplayAttributesLineStyle (guarded above)
            if ( ( ( HexagonLandXMLAlignmentsAlignmentDisplayAttributes )displayAttributes ).lineStyle != HexagonLandXMLAlignmentsAlignmentDisplayAttributesLineStyle.Item )
            {
                featureStyle.Value.StrokePattern = ToStrokePattern( ( ( HexagonLandXMLAlignmentsAlignmentDisplayAttributes )displayAttributes ).lineStyle );
            }
#endif

            if ( !string.IsNullOrEmpty( ( ( HexagonLandXMLAlignmentsAlignmentDisplayAttributes )displayAttributes ).lineWidth ) && int.TryParse( ( ( HexagonLandXMLAlignmentsAlignmentDisplayAttributes )displayAttributes ).lineWidth, out int lineWidth ) )
            {
                // lineWidth is passed as an integer in the unit that SetStrokeThickness7200Dpi
                // expects. A value that does not parse keeps the default thickness.
                featureStyle.Value.SetStrokeThickness7200Dpi( lineWidth );
            }

            // IsValueCreated is checked first so that reading Value does not build a default style
            // just for the validity test.
            if ( featureStyle.IsValueCreated && featureStyle.Value.IsValid )
            {
                foreach ( FeatureEntity obj in features )
                {
                    obj.Style = featureStyle.Value;
                }
            }
        }


        /// <summary>
        /// Processes cross - sections
        /// </summary>
        private void ProcessCrossSections( HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect, IFacilityPart facilityPart )
        {
            // Only roads take cross sections. Every other facility part is ignored without notice.
            if ( facilityPart is Road road )
            {
                ProcessCrossSections( crossSect, road );
            }
        }
    }
}
