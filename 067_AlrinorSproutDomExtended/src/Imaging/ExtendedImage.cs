/*
 * Wraps an image as a report-ready object whose properties read camera metadata, orientation
 * angles, deltas and image-group information, substituting NaN, null, dash or empty defaults for
 * absent values. Both data-bearing constructors store the image and then call Initialize, which
 * creates lazy values over the query cache. Each lazy runs on its first read only and is then
 * reused, so group lookups and name joins are computed once per instance. Some lazies read others
 * (orientation needs groups, the group name needs the group), and they are resolved only when
 * first read, after Initialize has created all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Dom.Extended.Imaging
{
    /// <summary>
    /// Derives from ExtendedDomainObject, whose Perspective is used when group labels are built;
    /// metadata reads go through the wrapped IImage.
    /// </summary>
    public class ExtendedImage : ExtendedDomainObject
    {
        /// <summary>
        /// Source of the omega, phi, kappa, their standard deviations, deltas and position; every
        /// reader checks it for null first and then returns NaN or null.
        /// </summary>
        private readonly Lazy<ExtendedCameraPose> extendedCameraPose;

        /// <summary>
        /// Comma-separated group labels, or a dash when the image belongs to no group.
        /// </summary>
        private Lazy<string> imageGroupNames;

        /// <summary>
        /// Groups holding this image, read once from the cache's image-to-group index and
        /// materialized into a list so it is not enumerated again.
        /// </summary>
        private Lazy<List<ImageGroup>> imageGroups;

        private Lazy<bool> isOriented;

        /// <summary>
        /// Group named by the image's MVS processing result, or null when any link in that chain is
        /// missing.
        /// </summary>
        private Lazy<IImageGroup> orientedByImageGroup;

        private Lazy<string> orientedByImageGroupName;

        /// <summary>
        /// Display source: orthophoto group name, file name, or data-source name, in that order of
        /// preference.
        /// </summary>
        private Lazy<string> source;

        private readonly IImage image;

        /// <summary>
        /// The parameterless form the class had before the report constructor below (ExtendedGeoreferencedImage uses it).
        /// </summary>
        public ExtendedImage()
        {
        }

        /// <summary>
        /// An image read without a perspective (as the reports do): its groups come from the query cache.
        /// </summary>
        public ExtendedImage(IImage image, OrdinateProvider ordinateProvider, Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider transformationSetProvider, IQueryCache queryCache)
            : base(ordinateProvider, transformationSetProvider)
        {
            // The image is required because every property and lazy reads it.
            this.image = image ?? throw new ArgumentNullException(nameof(image));
            // The cache is captured by the lazies and only queried when one of them is first read.
            Initialize(queryCache);
        }

        /// <summary>
        /// An extended image read in the perspective (its ordinates, transformations and query cache).
        /// </summary>
        public ExtendedImage(IImage image, IPerspective perspective)
            : base(perspective)
        {
            this.image = image ?? throw new ArgumentNullException(nameof(image));
            // A null perspective passes a null cache instead of throwing here.
            Initialize(perspective?.QueryCache);
        }

        public AcquisitionKind AcquisitionKind
        {
            get
            {
                return Image.AcquisitionKind();
            }
        }

        public double Altitude
        {
            get
            {
                // Missing metadata keys yield NaN here and in the other numeric getters, so
                // callers must test with double.IsNaN rather than compare to zero.
                return GetMetaData("Geo.Alt", double.NaN);
            }
        }

        public double Brightness
        {
            get
            {
                return GetMetaData("Exif.Brightness", double.NaN);
            }
        }

        public double ExposureBias
        {
            get
            {
                return GetMetaData("Exif.ExposureBias", double.NaN);
            }
        }

        public double ExposureTime
        {
            get
            {
                return GetMetaData("Exif.Time", double.NaN);
            }
        }

        public double FocalLength
        {
            get
            {
                double result;
                // Without an image there is no metadata or orientation, so NaN is the result.
                if (Image == null)
                {
                    result = double.NaN;
                }
                else
                {
                    double metaDataFocalLength = GetMetaData("Exif.FocalLength", double.NaN);
                    // For camera poses the Exif value wins; for other setups the interior
                    // orientation wins and Exif is only the fallback.
                    if (Image.InstrumentSetup is ICameraPose)
                    {
                        result = metaDataFocalLength;
                        // A zero or missing Exif focal length falls back to the source interior
                        // orientation, then the current one; e.g. Exif 0 with a source focal
                        // length of 24 yields 24, while both orientations null keeps the Exif
                        // value.
                        if (double.IsNaN(metaDataFocalLength) || MathPrecision.AlmostZero(metaDataFocalLength))
                        {
                            var sourceInteriorOrientation = Image.SourceInteriorOrientation ?? Image.InteriorOrientation as IInteriorOrientation;
                            if (sourceInteriorOrientation != null)
                            {
                                result = sourceInteriorOrientation.FocalLength;
                            }
                        }
                    }
                    else
                    {
                        var interiorOrientation = Image.InteriorOrientation as IInteriorOrientation;
                        // Setups that are not camera poses, such as total-station or GNSS ones,
                        // take the focal length from the interior orientation when it is one.
                        result = interiorOrientation != null ? interiorOrientation.FocalLength : metaDataFocalLength;
                    }
                }
                return result;
            }
        }

        public double FocalLength35mmFilm
        {
            get
            {
                return GetMetaData("Exif.FocalLength35mmFilm", double.NaN);
            }
        }

        public IImage Image
        {
            get
            {
                return image;
            }
        }

        public string ImageGroupsNames
        {
            get
            {
                // A lazy that is null or yields null both show as a dash.
                return imageGroupNames?.Value ??
                    Resources.Dash;
            }
        }

        public bool IsOriented
        {
            get
            {
                return isOriented.Value;
            }
        }

        public double Kappa
        {
            get
            {
                return extendedCameraPose != null ? extendedCameraPose.Value.Kappa : double.NaN;
            }
        }

        public string Make
        {
            get
            {
                // Returns null rather than an empty string when the camera make is unknown.
                return GetMetaData<string>("Exif.Make", null);
            }
        }

        public double MaxAperture
        {
            get
            {
                return GetMetaData("Exif.MaxAperture", double.NaN);
            }
        }

        public string Model
        {
            get
            {
                string tranlsation;
                var image = Image;
                var instrumentSetup = image != null ? image.InstrumentSetup : null;
                // Images from total-station or GNSS setups carry no Exif model, so the camera
                // kind's translated enum name is shown instead.
                if (instrumentSetup is ITPSInstrumentSetup || instrumentSetup is IGNSSInstrumentSetup)
                {
                    tranlsation = EnumTranslationProvider.GetTranslation(Image.CameraKind);
                }
                else
                {
                    tranlsation = GetMetaData<string>("Exif.Model", null);
                }
                return tranlsation;
            }
        }

        public double Omega
        {
            get
            {
                return extendedCameraPose != null ? extendedCameraPose.Value.Omega : double.NaN;
            }
        }

        public IImageGroup OrientedByImageGroup
        {
            get
            {
                // Null when no lazy was created or when the group chain breaks.
                return orientedByImageGroup != null ? orientedByImageGroup.Value : null;
            }
        }

        public string OrientedByImageGroupName
        {
            get
            {
                return orientedByImageGroupName?.Value ??
                    Resources.Dash;
            }
        }

        public double Phi
        {
            get
            {
                return extendedCameraPose != null ? extendedCameraPose.Value.Phi : double.NaN;
            }
        }

        public ExtendedPosition Position
        {
            get
            {
                // Null when no pose is available, which also makes Quality null.
                return extendedCameraPose?.Value.Position;
            }
        }

        public ExtendedQuality Quality
        {
            get
            {
                ExtendedPosition position = Position;
                return position?.Quality;
            }
        }

        public string Sensor
        {
            get
            {
                // Total-station images report the instrument name; a setup without instrument info
                // yields null rather than falling through.
                ITPSInstrumentSetup tPSInstrumentSetup = Image?.InstrumentSetup as ITPSInstrumentSetup;
                if (tPSInstrumentSetup != null)
                {
                    object instrumentInfo = tPSInstrumentSetup.InstrumentInfo;
                    return instrumentInfo != null ? ((ITPSInstrumentInfo)instrumentInfo).Name : null;
                }
                IGNSSInstrumentSetup gNSSInstrumentSetup = Image?.InstrumentSetup as IGNSSInstrumentSetup;
                // Neither total-station nor GNSS: the Exif camera make stands in for the sensor.
                if (gNSSInstrumentSetup == null)
                {
                    return Make;
                }
                // GNSS images report the IGS antenna name, reached through interval, track and
                // antenna info; any null link yields null.
                IGNSSInterval interval = gNSSInstrumentSetup.Interval;
                object track = interval?.Track;
                IGNSSAntennaInfo antennaInfo = track != null ? ((IGNSSTrack)track).AntennaInfo : null;
                return antennaInfo != null ? (string)antennaInfo.IGSName : (string)null;
            }
        }

        public double ShutterSpeed
        {
            get
            {
                return GetMetaData("Exif.ShutterSpeedRaw", double.NaN);
            }
        }

        public string Source
        {
            get
            {
                // Empty string, not a dash, when unavailable, unlike the group name properties.
                return source?.Value ?? string.Empty;
            }
        }

        public double StandardDeviationKappa
        {
            get
            {
                return extendedCameraPose != null ? extendedCameraPose.Value.StandardDeviationKappa : double.NaN;
            }
        }

        public double StandardDeviationOmega
        {
            get
            {
                return extendedCameraPose != null ? extendedCameraPose.Value.StandardDeviationOmega : double.NaN;
            }
        }

        public double StandardDeviationPhi
        {
            get
            {
                return extendedCameraPose != null ? extendedCameraPose.Value.StandardDeviationPhi : double.NaN;
            }
        }

        public double WGS84Latitude
        {
            get
            {
                return GetMetaData("Geo.Lat", double.NaN);
            }
        }

        public double WGS84Longitude
        {
            get
            {
                return GetMetaData("Geo.Lon", double.NaN);
            }
        }

        public double DeltaEasting
        {
            get
            {
                ExtendedCameraPose value = extendedCameraPose?.Value;
                // Lifting to a nullable turns a missing pose into NaN; an existing pose returns
                // its delta unchanged.
                double? num = value != null ? (double?)value.DeltaEasting : (double?)null;
                return !num.HasValue ? double.NaN : num.GetValueOrDefault();
            }
        }

        public double DeltaKappa
        {
            get
            {
                ExtendedCameraPose value = extendedCameraPose?.Value;
                double? num = value != null ? (double?)value.DeltaKappa : (double?)null;
                return !num.HasValue ? double.NaN : num.GetValueOrDefault();
            }
        }

        public double DeltaNorthing
        {
            get
            {
                ExtendedCameraPose value = extendedCameraPose?.Value;
                double? num = value != null ? (double?)value.DeltaNorthing : (double?)null;
                return !num.HasValue ? double.NaN : num.GetValueOrDefault();
            }
        }

        public double DeltaOmega
        {
            get
            {
                ExtendedCameraPose value = extendedCameraPose?.Value;
                double? num = value != null ? (double?)value.DeltaOmega : (double?)null;
                return !num.HasValue ? double.NaN : num.GetValueOrDefault();
            }
        }

        public double DeltaOrthometricHeight
        {
            get
            {
                ExtendedCameraPose value = extendedCameraPose?.Value;
                double? num = value != null ? (double?)value.DeltaOrthometricHeight : (double?)null;
                return !num.HasValue ? double.NaN : num.GetValueOrDefault();
            }
        }

        public double DeltaPhi
        {
            get
            {
                ExtendedCameraPose value = extendedCameraPose?.Value;
                double? num = value != null ? (double?)value.DeltaPhi : (double?)null;
                return !num.HasValue ? double.NaN : num.GetValueOrDefault();
            }
        }

        public DateTime DateTimeMediaTag
        {
            get
            {
                // DateTime.MinValue marks a missing media timestamp.
                return GetMetaData("MetaData.DateTimeMediaTag", DateTime.MinValue);
            }
        }

        private T GetMetaData<T>(string key,T defaultValue)
        {
            // Passes the caller's default through so each property chooses its own missing-value
            // marker.
            return Image.GetMetaData<T>(key, defaultValue);
        }

        private void Initialize(IQueryCache queryCache)
        {
            // Georeferenced images with an MVS result take the name of the group they were
            // produced from, when the cache maps them to one.
            source = new Lazy<string>(() =>
            {
                var dataSource = Image.DataSource();
                string dataSourceName = (dataSource != null ? (string)dataSource.Name : null) ?? string.Empty;
                // Checking IsGeoreferenced first keeps the cast to IGeoreferencedImage below
                // valid.
                if (Image.IsGeoreferenced() && Image.MvsProcessingResult != null)
                {
                    ImageGroup value = queryCache.OrthophotoToImageGroup[(IGeoreferencedImage)Image];
                    if (value != null)
                    {
                        return value.Name;
                    }
                }
                // A null or empty file name falls back to the data-source name, itself empty when
                // there is no data source.
                if (string.IsNullOrEmpty((string)Image.FileName))
                {
                    return dataSourceName;
                }
                return (string)Image.FileName;
            });
            // If any group has an orientation result, orientation is decided by the MVS check;
            // otherwise only plane cameras that are oriented count. E.g. no groups and a plane
            // camera oriented by other means gives true; an orientation-result group with no MVS
            // orientation gives false.
            isOriented = new Lazy<bool>(() => imageGroups.Value.Count > 0 && imageGroups.Value.Any(g => g.HasOrientationResult())
                ? Image.IsMVSOrientated()
                : (Image.CameraKind == CameraKind.Plane && Image.IsOrientated()));
            // Assigned after isOriented but safe because that lambda reads this field only when
            // evaluated; reordering the calls to evaluate a lazy inside Initialize would see null.
            imageGroups = new Lazy<List<ImageGroup>>(() => queryCache.ImageToImageGroup[Image].ToList());
            // With a perspective the representation label is used, otherwise the raw name; e.g.
            // groups named A and B join as "A" + comma + space + "B".
            imageGroupNames = new Lazy<string>(() => (imageGroups.Value.Count <= 0) ? Resources.Dash : string.Join(Resources.Comma + Resources.Space, (from g in imageGroups.Value
            select (Perspective != null) ? g.Representation(Perspective).Label : g.Name).ToArray()));
            orientedByImageGroup = new Lazy<IImageGroup>(() =>
            {
                var mvsProcessingImageResult = Image.MvsProcessingResult;
                if (mvsProcessingImageResult == null)
                {
                    return null;
                }
                // Follows the image's MVS result id to the processing result, then that result's
                // group id to the group; a missing id or lookup miss returns null.
                MvsProcessingResult mvsProcessingResult = queryCache.MvsProcessingResults.Find((string)mvsProcessingImageResult.Result);
                if (mvsProcessingResult == null || string.IsNullOrEmpty((string)mvsProcessingResult.ImageGroup))
                {
                    return null;
                }
                return queryCache.ImageGroups.Find((string)mvsProcessingResult.ImageGroup);
            });
            // Reuses the lazy group above, so the lookup chain runs once; a missing group,
            // representation or label yields a dash.
            orientedByImageGroupName = new Lazy<string>(() => (orientedByImageGroup?.Value?.Representation(Perspective)?.Label) ?? Resources.Dash);
        }
    }
}
