using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

using RazorEngine.Templating;

namespace Alrinor.Sprout.Data.Template
{
    /// <summary>
    /// Adds the custom helpers to the RazorEngine.
    /// </summary>
    public class ExportTemplateBase<T> : TemplateBase<T>
    {
        /// <summary>
        /// Each helper is created lazily, on first use from a template, so the model is read only
        /// after RazorEngine has assigned it. A constructor that ran earlier would see no model.
        /// </summary>
        private readonly Lazy<AbbreviationHelper> abbreviation;
        private readonly Lazy<FormatHelper> format;
        private readonly Lazy<TraverseHelper> traverse;
        private readonly Lazy<MiscellaneousHelper> miscellaneous;
        private readonly Lazy<GraphicsRenderImage> graphicsRenderImage;
        private readonly Lazy<MapRenderImage> mapRenderImage;
        private readonly Lazy<FormatTechnicalPointHelper> formatTechnicalPoint;
        private readonly Lazy<AdjustmentHelper> adjustment;
        private readonly Lazy<FormatImagingHelper> formatImaging;
        
        public const string NoneValue = "-";
        private const double MilesPerKilometer = 0.621371192237334;
        private const double UsMilesPerKilometer = 0.6213699493769715;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportTemplateBase{T}"/> class.
        /// </summary>
        public ExportTemplateBase()
        {
            // These factories read TypedModel when the helper is first requested. If Model is not
            // a TemplateModel at that point, TypedModel is null and the helper constructor throws
            // ArgumentNullException.
            this.format = new Lazy<FormatHelper>(() => new FormatHelper(this.TypedModel));
            this.abbreviation = new Lazy<AbbreviationHelper>(() => new AbbreviationHelper(this.TypedModel));
            this.traverse = new Lazy<TraverseHelper>(() => new TraverseHelper(this.TypedModel));
            this.miscellaneous = new Lazy<MiscellaneousHelper>(() => new MiscellaneousHelper(this.TypedModel));
            this.graphicsRenderImage = new Lazy<GraphicsRenderImage>(() => new GraphicsRenderImage(this.TypedModel));
            this.mapRenderImage = new Lazy<MapRenderImage>(() => new MapRenderImage(this.TypedModel));
            this.formatTechnicalPoint = new Lazy<FormatTechnicalPointHelper>(() => new FormatTechnicalPointHelper(this.TypedModel));
            this.adjustment = new Lazy<AdjustmentHelper>(() => new AdjustmentHelper(this.TypedModel));
            this.formatImaging = new Lazy<FormatImagingHelper>(() => new FormatImagingHelper(this.TypedModel));
        }

        public AbbreviationHelper Abbreviation
        {
            get { return this.abbreviation.Value; }
        }

        public AdjustmentHelper Adjustment
        {
            get { return this.adjustment.Value; }
        }

        public FormatHelper Format
        {
            get { return this.format.Value; }
        }

        public FormatImagingHelper FormatImaging
        {
            get { return this.formatImaging.Value; }
        }

        public FormatTechnicalPointHelper FormatTechnicalPoint
        {
            get { return this.formatTechnicalPoint.Value; }
        }

        public GraphicsRenderImage Graphics
        {
            get { return this.graphicsRenderImage.Value; }
        }

        public MapRenderImage Map
        {
            get { return this.mapRenderImage.Value; }
        }

        public MiscellaneousHelper MiscHelper
        {
            get { return this.miscellaneous.Value; }
        }

        public TraverseHelper Traverse
        {
            get { return this.traverse.Value; }
        }

        /// <summary>
        /// This is null when the template model is of any other type. Every helper and parameter
        /// lookup depends on it being set.
        /// </summary>
        private TemplateModel TypedModel
        {
            get { return this.Model as TemplateModel; }
        }

        /// <summary>
        /// This strict lookup throws when the parameter is missing or has the wrong type. A stored
        /// null also fails the type check, because IsInstanceOfType(null) is false.
        /// </summary>
        public TParameter GetParameter<TParameter>(string name)
        {
            var type = typeof(TParameter);
            object value;
            if (!this.TypedModel.Parameters.TryGetValue(name, out value))
            {
                // This message names the requested type, not the parameter name.
                throw new ArgumentException("Parameter " + type.Name + " is not set");
            }

            if (!type.IsInstanceOfType(value))
            {
                throw new ArgumentException("Parameter " + name + " is not of type " + type.Name);
            }

            return (TParameter)value;
        }

        /// <summary>
        /// This lenient lookup never throws for a missing, null or wrongly typed value; each of
        /// those yields defaultValue.
        /// </summary>
        public TParameter GetParameter<TParameter>(string name, TParameter defaultValue)
        {
            var type = typeof(TParameter);
            object value;
            if (!this.TypedModel.Parameters.TryGetValue(name, out value))
            {
                return defaultValue;
            }

            if (!type.IsInstanceOfType(value))
            {
                return defaultValue;
            }

            return (TParameter)value;
        }

        public void VerifyParameter<TParameter>(string name)
        {
            this.VerifyParameter(typeof(TParameter), name);
        }

        /// <summary>
        /// This runs the same checks as the strict GetParameter but returns nothing. Templates can
        /// use it to fail early before any output is written.
        /// </summary>
        public void VerifyParameter(Type type, string name)
        {
            object value;
            if (!this.TypedModel.Parameters.TryGetValue(name, out value))
            {
                throw new ArgumentException("Parameter " + type.Name + " is not set");
            }

            if (!type.IsInstanceOfType(value))
            {
                throw new ArgumentException("Parameter " + name + " is not of type " + type.Name);
            }
        }


        /// <summary>
        /// This class turns camera calibration flags into localized labels for imaging reports.
        /// </summary>
        public class FormatImagingHelper
        {
            public const string NoneValue = "-";
            private readonly TemplateModel model;

            public FormatImagingHelper(TemplateModel model)
            {
                this.model = model ?? throw new ArgumentNullException("model");
            }

            public string AsCameraDistortionModel(CameraDistortionModel cameraDistortionModel, CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode)
            {
                // The distortion model is only shown when distortion compensation is requested.
                // Otherwise the label says it is not computed, whatever model is passed.
                if(!cameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.Distortion))
                    return Properties.Resources.ImagingProcessing_CameraDistortionModel_DoNotCompute;

                return EnumTranslationProvider.GetTranslation(cameraDistortionModel);
            }

            public string AsFocalLengthComputationKind(CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode)
            {
                // The single-focal-length flag is checked first, so it wins when both focal-length
                // flags are set.
                if (cameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.OneFocalLength))
                {
                    return Properties.Resources.ImagingProcessing_FocalLengthComputationKind_One;
                }

                if (cameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.TwoFocalLength))
                {
                    return Properties.Resources.ImagingProcessing_FocalLengthComputationKind_Two;
                }

                return Properties.Resources.ImagingProcessing_FocalLengthComputationKind_NoCompute;
            }

            public string AsOptimizationKind(CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode)
            {
                // Without the default-values flag, the optimisation counts as user defined.
                if (cameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.Automatic))
                {
                    return Properties.Resources.ImagingProcessing_OptimisationKind_Automatic;
                }
                return Properties.Resources.ImagingProcessing_OptimisationKind_UserDefined;
            }

            public string AsPrincipalPointComputationKind(CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode)
            {
                if (cameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.PrincipalPoint))
                {
                    return Properties.Resources.ImagingProcessing_PrincipalPointComputationKind_Compute;
                }

                return Properties.Resources.ImagingProcessing_PrincipalPointComputationKind_NoCompute;
            }
        }
        public class FormatTechnicalPointHelper
        {
            public const string NoneValue = "-";

            private readonly TemplateModel model;

            public FormatTechnicalPointHelper(TemplateModel model)
            {
                if (model == null)
                {
                    throw new ArgumentNullException("model");
                }

                this.model = model;
            }
            /// <summary>
            /// A null point or an empty id gives "-". The date is appended in brackets only when
            /// the point's time is defined.
            /// </summary>
            public string GetLabel(ITechnicalPoint technicalPoint)
            {
                var pointId = technicalPoint?.PointId();
                if (string.IsNullOrEmpty(pointId))
                {
                    return NoneValue;
                }

                return DateTimeFormatter.IsUndefined(technicalPoint.DateTime)
                    ? $"{pointId}"
                    : $"{pointId} ({DateTimeFormatter.Default.ToString(technicalPoint.DateTime)})";
            }
        }

        /// <summary>
        /// This class works out averages, residuals and accuracies from adjustment results. Missing
        /// inputs give NaN rather than an exception, so templates can print "-" for them.
        /// </summary>
        public class AdjustmentHelper
        {
            /// <summary>
            /// This converts ppm factors to plain ratios. For example, 2 ppm over 500 m is 500 * 2
            /// * 1e-6 = 0.001 m.
            /// </summary>
            private const double PartsPerMillion = 1e-6;
            private const double AverageEarthRadiusMeter = 6.371e6;

            private readonly TemplateModel model;

            public AdjustmentHelper(TemplateModel model)
            {
                if (model == null)
                {
                    throw new ArgumentNullException("model");
                }

                this.model = model;
            }

            public double CalculateAverageAzimuth(ICompositeMeasurement compositeMeasurement)
            {
                if(compositeMeasurement == null)
                {
                    return double.NaN;
                }

                // Only TPS measurements take part. A composite holding none, or only NaN azimuths,
                // passes an empty list to Angle.Mean.
                var tpsMeasurements = compositeMeasurement.Measurements.OfType<ITPSMeasurement>();

                IList<double> values = new List<double>();
                foreach (var measurement in tpsMeasurements)
                {
                    var azimuth = measurement.Azimuth();

                    if (!double.IsNaN(azimuth))
                    {
                        values.Add(azimuth);
                    }
                }

                // Angles are averaged with Angle.Mean rather than a plain sum divided by the
                // count.
                return Angle.Mean(values);
            }

            public ITPSMeasurement CalculateAverageTPSMeasurement(ICompositeMeasurement compositeMeasurement)
            {
                if (compositeMeasurement == null)
                {
                    return null;
                }

                // Only the concrete TPSMeasurement type is averaged here. Other ITPSMeasurement
                // implementations in the composite are ignored.
                var tpsMeasurements = compositeMeasurement.Measurements.OfType<TPSMeasurement>().ToList();

                if (tpsMeasurements.Count == 0)
                {
                    return null;
                }

                // The source and target keep their TPS types when they already have them.
                // Otherwise they are wrapped in a new TPS setup or target that carries only the
                // technical point, so the result is a complete TPS measurement either way.
                var measurement = new TPSMeasurement()
                {
                    Source = compositeMeasurement.Source is ITPSInstrumentSetup ? compositeMeasurement.Source : new TPSInstrumentSetup() { TechnicalPoint = compositeMeasurement.Source?.TechnicalPoint },
                    Target = compositeMeasurement.Target is ITPSTarget ? compositeMeasurement.Target : new TPSTarget() { TechnicalPoint = compositeMeasurement.Target?.TechnicalPoint },
                    DateTime = compositeMeasurement.DateTime,
                    MeasurementFlags = compositeMeasurement.MeasurementFlags,
                    AdjustedResult = compositeMeasurement.AdjustedResult,

                    HorizontalAngle = 0.0,
                    VerticalAngle = 0.0,
                    SlopeDistance = 0.0,
                    HorizontalDistance = 0.0
                };

                double totalSlopeDistance = 0.0;
                double totalHorizontalDistance = 0.0;
                double count = 0;

                IList<double> horizontalAngles = new List<double>();
                IList<double> verticalAngles = new List<double>();
                foreach (var tpsMeasurement in tpsMeasurements)
                {
                    // NaN readings are skipped per component. Each average therefore uses only the
                    // measurements that actually have that value.
                    if (!double.IsNaN(tpsMeasurement.HorizontalAngle))
                    {
                        // Face-two readings are converted to face one before averaging. Mixing
                        // both faces unconverted would spoil the mean.
                        horizontalAngles.Add(tpsMeasurement.IsFace2() ? Geomatics.Tps.Numerics.HorizontalAngleToFaceOne(tpsMeasurement.HorizontalAngle) : tpsMeasurement.HorizontalAngle);
                    }

                    if (!double.IsNaN(tpsMeasurement.VerticalAngle))
                    {
                        verticalAngles.Add(tpsMeasurement.IsFace2() ? Geomatics.Tps.Numerics.VerticalAngleToFaceOne(tpsMeasurement.VerticalAngle) : tpsMeasurement.VerticalAngle);
                    }

                    // A measurement's distances count only when both slope and horizontal distance
                    // are present. The two distance averages therefore share one count.
                    if (!double.IsNaN(tpsMeasurement.SlopeDistance) && !double.IsNaN(tpsMeasurement.HorizontalDistance))
                    {
                        totalSlopeDistance += tpsMeasurement.SlopeDistance;
                        totalHorizontalDistance += tpsMeasurement.HorizontalDistance;
                        count++;
                    }
                }

                measurement.HorizontalAngle = Angle.Mean(horizontalAngles);
                measurement.VerticalAngle = Angle.Mean(verticalAngles);

                // If no measurement had both distances, the result is NaN instead of a division by
                // zero.
                measurement.SlopeDistance = count > 0 ? totalSlopeDistance / count : double.NaN;
                measurement.HorizontalDistance = count > 0 ? totalHorizontalDistance / count : double.NaN;

                return measurement;
            }

            /// <summary>
            /// This averages DX, DY and DZ over all GNSS measurements in the composite. The other
            /// fields are copied from the composite itself.
            /// </summary>
            public IGNSSMeasurement CalculateCompositeGNSSMeasurement(ICompositeMeasurement compositeMeasurement)
            {
                if (compositeMeasurement == null)
                {
                    return null;
                }

                var gnssMeasurements = compositeMeasurement.Measurements.OfType<IGNSSMeasurement>().ToList();

                if (gnssMeasurements.Count == 0)
                {
                    return null;
                }

                var measurement = new GNSSMeasurement()
                {
                    Source = compositeMeasurement.Source is IGNSSInstrumentSetup ? compositeMeasurement.Source : new GNSSInstrumentSetup() { TechnicalPoint = compositeMeasurement.Source?.TechnicalPoint },
                    Target = compositeMeasurement.Target is IGNSSTarget ? compositeMeasurement.Target : new GNSSTarget() { TechnicalPoint = compositeMeasurement.Target?.TechnicalPoint },
                    DateTime = compositeMeasurement.DateTime,
                    MeasurementFlags = compositeMeasurement.MeasurementFlags,
                    AdjustedResult = compositeMeasurement.AdjustedResult,
                    GNSSProcessingResult = compositeMeasurement.GNSSProcessingResult,

                    DX = 0.0,
                    DY = 0.0,
                    DZ = 0.0
                };

                // The sums start from the zeros set above.
                foreach (var gnssMeasurement in gnssMeasurements)
                {
                    measurement.DX += gnssMeasurement.DX;
                    measurement.DY += gnssMeasurement.DY;
                    measurement.DZ += gnssMeasurement.DZ;
                }

                // This division is safe because an empty list returned null earlier. For example,
                // DX values of 1.0 and 1.2 average to 1.1.
                measurement.DX /= gnssMeasurements.Count;
                measurement.DY /= gnssMeasurements.Count;
                measurement.DZ /= gnssMeasurements.Count;

                return measurement;
            }

            public Dom.Level.Applications.ILevelLineApplication CalculateCompositeLevelLineApplication(ICompositeMeasurement compositeMeasurement)
            {
                if (compositeMeasurement == null)
                {
                    return null;
                }

                // This uses a plain arithmetic mean of height difference and distance over all
                // level lines of the composite.
                var levelLineApplications = compositeMeasurement.Measurements.OfType<Dom.Level.Applications.ILevelLineApplication>().ToList();

                if (levelLineApplications.Count == 0)
                {
                    return null;
                }

                var levelLineApplication = new Dom.Level.Applications.LevelLineApplication()
                {
                    StartPoint = compositeMeasurement.Source?.TechnicalPoint,
                    EndPoint = compositeMeasurement.Target?.TechnicalPoint,
                    DateTime = compositeMeasurement.DateTime,
                    HeightDifference = 0.0,
                    Distance = 0.0
                };

                foreach (var levelLine in levelLineApplications)
                {
                    levelLineApplication.HeightDifference += levelLine.HeightDifference;
                    levelLineApplication.Distance += levelLine.Distance;
                }

                levelLineApplication.HeightDifference /= levelLineApplications.Count;
                levelLineApplication.Distance /= levelLineApplications.Count;

                return levelLineApplication;
            }

            /// <summary>
            /// Returns the adjusted height residual, or NaN when there are no residuals or no
            /// height entry.
            /// </summary>
            public double GetCorrectionHeight(Dom.Adjustment.IAdjustedPointResult adjustedPointResult)
            {
                if (adjustedPointResult?.Residuals == null)
                {
                    return double.NaN;
                }

                Dom.Adjustment.IResidual residual;
                return !adjustedPointResult.Residuals.TryGetValue(Dom.Adjustment.ObservationKind.Height, out residual) ? double.NaN : residual.Value;
            }

            /// <summary>
            /// For instrument measurements, the horizontal distance is only computed when a
            /// vertical angle exists; otherwise the result is NaN. Both D2 and D3 map to the slope
            /// distance.
            /// </summary>
            public double GetDistance(ITPSMeasurement measurement, Geometry.Contracts.DimensionKind dimensionKind)
            {
                if (measurement == null)
                {
                    return double.NaN;
                }

                if (measurement is TPSInstrumentMeasurement tpsInstrumentMeasurement)
                {
                    var value = double.NaN;

                    switch (dimensionKind)
                    {
                        case Geometry.Contracts.DimensionKind.XY:
                            if (tpsInstrumentMeasurement.HasVerticalAngle())
                            {
                                value = tpsInstrumentMeasurement.CalculateSignedApproximateHorizontalDistance();
                            }

                            break;
                        case Geometry.Contracts.DimensionKind.XYH:
                        case Geometry.Contracts.DimensionKind.XYZ:
                            value = tpsInstrumentMeasurement.SlopeDistance;
                            break;
                        default:
                            break;
                    }

                    return value;
                }
                else if(measurement is TPSReducedMeasurement tpsReducedMeasurement)
                {
                    switch (dimensionKind)
                    {
                        case Geometry.Contracts.DimensionKind.XY:
                            return tpsReducedMeasurement.HorizontalDistance;
                        case Geometry.Contracts.DimensionKind.XYH:
                        case Geometry.Contracts.DimensionKind.XYZ:
                            return tpsReducedMeasurement.SlopeDistance;
                        default:
                            break;
                    }
                }

                return double.NaN;
            }

            /// <summary>
            /// When the project-wide TPS deviation is selected, its absolute and ppm parts are
            /// used. Otherwise the instrument's own accuracies are used, or for reduced
            /// measurements their stored standard deviations. The form is absolute + distance * ppm
            /// * 1e-6; for example, 0.001 m + 1000 m * 1.5 ppm gives 0.0025 m.
            /// </summary>
            public double GetDistanceAccuracy(ITPSMeasurement measurement, Dom.Adjustment.IAdjustmentParameter parameter)
            {
                if (measurement == null || parameter == null)
                {
                    return double.NaN;
                }

                var standardDeviation = parameter.StandardDeviation;

                if (measurement is ITPSInstrumentMeasurement tpsInstrumentMeasurement)
                {
                    switch (parameter.DimensionKind)
                    {
                        case Geometry.Contracts.DimensionKind.XY:
                            if (standardDeviation.TPSStandardDeviationUsage == Dom.Adjustment.StandardDeviationUsage.UseDefaults)
                            {
                                // The ppm part scales with the horizontal distance here, but with
                                // the slope distance in the D2/D3 case below.
                                return standardDeviation.AbsoluteStandardDeviationDistance + tpsInstrumentMeasurement.CalculateApproximateHorizontalDistance() * standardDeviation.RelativeStandardDeviationDistance * PartsPerMillion;
                            }
                            else
                            {
                                return tpsInstrumentMeasurement.AbsDistanceAccuracy + tpsInstrumentMeasurement.CalculateApproximateHorizontalDistance() * tpsInstrumentMeasurement.RelDistanceAccuracy * PartsPerMillion;
                            }
                        case Geometry.Contracts.DimensionKind.XYH:
                        case Geometry.Contracts.DimensionKind.XYZ:
                            if (standardDeviation.TPSStandardDeviationUsage == Dom.Adjustment.StandardDeviationUsage.UseDefaults)
                            {
                                return standardDeviation.AbsoluteStandardDeviationDistance + tpsInstrumentMeasurement.SlopeDistance * standardDeviation.RelativeStandardDeviationDistance * PartsPerMillion;
                            }
                            else
                            {
                                return tpsInstrumentMeasurement.AbsDistanceAccuracy + tpsInstrumentMeasurement.SlopeDistance * tpsInstrumentMeasurement.RelDistanceAccuracy * PartsPerMillion;
                            }
                        default:
                            break;
                    }

                    return double.NaN;
                }
                else if(measurement is TPSReducedMeasurement tpsReducedMeasurement)
                {
                    switch (parameter.DimensionKind)
                    {
                        case Geometry.Contracts.DimensionKind.XY:
                            if (standardDeviation.TPSStandardDeviationUsage == Dom.Adjustment.StandardDeviationUsage.UseDefaults)
                            {
                                return standardDeviation.AbsoluteStandardDeviationDistance + tpsReducedMeasurement.CalculateApproximateHorizontalDistance() * standardDeviation.RelativeStandardDeviationDistance * PartsPerMillion;
                            }
                            else
                            {
                                // Reduced measurements already carry their own deviation, so no
                                // ppm term is added.
                                return tpsReducedMeasurement.SdHorizontalDistance;
                            }
                        case Geometry.Contracts.DimensionKind.XYH:
                        case Geometry.Contracts.DimensionKind.XYZ:
                            if (standardDeviation.TPSStandardDeviationUsage == Dom.Adjustment.StandardDeviationUsage.UseDefaults)
                            {
                                return standardDeviation.AbsoluteStandardDeviationDistance + tpsReducedMeasurement.SlopeDistance * standardDeviation.RelativeStandardDeviationDistance * PartsPerMillion;
                            }
                            else
                            {
                                return tpsReducedMeasurement.SdSlopeDistance;
                            }
                        default:
                            break;
                    }

                    return double.NaN;
                }

                return double.NaN;
            }

            /// <summary>
            /// With ResultQualityOfEstimation, the value comes from the baseline's correlation
            /// matrix, scaled by the a-priori GNSS factor times the mean error. It is NaN if the
            /// quality or mean error is missing or the matrix cannot be built.
            /// </summary>
            public double GetDxAccuracy(Dom.Gnss.IGNSSBaseline gnssBaseline, Dom.Adjustment.IAdjustmentParameter parameter)
            {
                if (gnssBaseline == null || parameter == null)
                {
                    return double.NaN;
                }

                var standardDeviation = parameter.StandardDeviation;

                switch (standardDeviation.GNSSStandardDeviationUsage)
                {
                    case Dom.Adjustment.StandardDeviationUsage.Individual:
                        if (gnssBaseline.Quality != null && !double.IsNaN(gnssBaseline.Quality.MeanError))
                        {

                            var standardDeviationFactor = parameter.AprioriGNSS * gnssBaseline.Quality.MeanError;

                            double[] correlationMatrix;
                            // DX reads element 0 of the matrix, DY reads element 3 and DZ reads
                            // element 5. Keep these three methods consistent when changing any of
                            // them.
                            return !gnssBaseline.Quality.TryGetCorrelationMatrix(standardDeviationFactor, out correlationMatrix) ? double.NaN : correlationMatrix[0];
                        }

                        break;
                    case Dom.Adjustment.StandardDeviationUsage.UseDefaults:
                        // With project GNSS deviations, all three components get the same value:
                        // absolute + length * ppm * 1e-6. For example, 0.005 m + 2000 m * 1 ppm
                        // gives 0.007 m.
                        var length = gnssBaseline.CalculateLength(); // meter

                        return standardDeviation.AbsoluteStandardDeviationGNSSBaseline + length * standardDeviation.RelativeStandardDeviationGNSSBaseline * PartsPerMillion;
                    default:
                        break;
                }

                return double.NaN;
            }

            public double GetDyAccuracy(Dom.Gnss.IGNSSBaseline gnssBaseline, Dom.Adjustment.IAdjustmentParameter parameter)
            {
                if (gnssBaseline == null || parameter == null)
                {
                    return double.NaN;
                }

                var standardDeviation = parameter.StandardDeviation;

                switch (standardDeviation.GNSSStandardDeviationUsage)
                {
                    case Dom.Adjustment.StandardDeviationUsage.Individual:
                        if (gnssBaseline.Quality != null && !double.IsNaN(gnssBaseline.Quality.MeanError))
                        {

                            var standardDeviationFactor = parameter.AprioriGNSS * gnssBaseline.Quality.MeanError;

                            double[] correlationMatrix;
                            return !gnssBaseline.Quality.TryGetCorrelationMatrix(standardDeviationFactor, out correlationMatrix) ? double.NaN : correlationMatrix[3];
                        }

                        break;
                    case Dom.Adjustment.StandardDeviationUsage.UseDefaults:
                        var length = gnssBaseline.CalculateLength(); // meter

                        return standardDeviation.AbsoluteStandardDeviationGNSSBaseline + length * standardDeviation.RelativeStandardDeviationGNSSBaseline * PartsPerMillion;
                    default:
                        break;
                }

                return double.NaN;
            }

            public double GetDzAccuracy(Dom.Gnss.IGNSSBaseline gnssBaseline, Dom.Adjustment.IAdjustmentParameter parameter)
            {
                if (gnssBaseline == null || parameter == null)
                {
                    return double.NaN;
                }

                var standardDeviation = parameter.StandardDeviation;

                switch (standardDeviation.GNSSStandardDeviationUsage)
                {
                    case Dom.Adjustment.StandardDeviationUsage.Individual:
                        if (gnssBaseline.Quality != null && !double.IsNaN(gnssBaseline.Quality.MeanError))
                        {

                            var standardDeviationFactor = parameter.AprioriGNSS * gnssBaseline.Quality.MeanError;

                            double[] correlationMatrix;
                            return !gnssBaseline.Quality.TryGetCorrelationMatrix(standardDeviationFactor, out correlationMatrix) ? double.NaN : correlationMatrix[5];
                        }

                        break;
                    case Dom.Adjustment.StandardDeviationUsage.UseDefaults:
                        var length = gnssBaseline.CalculateLength(); // meter

                        return standardDeviation.AbsoluteStandardDeviationGNSSBaseline + length * standardDeviation.RelativeStandardDeviationGNSSBaseline * PartsPerMillion;
                    default:
                        break;
                }

                return double.NaN;
            }

            /// <summary>
            /// Non-GNSS measurements give NaN.
            /// </summary>
            public double GetGnssBaselineAdjustedLength(IMeasurement measurement)
            {
                if (measurement == null)
                {
                    return double.NaN;
                }

                var gnssBaseline = measurement as Dom.Gnss.IGNSSBaseline;
                if (gnssBaseline == null)
                {
                    return double.NaN;
                }

                return CalculateGnssBaselineAdjustedLength(gnssBaseline);
            }

            /// <summary>
            /// There is no type check here; a non-baseline becomes null and both helpers below
            /// return NaN for it.
            /// </summary>
            public double GetGnssBaselineResidualsAsPpm(IMeasurement measurement)
            {
                if (measurement == null)
                {
                    return double.NaN;
                }

                var gnssBaseline = measurement as Dom.Gnss.IGNSSBaseline;
                var adjustedLength = CalculateGnssBaselineAdjustedLength(gnssBaseline);
                var residualsLength = CalculateGnssBaselineResidualsLength(gnssBaseline);

                if (double.IsNaN(adjustedLength) || double.IsNaN(residualsLength))
                {
                    return double.NaN;
                }

                // The residual length is expressed relative to the adjusted length in parts per
                // million. For example, 0.01 m over 1000 m gives 10 ppm.
                return residualsLength / adjustedLength * 1000000; // ppm
            }

            public double GetGnssBaselineResidualsLength(IMeasurement measurement)
            {
                if (measurement == null)
                {
                    return double.NaN;
                }

                var gnssBaseline = measurement as Dom.Gnss.IGNSSBaseline;
                if (gnssBaseline == null)
                {
                    return double.NaN;
                }

                return CalculateGnssBaselineResidualsLength(gnssBaseline);
            }

            /// <summary>
            /// This propagates a variance for a trigonometric height difference and returns its
            /// square root. Only instrument measurements that have a vertical distance and a
            /// concrete TPSInstrumentSetup source get a value.
            /// </summary>
            public double GetHeightDifferenceAccuracy(IMeasurement measurement, Dom.Adjustment.IStandardDeviation standardDeviation, Dom.Adjustment.ICentringAndHeightError centringAndHeightError)
            {
                var tpsMeasurement = measurement as Dom.Tps.ITPSInstrumentMeasurement;
                if (tpsMeasurement == null)
                {
                    return double.NaN;
                }

                if (!tpsMeasurement.HasVerticalDistance())
                {
                    return double.NaN;
                }

                var instrumentSetup = tpsMeasurement.Source as Dom.Tps.TPSInstrumentSetup;
                if (instrumentSetup == null)
                {
                    return double.NaN;
                }

                // The setup's height variance Q33 is added when the setup position has quality
                // data. Otherwise it contributes zero.
                var q33 = 0.0;
                if (instrumentSetup.Position() != null && instrumentSetup.Position().Quality != null)
                {
                    q33 = instrumentSetup.Position().Quality.Q33;
                }

                double absDistanceAccuracy;
                double sdVerticalAngle;
                switch (standardDeviation.TPSStandardDeviationUsage)
                {
                    // With ResultQualityOfEstimation, the distance accuracy comes from the
                    // measurement and the zenith accuracy from the instrument info. The
                    // measurement check gives NaN only when both the absolute and the relative
                    // distance accuracy are NaN.
                    case Dom.Adjustment.StandardDeviationUsage.Individual:
                        if (double.IsNaN(tpsMeasurement.AbsDistanceAccuracy) && double.IsNaN(tpsMeasurement.RelDistanceAccuracy))
                        {
                            return double.NaN;
                        }

                        // The distance accuracy is absolute + ppm * slope distance, squared here
                        // so it can enter the variance sum.
                        absDistanceAccuracy = tpsMeasurement.AbsDistanceAccuracy + tpsMeasurement.RelDistanceAccuracy * PartsPerMillion * tpsMeasurement.SlopeDistance;
                        absDistanceAccuracy *= absDistanceAccuracy;

                        var instrumentInfo = instrumentSetup.InstrumentInfo as Dom.Tps.TPSInstrumentInfo;
                        if (instrumentInfo == null)
                        {
                            return double.NaN;
                        }

                        if (double.IsNaN(instrumentInfo.VerticalAngleAccuracy))
                        {
                            return double.NaN;
                        }
                        
                        sdVerticalAngle = instrumentInfo.VerticalAngleAccuracy;
                        sdVerticalAngle *= sdVerticalAngle;
                        break;
                    case Dom.Adjustment.StandardDeviationUsage.UseDefaults:
                        absDistanceAccuracy = standardDeviation.AbsoluteStandardDeviationDistance + standardDeviation.RelativeStandardDeviationDistance * PartsPerMillion * tpsMeasurement.SlopeDistance;
                        absDistanceAccuracy *= absDistanceAccuracy;

                        sdVerticalAngle = standardDeviation.AbsoluteStandardDeviationZenithAngle;
                        sdVerticalAngle *= sdVerticalAngle;
                        break;
                    default:
                        return double.NaN;
                }

                double sdHeightInstrumentSetup, sdHeightTarget;
                // Detailed errors use the accuracies stored on the setup and the target. Standard
                // errors use the project values. Any other setting leaves out the centring and
                // height terms.
                switch (centringAndHeightError.TPSCentringAndHeightErrorUsage)
                {
                    case Dom.Adjustment.CentringAndHeightErrorUsage.Individual:
                        sdHeightInstrumentSetup = instrumentSetup.CenteringHeightAccuracy * instrumentSetup.CenteringHeightAccuracy;
                        sdHeightTarget = tpsMeasurement.TargetCenteringHeightAccuracy * tpsMeasurement.TargetCenteringHeightAccuracy;
                        break;
                    case Dom.Adjustment.CentringAndHeightErrorUsage.DefaultSettingsForAllObservations:
                        sdHeightInstrumentSetup = centringAndHeightError.TPSInstrumentSetupHeightError * centringAndHeightError.TPSInstrumentSetupHeightError;
                        sdHeightTarget = centringAndHeightError.TPSTargetHeightError * centringAndHeightError.TPSTargetHeightError;
                        break;
                    default:
                        sdHeightInstrumentSetup = 0;
                        sdHeightTarget = 0;
                        break;
                }

                // One NaN term would make the whole variance NaN, so it is reported directly.
                if (double.IsNaN(absDistanceAccuracy) ||
                    double.IsNaN(sdVerticalAngle) ||
                    double.IsNaN(sdHeightInstrumentSetup) ||
                    double.IsNaN(sdHeightTarget))
                {
                    return double.NaN;
                }

                // Parts 1 to 3 are the squared partial derivatives of the height difference with
                // respect to slope distance, zenith angle and a third term built from the earth
                // radius. Each multiplies the matching variance in the sum below.
                double part1 = 0.87 * (tpsMeasurement.SlopeDistance * System.Math.Sin(tpsMeasurement.VerticalAngle) * System.Math.Sin(tpsMeasurement.VerticalAngle)) / AverageEarthRadiusMeter;
                part1 += System.Math.Cos(tpsMeasurement.VerticalAngle);
                part1 *= part1;

                double part2 = System.Math.Sin(tpsMeasurement.VerticalAngle) * System.Math.Cos(tpsMeasurement.VerticalAngle) * 0.87 * tpsMeasurement.SlopeDistance * tpsMeasurement.SlopeDistance / AverageEarthRadiusMeter; // mit 0.87 reduziert enthalten.
                part2 -= tpsMeasurement.SlopeDistance * System.Math.Sin(tpsMeasurement.VerticalAngle);
                part2 *= part2;

                double part3 = -1 * tpsMeasurement.SlopeDistance * tpsMeasurement.SlopeDistance * System.Math.Sin(tpsMeasurement.VerticalAngle) * System.Math.Sin(tpsMeasurement.VerticalAngle) / (2 * AverageEarthRadiusMeter);
                part3 *= part3;

                // The sum holds only squared or variance terms. A non-positive value can only come
                // from zero inputs, and it is turned into NaN below instead of a zero accuracy.
                var variance = q33 + part1 * absDistanceAccuracy + part2 * sdVerticalAngle + part3 * 0.0001 + sdHeightInstrumentSetup + sdHeightTarget;

                if (variance <= 0)
                {
                    return double.NaN;
                }

                return System.Math.Sqrt(variance);
            }

            /// <summary>
            /// A project-wide TPS deviation takes priority for every measurement type, as in
            /// GetVerticalAngleAccuracy.
            /// </summary>
            public double GetHorizontalAngleAccuracy(ITPSMeasurement measurement, Dom.Adjustment.IStandardDeviation standardDeviation)
            {
                if (measurement == null || standardDeviation == null)
                {
                    return double.NaN;
                }

                if (standardDeviation.TPSStandardDeviationUsage == Dom.Adjustment.StandardDeviationUsage.UseDefaults)
                {
                    return standardDeviation.AbsoluteStandardDeviationDirection;
                }

                if (measurement is ITPSInstrumentMeasurement instrumentMeasurement)
                {
                    var tpsInstrumentSetup = instrumentMeasurement.Source as TPSInstrumentSetup;
                    var instrumentInfo = tpsInstrumentSetup?.InstrumentInfo as TPSInstrumentInfo;

                    if (instrumentInfo == null)
                    {
                        return double.NaN;
                    }

                    // The instrument accuracy is multiplied by √2, and by √2 again for non-reduced
                    // faces, which makes a factor of 2 in total. For example, 0.3 mgon becomes
                    // about 0.42 mgon for reduced readings and 0.6 mgon for other readings.
                    var accuracy = System.Math.Sqrt(2) * instrumentInfo.HorizontalAngleAccuracy;
                    if (instrumentMeasurement.FaceKind != FaceKind.Mean)
                    {
                        accuracy *= System.Math.Sqrt(2);
                    }

                    return accuracy;
                }
                else if (measurement is TPSReducedMeasurement reducedMeasurement)
                {
                    return reducedMeasurement.SdHorizontalAngle;
                }

                return double.NaN;
            }

            /// <summary>
            /// The relative part grows with the square root of the distance in kilometres: abs +
            /// √(d / 1000) * rel. For example, d = 250 m with abs 0.3 and rel 1.0 gives 0.3 + 0.5 *
            /// 1.0 = 0.8.
            /// </summary>
            public double GetLevelledHeightDifferenceAccuracy(Dom.Level.Applications.ILevelLineApplication levelLineApplication, Dom.Adjustment.IAdjustmentParameter parameter)
            {
                if (levelLineApplication == null || parameter == null)
                {
                    return double.NaN;
                }

                var standardDeviation = parameter.StandardDeviation;

                switch (standardDeviation.LevelStandardDeviationUsage)
                {
                    case Dom.Adjustment.StandardDeviationUsage.Individual:
                        // All three inputs must be present. A NaN in any of them leaves the break
                        // path, which returns NaN.
                        if (!double.IsNaN(levelLineApplication.AbsoluteStandardDeviation) && !double.IsNaN(levelLineApplication.RelativeStandardDeviation) && !double.IsNaN(levelLineApplication.Distance))
                        {
                            return levelLineApplication.AbsoluteStandardDeviation + System.Math.Sqrt(levelLineApplication.Distance) * levelLineApplication.RelativeStandardDeviation / System.Math.Sqrt(1000.0);    
                        }

                        break;
                    case Dom.Adjustment.StandardDeviationUsage.UseDefaults:
                        if (!double.IsNaN(levelLineApplication.Distance))
                        {
                            return standardDeviation.AbsoluteStandardDeviationLevelledHeightDifference + System.Math.Sqrt(levelLineApplication.Distance) * standardDeviation.RelativeStandardDeviationLevelledHeightDifference / System.Math.Sqrt(1000.0);
                        }

                        break;
                    default:
                        break;
                }

                return double.NaN;
            }

            public double GetResidualEastingOrLongitude(Dom.Adjustment.IAdjustedPointResult adjustedPointResult)
            {
                if (adjustedPointResult?.Residuals == null)
                {
                    return double.NaN;
                }

                Dom.Adjustment.IResidual residual;
                return !adjustedPointResult.Residuals.TryGetValue(Dom.Adjustment.ObservationKind.Easting, out residual) ? double.NaN : residual.Value;
            }

            public double GetResidualNorthingOrLatitude(Dom.Adjustment.IAdjustedPointResult adjustedPointResult)
            {
                if (adjustedPointResult?.Residuals == null)
                {
                    return double.NaN;
                }

                Dom.Adjustment.IResidual residual;
                return !adjustedPointResult.Residuals.TryGetValue(Dom.Adjustment.ObservationKind.Northing, out residual) ? double.NaN : residual.Value;
            }

            public double GetVerticalAngleAccuracy(ITPSMeasurement measurement, Dom.Adjustment.IStandardDeviation standardDeviation)
            {
                if (measurement == null || standardDeviation == null)
                {
                    return double.NaN;
                }

                if (standardDeviation.TPSStandardDeviationUsage == Dom.Adjustment.StandardDeviationUsage.UseDefaults)
                {
                    return standardDeviation.AbsoluteStandardDeviationZenithAngle;
                }

                if (measurement is ITPSInstrumentMeasurement instrumentMeasurement)
                {
                    var tpsInstrumentSetup = instrumentMeasurement.Source as TPSInstrumentSetup;
                    var instrumentInfo = tpsInstrumentSetup?.InstrumentInfo as TPSInstrumentInfo;

                    if (instrumentInfo == null)
                    {
                        return double.NaN;
                    }

                    var accuracy = System.Math.Sqrt(2) * instrumentInfo.VerticalAngleAccuracy;
                    if (instrumentMeasurement.FaceKind != FaceKind.Mean)
                    {
                        accuracy *= System.Math.Sqrt(2);
                    }

                    return accuracy;
                }
                else if (measurement is TPSReducedMeasurement reducedMeasurement)
                {
                    return reducedMeasurement.SdVerticalAngle;
                }

                return double.NaN;
            }

            /// <summary>
            /// The adjusted vector is the observed DX, DY and DZ minus their residuals, and its
            /// Euclidean length is returned. For example, a residual-corrected (3, 4, 0) gives 5.
            /// It is NaN unless all three residuals exist and are numbers.
            /// </summary>
            private static double CalculateGnssBaselineAdjustedLength(Dom.Gnss.IGNSSBaseline gnssBaseline)
            {
                if (gnssBaseline?.AdjustedResult?.Residuals == null)
                {
                    return double.NaN;
                }

                var residuals = gnssBaseline.AdjustedResult.Residuals;

                Dom.Adjustment.IResidual residualDX;
                Dom.Adjustment.IResidual residualDY;
                Dom.Adjustment.IResidual residualDZ;
                if (!residuals.TryGetValue(Dom.Adjustment.ObservationKind.DX, out residualDX) ||
                    !residuals.TryGetValue(Dom.Adjustment.ObservationKind.DY, out residualDY) ||
                    !residuals.TryGetValue(Dom.Adjustment.ObservationKind.DZ, out residualDZ) ||
                    double.IsNaN(residualDX.Value) ||
                    double.IsNaN(residualDY.Value) ||
                    double.IsNaN(residualDZ.Value))
                {
                    return double.NaN;
                }

                var dx = (gnssBaseline.DX - residualDX.Value) * (gnssBaseline.DX - residualDX.Value);
                var dy = (gnssBaseline.DY - residualDY.Value) * (gnssBaseline.DY - residualDY.Value);
                var dz = (gnssBaseline.DZ - residualDZ.Value) * (gnssBaseline.DZ - residualDZ.Value);

                return System.Math.Sqrt(dx + dy + dz);
            }

            /// <summary>
            /// This is the length of the residual vector itself, using the same presence rules as
            /// the adjusted length.
            /// </summary>
            private static double CalculateGnssBaselineResidualsLength(Dom.Gnss.IGNSSBaseline gnssBaseline)
            {
                if (gnssBaseline?.AdjustedResult?.Residuals == null)
                {
                    return double.NaN;
                }

                var residuals = gnssBaseline.AdjustedResult.Residuals;

                Dom.Adjustment.IResidual residualDX;
                Dom.Adjustment.IResidual residualDY;
                Dom.Adjustment.IResidual residualDZ;
                if (!residuals.TryGetValue(Dom.Adjustment.ObservationKind.DX, out residualDX) ||
                    !residuals.TryGetValue(Dom.Adjustment.ObservationKind.DY, out residualDY) ||
                    !residuals.TryGetValue(Dom.Adjustment.ObservationKind.DZ, out residualDZ) ||
                    double.IsNaN(residualDX.Value) ||
                    double.IsNaN(residualDY.Value) ||
                    double.IsNaN(residualDZ.Value))
                {
                    return double.NaN;
                }

                return System.Math.Sqrt(residualDX.Value * residualDX.Value + residualDY.Value * residualDY.Value + residualDZ.Value * residualDZ.Value);
            }
        }

        /// <summary>
        /// This class renders map entities to PNG bytes through the exported map renderer that is
        /// looked up at call time.
        /// </summary>
        public sealed class MapRenderImage
        {
            private readonly TemplateModel model;

            public MapRenderImage(TemplateModel model)
            {
                if (model == null)
                {
                    throw new ArgumentNullException("model");
                }

                this.model = model;
            }

            /// <summary>
            /// Renders the specified list of entities into a bitmap using the specified width and height for the resulting bitmap.
            /// </summary>
            /// <param name="entities">
            /// The list of entities to be rendered.
            /// </param>
            /// <param name="width">
            /// The width for the resulting bitmap.
            /// </param>
            /// <param name="height">
            /// The height for the resulting bitmap.
            /// </param>
            /// <param name="geospatialServiceSettings">
            /// The geospatial service settings, supplying credentials necessary for rendering map data.
            /// </param>
            /// <returns>
            /// The byte array containing the rendered bitmap.
            /// </returns>
            public byte[] GetImageData(IEnumerable<IEntity> entities, int width, int height, IGeospatialServiceSettings geospatialServiceSettings)
            {
                // The image is rendered fully into memory before the bytes are copied out. An
                // exception while rendering therefore returns no partial image.
                using (var memoryStream = new MemoryStream())
                {
                    CreateRenderImage(entities, width, height, geospatialServiceSettings, memoryStream);
                    return memoryStream.ToArray();
                }
            }

            /// <summary>
            /// Renders the specified list of entities into a bitmap using the specified width and height for the resulting bitmap.
            /// </summary>
            /// <param name="entities">
            /// The list of entities to be rendered.
            /// </param>
            /// <param name="width">
            /// The width for the resulting bitmap.
            /// </param>
            /// <param name="height">
            /// The height for the resulting bitmap.
            /// </param>
            /// <param name="geospatialServiceSettings">
            /// The geospatial service settings, supplying credentials necessary for rendering map data.
            /// </param>
            /// <param name="s">
            /// The stream to which the encoded image data is written.
            /// </param>
            private static void CreateRenderImage(IEnumerable<IEntity> entities, int width, int height, IGeospatialServiceSettings geospatialServiceSettings, Stream s)
            {
                // A new encoder is created on each call, because a WPF BitmapEncoder can be saved
                // only once.
                Core.Modularity.ServiceProvider.Current.GetExport<IMapRenderImageExport>().Value.CreateRenderImage(entities, width, height, geospatialServiceSettings, new System.Windows.Media.Imaging.PngBitmapEncoder(), s);
            }
        }

        /// <summary>
        /// This class renders scene entities to PNG bytes or to a file through the exported
        /// graphics renderer.
        /// </summary>
        public sealed class GraphicsRenderImage
        {
            private readonly TemplateModel model;

            public GraphicsRenderImage(TemplateModel model)
            {
                if (model == null)
                {
                    throw new ArgumentNullException("model");
                }

                this.model = model;
            }

            /// <summary>
            /// Renders the specified list of entities into a bitmap using the specified width and height for the resulting bitmap.
            /// </summary>
            /// <param name="entities">
            /// The list of entities to be rendered.
            /// </param>
            /// <param name="width">
            /// The width for the resulting bitmap.
            /// </param>
            /// <param name="height">
            /// The height for the resulting bitmap.
            /// </param>
            /// <param name="cameraModel">
            /// Specification of the camera by which to render the image.
            /// </param>
            /// <param name="backgroundColor">
            /// The background color.
            /// </param>
            /// <returns>
            /// The byte array containing the rendered bitmap.
            /// </returns>
            public byte[] GetImageData(IEnumerable<IEntity> entities, int width, int height, DataCameraModel cameraModel, Color backgroundColor)
            {
                using (var memoryStream = new MemoryStream())
                {
                    CreateRenderImage(entities, width, height, cameraModel, backgroundColor, memoryStream);
                    return memoryStream.ToArray();
                }
            }

            /// <summary>
            /// Renders the specified list of entities into a bitmap using the specified width and height for the resulting bitmap.
            /// </summary>
            /// <param name="path">
            /// The path for the file where the image will be stored
            /// </param>
            /// <param name="entities">
            /// The list of entities to be rendered.
            /// </param>
            /// <param name="width">
            /// The width for the resulting bitmap.
            /// </param>
            /// <param name="height">
            /// The height for the resulting bitmap.
            /// </param>
            /// <param name="cameraModel">
            /// Specification of the camera by which to render the image.
            /// </param>
            /// <param name="backgroundColor">
            /// The background color.
            /// </param>
            public void SaveAs(string path, IEnumerable<IEntity> entities, int width, int height, DataCameraModel cameraModel, Color backgroundColor)
            {
                // File.Create truncates an existing file. If rendering fails, a partially written
                // file can remain.
                using (var fs = File.Create(path))
                {
                    CreateRenderImage(entities, width, height, cameraModel, backgroundColor, fs);
                }
            }

            private static void CreateRenderImage(IEnumerable<IEntity> entities, int width, int height, DataCameraModel cameraModel, Color backgroundColor, Stream s)
            {
                // A null camera falls back to DataCameraModel.Default, so callers may omit it.
                Core.Modularity.ServiceProvider.Current.GetExport<IGraphicsRenderImageExport>().Value
                .CreateRenderImage(entities, width, height, cameraModel ?? DataCameraModel.Default, backgroundColor, new System.Windows.Media.Imaging.PngBitmapEncoder(), s);
            }
        }

        /// <summary>
        /// The miscellaneous helper.
        /// </summary>
        public sealed class MiscellaneousHelper
        {
            /// <summary>
            /// The model.
            /// </summary>
            private readonly TemplateModel model;

            public MiscellaneousHelper(TemplateModel model)
            {
                if (model == null)
                {
                    throw new ArgumentNullException("model");
                }

                this.model = model;
            }

            /// <summary>
            /// Checks whether the passed string represents a valid URL.
            /// </summary>
            /// <param name="website">
            /// The Website string.
            /// </param>
            /// <returns>
            /// True if the passed string is a valid URL
            /// </returns>
            public bool IsValidUrl(string website)
            {
                Uri uriResult;
                // RelativeOrAbsolute accepts almost any string, so the real filter is the prefix
                // test below. Null fails here and never reaches ToLower.
                if (!Uri.TryCreate(website, UriKind.RelativeOrAbsolute, out uriResult))
                {
                    return false;
                }

                website = website.ToLower();
                return website.StartsWith("http://") || website.StartsWith("https://") || website.StartsWith("www.");
            }

            /// <summary>
            /// This splits the text into chunks of at most maxCharactersPerLine and stops after
            /// maxLines lines. "..." is appended whenever the text was longer than one line, even
            /// when all of it fit. For example, 25 characters with 10 per line and 2 lines give
            /// "0-9", a newline, "10-19" and then "...".
            /// </summary>
            public string WrapText(string text, int maxLines, int maxCharactersPerLine)
            {
                if(string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }

                // Short text is returned unchanged, without the ellipsis.
                if (text.Length <= maxCharactersPerLine)
                {
                    return text;
                }

                // Limits below one disable wrapping rather than throwing.
                if(maxLines < 1 || maxCharactersPerLine < 1)
                {
                    return text;
                }

                // This is the number of chunks the whole text needs; the loop may stop earlier at
                // maxLines. For example, 25 / 10 rounds up to 3.
                double lines = System.Math.Ceiling((double)text.Length / maxCharactersPerLine);

                var stringBuilder = new StringBuilder();

                int readed = 0;
                for (int line = 1; line <= lines; line++)
                {
                    // Only the last chunk takes the remainder; every other chunk takes exactly the
                    // line length.
                    int readSymbolsCount = line == lines ? text.Length - readed : maxCharactersPerLine;
                    stringBuilder.Append(text.Substring(readed, readSymbolsCount));
                    // The loop stops at the line limit or after the last chunk. The newline is
                    // added only between chunks, never after the final one.
                    if (line == maxLines || line == lines || readSymbolsCount < maxCharactersPerLine)
                    {
                        break;
                    }

                    readed = readed + readSymbolsCount;

                    stringBuilder.AppendLine();
                }

                stringBuilder.Append("...");

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// The abbreviation helper.
        /// </summary>
        public class AbbreviationHelper
        {
            /// <summary>
            /// The model.
            /// </summary>
            private readonly TemplateModel model;

            /// <summary>
            /// Each abbreviation below is read from the project unit settings at the moment it is
            /// accessed, so it follows setting changes between calls.
            /// </summary>
            public AbbreviationHelper(TemplateModel model)
            {
                this.model = model ?? throw new ArgumentNullException("model");
            }

            public string ForAngle => Math.Units.Abbreviation.Get(this.model.ProjectSettings.UnitSettings.AngularUnit);

            public string ForAngleDegree => Math.Properties.Resources.Abbreviation_AngularUnit_Degree;

            public string ForAngleSeconds => Math.Properties.Resources.Abbreviation_AngularUnit_Seconds;

            public string ForArea => Math.Units.Abbreviation.Get(this.model.ProjectSettings.UnitSettings.AreaUnit);

            public string ForDistance => Math.Units.Abbreviation.Get(this.model.ProjectSettings.UnitSettings.DistanceUnit);

            public string ForFoot => Math.Properties.Resources.Abbreviation_LinearUnit_Foot;

            /// <summary>
            /// Grade and slope abbreviations also depend on the angular unit, because these values
            /// may be shown as angles.
            /// </summary>
            public string ForGrade => Math.Units.Abbreviation.Get(this.model.ProjectSettings.UnitSettings.GradeUnit, this.model.ProjectSettings.UnitSettings.AngularUnit);

            public string ForKilometers => Math.Properties.Resources.Abbreviation_LinearUnit_Kilometer;

            public string ForLatitude => Math.Units.Abbreviation.Get(this.model.ProjectSettings.UnitSettings.LatLongUnit);

            public string ForLongitude => Math.Units.Abbreviation.Get(this.model.ProjectSettings.UnitSettings.LatLongUnit);

            public string ForMile => Math.Properties.Resources.Abbreviation_LinearUnit_Mile;

            public string ForMillimeter => Math.Properties.Resources.Abbreviation_LinearUnit_Millimeter;

            public string ForPixel => Math.Properties.Resources.Abbreviation_Pixel;

            public string ForSlope => Math.Units.Abbreviation.Get(this.model.ProjectSettings.UnitSettings.SlopeUnit, this.model.ProjectSettings.UnitSettings.AngularUnit);

            public string ForUsSurveyFoot => Math.Properties.Resources.Abbreviation_LinearUnit_UsSurveyFoot;

            public string ForUsSurveyMile => Math.Properties.Resources.Abbreviation_LinearUnit_UsSurveyMile;
        }

        /// <summary>
        /// The format helper.
        /// </summary>
        public sealed class FormatHelper
        {
            /// <summary>
            /// The none value.
            /// </summary>
            public const string NoneValue = "-";

            /// <summary>
            /// The date time formatter.
            /// </summary>
            private readonly DateTimeFormatter dateTimeFormatter;

            /// <summary>
            /// The model.
            /// </summary>
            private readonly TemplateModel model;
            
            /// <summary>
            /// The time span formatter.
            /// </summary>
            private readonly TimeSpanFormatter timeSpanFormatter;

            /// <summary>
            /// The formatters are created once per helper and reused for every date and time span
            /// it formats.
            /// </summary>
            public FormatHelper(TemplateModel model)
            {
                if (model == null)
                {
                    throw new ArgumentNullException("model");
                }

                this.model = model;
                this.dateTimeFormatter = new DateTimeFormatter();
                this.timeSpanFormatter = new TimeSpanFormatter();
            }

            /// <summary>
            /// Converts an accuracy value into a human-readable string.
            /// </summary>
            /// <param name="value">
            /// The accuracy value.
            /// </param>
            /// <returns>
            /// The accuracy value as human-readable string.
            /// </returns>
            public string AsAccuracy(double value)
            {
                // NaN, infinity and values near zero cannot be turned into a ratio, so they print
                // "-".
                if (double.IsNaN(value) || double.IsInfinity(value) || value.AlmostZero())
                {
                    return NoneValue;
                }

                // The accuracy is shown as a "1 in N" ratio. For example, 0.0002 becomes "1/5000"
                // in the invariant culture.
                var tolerance = System.Math.Round(1.0 / value);
                return string.Format(CultureInfo.InvariantCulture, "1/{0:0}", tolerance);
            }

            /// <summary>
            /// Converts an angle value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The angle value.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the angle.
            /// </param>
            /// <returns>
            /// The angle value as human-readable string.
            /// </returns>
            [Obsolete("Use AsAngle(double, AngularUnit, int, bool")]
            public string AsAngle(double val, bool showAbbreviation = false)
            {
                return this.AsAngle(val, this.model.ProjectSettings.UnitSettings.AngularUnit, this.model.ProjectSettings.UnitSettings.AngularUnitPrecision, showAbbreviation);
            }

            /// <summary>
            /// Converts an angle value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The angle value.
            /// </param>
            /// <param name="unit">
            /// The angluar unit.
            /// </param>
            /// <param name="precision">
            /// The precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the angle.
            /// </param>
            /// <returns>
            /// The angle value as human-readable string.
            /// </returns>
            public string AsAngle(double val, AngularUnit unit, int precision, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return Math.Units.Angle.ToString(val, unit, precision, showAbbreviation);
            }

            /// <summary>
            /// Converts an angle value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The angle value.
            /// </param>
            /// <param name="precision">
            /// The precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the angle.
            /// </param>
            /// <returns>
            /// The angle value as human-readable string.
            /// </returns>
            public string AsAngle(double val, int precision, bool showAbbreviation = false)
            {
                // Precisions outside 0 to 15 fall back to the project precision instead of
                // failing.
                var effectivePrecision = precision;
                if (precision < 0 || precision > 15)
                {
                    effectivePrecision = this.model.ProjectSettings.UnitSettings.AngularUnitPrecision;
                }

                return this.AsAngle(val, this.model.ProjectSettings.UnitSettings.AngularUnit, effectivePrecision, showAbbreviation);
            }

            /// <summary>
            /// Converts the angle value to second
            /// </summary>
            /// <param name="val">
            /// The angle value.
            /// </param>
            /// <returns>
            /// Value of angle in seconds.
            /// </returns>
            public string AsAngleSecondsOnly(double val)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                // the raw angle value in degree * 3600
                return (new RawAngle(val).ConvertTo(AngularUnit.DecimalDMS) * 3600).ToString("F5");
            }

            /// <summary>
            /// The as area.
            /// </summary>
            /// <param name="val">
            /// The val.
            /// </param>
            /// <param name="showAbbreviation">
            /// The show Abbreviation.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            [Obsolete("Use AsArea(double, AreaUnit, int, bool)")]
            public string AsArea(double val, bool showAbbreviation = false)
            {
                return this.AsArea(val, this.model.ProjectSettings.UnitSettings.AreaUnit, this.model.ProjectSettings.UnitSettings.AreaUnitPrecision, showAbbreviation);
            }

            /// <summary>
            /// The as area.
            /// </summary>
            /// <param name="val">
            /// The val.
            /// </param>
            /// <param name="areaUnit">
            /// The area unit.
            /// </param>
            /// <param name="areaUnitPrecision">
            /// The area unit precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// The show Abbreviation.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsArea(double val, AreaUnit areaUnit, int areaUnitPrecision, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return Math.Units.Area.ToString(val, areaUnit, areaUnitPrecision, showAbbreviation);
            }

            /// <summary>
            /// The formats a boolean value a human-readable string that is either "yes" or "no".
            /// </summary>
            /// <param name="value">
            /// The value.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsAutomaticNo(bool value)
            {
                return value ? Properties.Resources.FormatHelper_Automatic : Properties.Resources.FormatHelper_No;
            }

            public string AsCalculatedNumber(double value)
            {
                return this.AsScaleFactor(value);
            }

            /// <summary>
            /// The solves Stadion and Feets. Works only for unit meter/foot. ft/100
            /// </summary>
            /// <param name="val">
            /// The val.
            /// </param>
            /// <param name="distanceUnit">
            /// The distance unit.
            /// </param>
            /// <param name="distanceUnitPrecision">
            /// The distance unit precision.
            /// </param>
            /// <param name="formatKind">
            /// The format kind.
            /// </param>
            /// <param name="character">
            /// The character.
            /// </param>
            /// <param name="showAbbreviation">
            /// The show abbreviation.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsChainage(double val, LinearUnit distanceUnit, int distanceUnitPrecision, StationLabelFormatKind formatKind, string character, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                // The formatting is done by the shared station label extension. When requested,
                // the unit abbreviation is appended after a space.
                var chainage = val.ToStationLabelString(formatKind, character, distanceUnitPrecision, distanceUnit);

                if (!showAbbreviation)
                {
                    return chainage;
                }

                return chainage + " " + Math.Units.Abbreviation.Get(distanceUnit);
            }

            /// <summary>
            /// Converts a <see cref="DateTime" /> value into a human-readable string with default formatting based on the locale.
            /// </summary>
            /// <param name="dateTime">
            /// The date time value.
            /// </param>
            /// <returns>
            /// The <see cref="DateTime" /> as human-readable string.
            /// </returns>
            /// <remarks>
            /// This methods renders date and time using the default system formats.
            /// </remarks>
            public string AsDateTime(DateTime dateTime)
            {
                return this.dateTimeFormatter.ToString(dateTime);
            }

            /// <summary>
            /// Converts a <see cref="DateTime" /> value into a human-readable string with the specified formatting.
            /// </summary>
            /// <param name="dateTime">
            /// The date time value.
            /// </param>
            /// <param name="dateTimeFormat">
            /// The <see cref="DateTimeFormat" />.
            /// </param>
            /// <returns>
            /// The <see cref="DateTime" /> as human-readable string.
            /// </returns>
            /// <remarks>
            /// This methods renders date and time using the default system formats.
            /// </remarks>
            public string AsDateTime(DateTime dateTime, DateTimeFormat dateTimeFormat)
            {
                return this.dateTimeFormatter.ToString(dateTime, dateTimeFormat);
            }

            /// <summary>
            /// Converts a dictionary a string.
            /// </summary>
            /// <param name="dictionary">
            /// The dictionary.
            /// </param>
            /// <param name="keyValueSeparator">
            /// The string to be used to separate the key and the value.
            /// </param>
            /// <param name="pairSeparator">
            /// The string to be used to separate the key-value pairs.
            /// </param>
            /// <returns>
            /// The dictionary as string.
            /// </returns>
            public string AsDictionary(IDictionary<string, object> dictionary, string keyValueSeparator, string pairSeparator)
            {
                if (dictionary == null)
                {
                    return string.Empty;
                }

                // The capacity is only an initial size hint; the builder grows as needed.
                var stringBuilder = new StringBuilder(dictionary.Count);
                // Despite its name, this flag becomes true after the first pair. From then on, the
                // separator is written before each later pair.
                var firstPair = false;

                foreach (var key in dictionary.Keys)
                {
                    if (firstPair)
                    {
                        stringBuilder.Append(pairSeparator);
                    }
                    else
                    {
                        firstPair = true;
                    }

                    stringBuilder.Append(key);
                    stringBuilder.Append(keyValueSeparator);
                    // Values are appended with their default string form, and null values add
                    // nothing.
                    stringBuilder.Append(dictionary[key]);
                }

                return stringBuilder.ToString();
            }

            /// <summary>
            /// Converts a distance value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The distance value.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the distance.
            /// </param>
            /// <returns>
            /// The distance value as human-readable string.
            /// </returns>
            [Obsolete("Use AsDistance(double, LinearUnit, int, bool)")]
            public string AsDistance(double val, bool showAbbreviation = false)
            {
                return this.AsDistance(val, this.model.ProjectSettings.UnitSettings.DistanceUnit, this.model.ProjectSettings.UnitSettings.DistanceUnitPrecision, showAbbreviation, null);
            }

            /// <summary>
            /// Converts a distance value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The distance value.
            /// </param>
            /// <param name="distanceUnit">
            /// The distance unit.
            /// </param>
            /// <param name="distanceUnitPrecision">
            /// The distance unit precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the distance.
            /// </param>
            /// <param name="numberFormat">
            /// The number format.
            /// </param>
            /// <returns>
            /// The distance value as human-readable string.
            /// </returns>
            public string AsDistance(double val, LinearUnit distanceUnit, int distanceUnitPrecision, bool showAbbreviation = false, MathNumberFormat numberFormat = null)
            {
                // A null number format means the library default. Callers may therefore pass null,
                // and the obsolete overload relies on that.
                if (numberFormat == null)
                {
                    numberFormat = MathNumberFormat.Default;
                }

                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return Math.Units.Distance.ToString(val, distanceUnit, distanceUnitPrecision, showAbbreviation, numberFormat);
            }

            /// <summary>
            /// Converts a distance value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The distance value.
            /// </param>
            /// <param name="precision">
            /// The precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the distance.
            /// </param>
            /// <returns>
            /// The distance value as human-readable string.
            /// </returns>
            [Obsolete("Use AsDistance(double, LinearUnit, int, bool)")]
            public string AsDistanceWithFixedPrecision(double val, int precision, bool showAbbreviation = false)
            {
                return this.AsDistance(val, this.model.ProjectSettings.UnitSettings.DistanceUnit, precision, showAbbreviation);
            }

            /// <summary>
            /// Converts an enumeration value into a human-readable string.
            /// </summary>
            /// <param name="enumValue">
            /// The enumeration value.
            /// </param>
            /// <returns>
            /// The enumeration value as human-readable string.
            /// </returns>
            public string AsEnum(object enumValue)
            {
                return EnumTranslationProvider.GetTranslation(enumValue);
            }

            public string AsJson(Json.JsonContext context, object value)
            {
                return Json.JsonDomConverter.ToJson(context, value);
            }

            /// <summary>
            /// Converts a latitude value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The latitude value.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the latitude.
            /// </param>
            /// <returns>
            /// The latitude value as human-readable string.
            /// </returns>
            [Obsolete("Use AsLatitude(double, AngularUnit, int, bool)")]
            public string AsLatitude(double val, bool showAbbreviation = false)
            {
                return this.AsLatitude(val, this.model.ProjectSettings.UnitSettings.LatLongUnit, this.model.ProjectSettings.UnitSettings.LatLongUnitPrecision, showAbbreviation, true, null);
            }

            /// <summary>
            /// Converts a latitude value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The latitude value.
            /// </param>
            /// <param name="unit">
            /// The angular unit.
            /// </param>
            /// <param name="precision">
            /// The precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the latitude.
            /// </param>
            /// <param name="showHemisphere">
            /// Indicates whether to show the reference of north (N) or south (S).
            /// </param>
            /// <param name="numberFormat">
            /// The number format.
            /// </param>
            /// <returns>
            /// The latitude value as human-readable string.
            /// </returns>
            public string AsLatitude(double val, AngularUnit unit, int precision, bool showAbbreviation = false, bool showHemisphere = true, MathNumberFormat numberFormat = null)
            {
                if (numberFormat == null)
                {
                    numberFormat = MathNumberFormat.Default;
                }

                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }
                   
                return Latitude.ToString(val, unit, precision, showAbbreviation, showHemisphere, numberFormat);
            }

            /// <summary>
            /// Converts a longitude value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The longitude value.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the longitude.
            /// </param>
            /// <returns>
            /// The longitude value as human-readable string.
            /// </returns>
            [Obsolete("Use AsLongitude(double, AngularUnit, int, bool)")]
            public string AsLongitude(double val, bool showAbbreviation = false)
            {
                return this.AsLongitude(val, this.model.ProjectSettings.UnitSettings.LatLongUnit, this.model.ProjectSettings.UnitSettings.LatLongUnitPrecision, showAbbreviation, true, null);
            }

            /// <summary>
            /// Converts a longitude value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The longitude value.
            /// </param>
            /// <param name="unit">
            /// The angular unit.
            /// </param>
            /// <param name="precision">
            /// The precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the longitude.
            /// </param>
            /// <param name="showHemisphere">
            /// Indicates whether to show the reference of west (W) or east (E).
            /// </param>
            /// <param name="numberFormat">
            /// The number format.
            /// </param>
            /// <returns>
            /// The longitude value as human-readable string.
            /// </returns>
            public string AsLongitude(double val, AngularUnit unit, int precision, bool showAbbreviation = false, bool showHemisphere = true, MathNumberFormat numberFormat = null)
            {
                if (numberFormat == null)
                {
                    numberFormat = MathNumberFormat.Default;
                }

                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return Longitude.ToString(val, unit, precision, showAbbreviation, showHemisphere, numberFormat);
            }

            /// <summary>
            /// Converts a number into a human-readable string with the specified precision.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <param name="precision">
            /// The precision.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsNumber(double value, int precision)
            {
                // A negative precision prints "-" instead of reaching the converter.
                if (double.IsNaN(value) || double.IsInfinity(value) || precision < 0)
                {
                    return NoneValue;
                }

                return FastConvert.ToString(value, precision);
            }

            /// <summary>
            /// Converts a number into a human-readable string without decimal places.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsNumberNoDecimalPlaces(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                return FastConvert.ToString(value, 0);
            }

            /// <summary>
            /// Converts a number into a human-readable string with 10 decimal places.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsNumberWith10DecimalPlaces(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                return FastConvert.ToString(value, 10);
            }

            /// <summary>
            /// Converts a number into a human-readable string with 1 decimal place.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsNumberWith1DecimalPlace(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                return FastConvert.ToString(value, 1);
            }

            /// <summary>
            /// Converts a number into a human-readable string with 2 decimal places.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsNumberWith2DecimalPlaces(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                return FastConvert.ToString(value, 2);
            }

            /// <summary>
            /// Converts a number into a human-readable string with 3 decimal places.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsNumberWith3DecimalPlaces(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                return FastConvert.ToString(value, 3);
            }

            /// <summary>
            /// Converts a number into a human-readable string with 4 decimal places.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsNumberWith4DecimalPlaces(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                return FastConvert.ToString(value, 4);
            }

            /// <summary>
            /// Converts a raw angle value into a human-readable string.
            /// </summary>
            /// <param name="val">
            /// The angle value.
            /// </param>
            /// <param name="showAbbreviation">
            /// Indicates whether to show the abbreviation for the angle
            /// </param>
            /// <returns>
            /// The angle value as human-readable string.
            /// </returns>
            public string AsRawAngle(double val, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return RawAngle.ToString(val, this.model.ProjectSettings.UnitSettings.AngularUnit, this.model.ProjectSettings.UnitSettings.AngularUnitPrecision, showAbbreviation);
            }

            public string AsRawAngle(double val, int precision, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                // Same fallback as in AsAngle: a precision outside 0 to 15 uses the project
                // precision.
                int effectivePrecision = precision;
                if (precision < 0 || precision > 15)
                {
                    effectivePrecision = this.model.ProjectSettings.UnitSettings.AngularUnitPrecision;
                }

                return RawAngle.ToString(val, this.model.ProjectSettings.UnitSettings.AngularUnit, effectivePrecision, showAbbreviation);
            }

            public string AsRawAngle(double val, AngularUnit unit, int precision, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return RawAngle.ToString(val, unit, precision, showAbbreviation);
            }

            /// <summary>
            /// Converts the angle value to degreess
            /// </summary>
            /// <param name="val">
            /// The angle value.
            /// </param>
            /// <returns>
            /// Value of angle in degrees.
            /// </returns>
            public string AsRawAngleDegreesOnly(double val)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                // the raw angle value in degree
                return FastConvert.ToString((int)System.Math.Round(new RawAngle(val).ConvertTo(AngularUnit.DecimalDMS), 0), 0);
            }

            public string AsRelationalDistance(double val, LinearUnit distanceUnit, int distanceUnitPrecision, bool showAbbreviation = false, MathNumberFormat numberFormat = null)
            {
                if (numberFormat == null)
                {
                    numberFormat = MathNumberFormat.Default;
                }

                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }
                return val.ToRelationalDistanceString(distanceUnit, distanceUnitPrecision, showAbbreviation);
            }
            
            /// <summary>
            /// Converts a number into a human-readable string with the specified precision.
            /// </summary>
            /// <param name="value">
            /// The number value.
            /// </param>
            /// <returns>
            /// The number as human-readable string.
            /// </returns>
            public string AsScaleFactor(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                // Scale factors are printed with 12 decimals, because they differ from 1 only in
                // the far places.
                return FastConvert.ToString(value, 12);
            }

            /// <summary>
            /// The as slope.
            /// </summary>
            /// <param name="val">
            /// The val.
            /// </param>
            /// <param name="slopeUnit">
            /// The slope unit.
            /// </param>
            /// <param name="unitPrecision">
            /// The slope unit precision.
            /// </param>
            /// <param name="angularUnit">
            /// The angular Unit.
            /// </param>
            /// <param name="showAbbreviation">
            /// The show abbreviation.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsSlope(double val, SlopeUnit slopeUnit, int unitPrecision, AngularUnit angularUnit, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return val.ToSlopeString(slopeUnit, unitPrecision, angularUnit, showAbbreviation);
            }

            /// <summary>
            /// The as temperature.
            /// </summary>
            /// <param name="value">
            /// The value.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsTemperature(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    return NoneValue;
                }

                return Math.Units.Temperature.ToString(value, this.model.ProjectSettings.UnitSettings.TemperatureUnit, this.model.ProjectSettings.UnitSettings.TemperatureUnitPrecision);
            }

            /// <summary>
            /// The as text.
            /// </summary>
            /// <param name="value">
            /// The value.
            /// </param>
            /// <returns>
            /// The <see cref="string"/>.
            /// </returns>
            public string AsText(string value)
            {
                // Null and empty text both print "-".
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }

                return NoneValue;
            }

            /// <summary>
            /// The as time span.
            /// </summary>
            /// <param name="timeSpan">
            /// The time span.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsTimeSpan(TimeSpan timeSpan)
            {
                return this.timeSpanFormatter.ToString(timeSpan);
            }

            /// <summary>
            /// The as time span.
            /// </summary>
            /// <param name="timeSpan">
            /// The time span.
            /// </param>
            /// <param name="timeSpanFormat">
            /// The time span format.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsTimeSpan(TimeSpan timeSpan, TimeSpanFormat timeSpanFormat)
            {
                return this.timeSpanFormatter.ToString(timeSpan, timeSpanFormat);
            }

            /// <summary>
            /// The as volume.
            /// </summary>
            /// <param name="val">
            /// The val.
            /// </param>
            /// <param name="showAbbreviation">
            /// The show abbreviation.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            [Obsolete("Use AsVolume(double, VolumeUnit, int, bool)")]
            public string AsVolume(double val, bool showAbbreviation = false)
            {
                return this.AsVolume(val, this.model.ProjectSettings.UnitSettings.VolumeUnit, this.model.ProjectSettings.UnitSettings.VolumeUnitPrecision, showAbbreviation);
            }

            /// <summary>
            /// The as volume.
            /// </summary>
            /// <param name="val">
            /// The val.
            /// </param>
            /// <param name="volumeUnit">
            /// The volume unit.
            /// </param>
            /// <param name="volumeUnitPrecision">
            /// The volume unit precision.
            /// </param>
            /// <param name="showAbbreviation">
            /// The show abbreviation.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsVolume(double val, VolumeUnit volumeUnit, int volumeUnitPrecision, bool showAbbreviation = false)
            {
                if (double.IsNaN(val) || double.IsInfinity(val))
                {
                    return NoneValue;
                }

                return Math.Units.Volume.ToString(val, volumeUnit, volumeUnitPrecision, showAbbreviation);
            }

            /// <summary>
            /// The formats a boolean value a human-readable string that is either "yes" or "no".
            /// </summary>
            /// <param name="value">
            /// The value.
            /// </param>
            /// <returns>
            /// A string representation of the input.
            /// </returns>
            public string AsYesNo(bool value)
            {
                return value ? Properties.Resources.FormatHelper_Yes : Properties.Resources.FormatHelper_No;
            }

            /// <summary>
            /// Gets the leap seconds for the passed <see cref="DateTime"/> value.
            /// </summary>
            /// <param name="dateTime">
            /// The date time value.
            /// </param>
            /// <returns>
            /// The leap seconds.
            /// </returns>
            public string GetLeapSeconds(DateTime? dateTime)
            {
                // A null date, or one whose modified Julian date is outside the GPS table, gives
                // "-".
                if (dateTime.HasValue)
                {
                    var mjd = Alrinor.Sprout.Math.Units.Conversion.DateTimeToModifiedJulianDate(dateTime.Value);
                    if (GPSTime.IsValidModifiedJulianDate(mjd))
                    {
                        return this.AsNumberNoDecimalPlaces(GPSTime.GetLeapSeconds(mjd));
                    }
                }

                return NoneValue;
            }

            public Json.JsonContext NewJsonContext()
            {
                return new Json.JsonContext();
            }
        }

        /// <summary>
        /// The traverse helper.
        /// </summary>
        public class TraverseHelper
        {
            /// <summary>
            /// The none value.
            /// </summary>
            public const string NoneValue = "-";

            /// <summary>
            /// The model.
            /// </summary>
            private readonly TemplateModel model;

            /// <summary>
            /// Traverse helpers return NaN for missing inputs so that report cells can print "-".
            /// </summary>
            public TraverseHelper(TemplateModel model)
            {
                if (model == null)
                {
                    throw new ArgumentNullException("model");
                }

                this.model = model;
            }

            public string UnknownTraverseSetup
            {
                get { return Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_TraverseSetup; }
            }

            /// <summary>
            /// Calculates the absolute difference delta for the ordinate (first).
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <returns>
            /// The difference value.
            /// </returns>
            public double CalculateAbsoluteDifferenceDeltaOrdinateFirst(ITPSTraverseSetup traverseSetup, ITPSTraverseApplication tpsTraverseApplication)
            {
                // This is the source position minus the preliminary position in the first
                // ordinate. The ordinate provider decides which axis counts as first for the
                // application's data source.
                if (traverseSetup?.InstrumentSetup == null || traverseSetup.Result == null)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                return this.model.OrdinateProvider.GetFirstValue(dataSource, traverseSetup.InstrumentSetup.SourcePosition) - this.model.OrdinateProvider.GetFirstValue(dataSource, traverseSetup.Result.PreliminaryPosition);
            }

            /// <summary>
            /// Calculates the absolute difference delta for the ordinate (second).
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <returns>
            /// The difference value.
            /// </returns>
            public double CalculateAbsoluteDifferenceDeltaOrdinateSecond(ITPSTraverseSetup traverseSetup, ITPSTraverseApplication tpsTraverseApplication)
            {
                if (traverseSetup?.InstrumentSetup == null || traverseSetup.Result == null)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                return this.model.OrdinateProvider.GetSecondValue(dataSource, traverseSetup.InstrumentSetup.SourcePosition) - this.model.OrdinateProvider.GetSecondValue(dataSource, traverseSetup.Result.PreliminaryPosition);
            }

            /// <summary>
            /// Calculates the absolute difference delta for the ordinate (third).
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <returns>
            /// The difference value.
            /// </returns>
            public double CalculateAbsoluteDifferenceDeltaOrdinateThird(ITPSTraverseSetup traverseSetup, ITPSTraverseApplication tpsTraverseApplication)
            {
                if (traverseSetup?.InstrumentSetup == null || traverseSetup.Result == null)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                return this.model.OrdinateProvider.GetThirdValue(dataSource, traverseSetup.InstrumentSetup.SourcePosition) - this.model.OrdinateProvider.GetThirdValue(dataSource, traverseSetup.Result.PreliminaryPosition);
            }

            /// <summary>
            /// Calculates the adjusted setup azimuth.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The azimuth.
            /// </returns>
            public double CalculateAdjustedSetupAzimuth(ITPSTraverseSetup traverseSetup)
            {
                // Both ends are resolved through the highest display technical point, so the
                // azimuth uses the shown coordinates rather than the raw measurement targets.
                var lookupCacheRule = this.model.Content.AbstractPointToHighestDisplayTechnicalPoint;
                var fromPoint = traverseSetup.StationSource?.AbstractPoint;
                var toPoint = traverseSetup.Foresight?.TargetAbstractPoint();

                if (fromPoint == null || toPoint == null)
                {
                    return double.NaN;
                }

                var fromTechnicalPoint = lookupCacheRule[fromPoint];
                var toTechnicalPoint = lookupCacheRule[toPoint];

                if (fromTechnicalPoint == null || toTechnicalPoint == null)
                {
                    return double.NaN;
                }

                return Geomatics.Math.Numerics.ComputeAzimuth(fromTechnicalPoint.Position, toTechnicalPoint.Position);
            }

            /// <summary>
            /// Calculates the reduced setup azimuth.
            /// </summary>
            /// <param name="appl">
            /// The appl.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The azimuth.
            /// </returns>
            public double CalculateReducedSetupAzimuth(ITPSTraverseApplication appl, ITPSTraverseSetup traverseSetup)
            {
                // The setup is matched by point id, so the first setup with that id is used when
                // ids repeat.
                if (appl == null || traverseSetup?.InstrumentSetup == null || appl.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var traverseSetupToCalculate = appl.TraverseSetups.Find(ts => ts.InstrumentSetup != null && string.Equals(ts.PointId(), traverseSetup.InstrumentSetup.PointId()));
                if (traverseSetupToCalculate?.Result == null)
                {
                    return double.NaN;
                }

                var startAzimuth = this.CalculateStartAzimuth(appl);
                if (double.IsNaN(startAzimuth))
                {
                    return double.NaN;
                }

                // Starting from the start azimuth, each setup's angle up to and including the
                // matched one is added, together with its preliminary angle correction.
                double hzAngleSum = 0.0;
                double angleCorrectionSum = 0.0;
                var index = appl.TraverseSetups.IndexOf(traverseSetupToCalculate);

                for (int idx = 0; idx <= index; idx++)
                {
                    var ts = appl.TraverseSetups[idx];
                    var hzAngle = this.CalculatePreliminarySetupHzAngle(ts);
                    // A single setup without a foresight or backsight makes the whole chain NaN,
                    // because later azimuths depend on it.
                    if (double.IsNaN(hzAngle))
                    {
                        return double.NaN;
                    }
                    
                    // From the second setup on, a half turn is added, so each leg continues from
                    // the reverse direction of the previous one.
                    if (idx > 0)
                    {
                        hzAngle += System.Math.PI;
                    }

                    // Angles are summed as returned by ToValue for gon. Setups without a
                    // correction contribute zero to the correction sum.
                    hzAngleSum += Math.Units.Angle.ToValue(hzAngle, AngularUnit.Grads);

                    if (ts.Result != null && !double.IsNaN(ts.Result.PreliminaryAngleCorrection))
                    {
                        angleCorrectionSum += ts.Result.PreliminaryAngleCorrection;
                    }
                }

                return startAzimuth + hzAngleSum + angleCorrectionSum;
            }

            /// <summary>
            /// Calculates the adjusted setup horizontal angle.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The horizontal angle.
            /// </returns>
            public double CalculateAdjustedSetupHzAngle(ITPSTraverseSetup traverseSetup)
            {
                // The correction is added only when the result exists and holds a number.
                // Otherwise the plain foresight-minus-backsight angle is returned.
                if (traverseSetup?.Foresight == null || traverseSetup?.Backsight == null)
                {
                    return double.NaN;
                }

                var hzAngleDiff = new Angle(traverseSetup.Foresight.HorizontalAngle).Subtract(traverseSetup.Backsight.HorizontalAngle);
                if (traverseSetup.Result != null && !double.IsNaN(traverseSetup.Result.PreliminaryAngleCorrection))
                {
                    return hzAngleDiff.Add(traverseSetup.Result.PreliminaryAngleCorrection).Value;
                }
                else
                {
                    return hzAngleDiff.Value;
                }
            }

            /// <summary>
            /// Calculates the backsight maximum delta slope distance.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The BS maximum slope distance difference.
            /// </returns>
            public double CalculateBSMaxDeltaSlopeDistance(ITPSTraverseSetup traverseSetup)
            {
                if (traverseSetup == null)
                {
                    return double.NaN;
                }

                if (!(traverseSetup.Backsight is ITPSReducedMeasurement tpsReducedMeasurement))
                {
                    return double.NaN;
                }

                Dictionary<IMeasurement, Geomatics.Tps.MeasurementResiduals> residuals;
                // This re-reduces the backsight's individual readings only to obtain their
                // residuals. The largest slope-distance residual is returned.
                Geomatics.Tps.TPSReducedNumerics.ReduceMeasurements(tpsReducedMeasurement.Measurements, out residuals);

                return residuals.Max(t => t.Value.SlopeDistance);
            }

            /// <summary>
            /// Calculates the delta horizontal angle.
            /// </summary>
            /// <param name="tpsMeasurement">
            /// The TPS measurement.
            /// </param>
            /// <param name="tpsReducedMeasurement">
            /// The TPS reduced measurement.
            /// </param>
            /// <returns>
            /// The delta Hz.
            /// </returns>
            public double CalculateDeltaHz(ITPSMeasurement tpsMeasurement, ITPSReducedMeasurement tpsReducedMeasurement)
            {
                if (double.IsNaN(tpsMeasurement.HorizontalAngle) || double.IsNaN(tpsReducedMeasurement.HorizontalAngle))
                {
                    return double.NaN;
                }

                // Face-two readings are converted to face one before comparing, so a face change
                // does not show up as a half-turn difference.
                if (tpsMeasurement.IsFace2())
                {
                    return Math.Units.Angle.RelativeDifferenceWithSign(tpsReducedMeasurement.HorizontalAngle, Geomatics.Tps.Numerics.HorizontalAngleToFaceOne(tpsMeasurement.HorizontalAngle));
                }

                return Math.Units.Angle.RelativeDifferenceWithSign(tpsReducedMeasurement.HorizontalAngle, tpsMeasurement.HorizontalAngle);
            }

            /// <summary>
            /// Calculates the delta slope distance.
            /// </summary>
            /// <param name="tpsMeasurement">
            /// The TPS measurement.
            /// </param>
            /// <param name="tpsReducedMeasurement">
            /// The TPS reduced measurement.
            /// </param>
            /// <returns>
            /// The difference sd.
            /// </returns>
            public double CalculateDeltaSlopeDistance(ITPSMeasurement tpsMeasurement, ITPSReducedMeasurement tpsReducedMeasurement)
            {
                if (double.IsNaN(tpsMeasurement.SlopeDistance) || double.IsNaN(tpsReducedMeasurement.SlopeDistance))
                {
                    return double.NaN;
                }

                return tpsMeasurement.SlopeDistance - tpsReducedMeasurement.SlopeDistance;
            }

            /// <summary>
            /// Calculates the delta vertical angle.
            /// </summary>
            /// <param name="tpsMeasurement">
            /// The TPS measurement.
            /// </param>
            /// <param name="tpsReducedMeasurement">
            /// The TPS reduced measurement.
            /// </param>
            /// <returns>
            /// The delta V.
            /// </returns>
            public double CalculateDeltaV(ITPSMeasurement tpsMeasurement, ITPSReducedMeasurement tpsReducedMeasurement)
            {
                if (double.IsNaN(tpsMeasurement.VerticalAngle) || double.IsNaN(tpsReducedMeasurement.VerticalAngle))
                {
                    return double.NaN;
                }

                if (tpsMeasurement.IsFace2())
                {
                    return Math.Units.Angle.RelativeDifferenceWithSign(tpsReducedMeasurement.VerticalAngle, Geomatics.Tps.Numerics.VerticalAngleToFaceOne(tpsMeasurement.VerticalAngle));
                }

                return Math.Units.Angle.RelativeDifferenceWithSign(tpsReducedMeasurement.VerticalAngle, tpsMeasurement.VerticalAngle);
            }

            /// <summary>
            /// Calculates the departure correction.
            /// </summary>
            /// <param name="previousTraverseSetup">
            /// The previous TPS traverse setup.
            /// </param>
            /// <param name="currentTraverseSetup">
            /// The current TPS traverse setup.
            /// </param>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateDepartureCorrection(ITPSTraverseSetup previousTraverseSetup, ITPSTraverseSetup currentTraverseSetup, ITPSTraverseApplication tpsTraverseApplication)
            {
                // This is the adjusted difference in the first ordinate between the two setups
                // minus the preliminary departure of the current setup. For example, with adjusted
                // values 100.020 and 50.000 and a departure of 50.015, the result is 0.005.
                if (previousTraverseSetup?.Result?.PreliminaryPosition == null)
                {
                    return double.NaN;
                }

                if (currentTraverseSetup?.Result?.PreliminaryPosition == null)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                return this.model.OrdinateProvider.GetFirstValue(dataSource, currentTraverseSetup.Result.AdjustedPoint.Position) - this.model.OrdinateProvider.GetFirstValue(dataSource, previousTraverseSetup.Result.AdjustedPoint.Position) - currentTraverseSetup.Result.PreliminaryDeparture;
            }

            /// <summary>
            /// Calculates the end azimuth.
            /// </summary>
            /// <param name="tpsTraverseApplication">
            /// The TPS traverse application.
            /// </param>
            /// <returns>
            /// The azimuth.
            /// </returns>
            public double CalculateEndAzimuth(ITPSTraverseApplication tpsTraverseApplication)
            {
                if (tpsTraverseApplication == null)
                {
                    return double.NaN;
                }

                // A stored end azimuth takes priority. Only when it is NaN is a value derived from
                // the last setup and its foresight point.
                if (!double.IsNaN(tpsTraverseApplication.EndAzimuth))
                {
                    return tpsTraverseApplication.EndAzimuth;
                }

                var traverseSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();
                if (traverseSetup?.InstrumentSetup?.Position() == null || traverseSetup.Foresight?.Target == null || string.IsNullOrEmpty(traverseSetup.Foresight.Target.PointId()))
                {
                    return double.NaN;
                }

                var technicalPoint = this.model.Content.AbstractPointToHighestTechnicalPoint[traverseSetup.Foresight.TargetAbstractPoint()];
                if (technicalPoint?.Position == null)
                {
                    return double.NaN;
                }

                double _;
                double zenith;
                if (Geomatics.Math.Numerics.ComputeAzimuthDistanceZenith(traverseSetup.InstrumentSetup.Position(), technicalPoint.Position, out _, out zenith, out double __))
                {
                    return zenith;
                }

                return double.NaN;
            }

            /// <summary>
            /// Calculates the foresight maximum delta slope distance.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The FS maximum slope distance difference.
            /// </returns>
            public double CalculateFSMaxDeltaSlopeDistance(ITPSTraverseSetup traverseSetup)
            {
                if (traverseSetup == null)
                {
                    return double.NaN;
                }

                if (!(traverseSetup.Foresight is ITPSReducedMeasurement tpsReducedMeasurement))
                {
                    return double.NaN;
                }

                Dictionary<IMeasurement, Geomatics.Tps.MeasurementResiduals> residuals;
                Geomatics.Tps.TPSReducedNumerics.ReduceMeasurements(tpsReducedMeasurement.Measurements, out residuals);

                return residuals.Max(t => t.Value.SlopeDistance);
            }

            /// <summary>
            /// Calculates the Helmert 2D origin delta for the ordinate (first).
            /// </summary>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateHelmert2DOriginDeltaOrdinateFirst(ITPSTraverseApplication tpsTraverseApplication, ITPSTraverseSetup traverseSetup)
            {
                // The matched setup and the one after it are compared. The last setup has no
                // successor, so it gives NaN.
                if (tpsTraverseApplication == null || traverseSetup == null || tpsTraverseApplication.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var pointId = traverseSetup.InstrumentSetup.TechnicalPoint.PointId();

                int index = 0;
                for (; index < tpsTraverseApplication.TraverseSetups.Count; index++)
                {
                    var instrumentPointId = tpsTraverseApplication.TraverseSetups[index].InstrumentSetup.TechnicalPoint.PointId();
                    if (pointId.Equals(instrumentPointId))
                    {
                        break;
                    }
                }

                if (index + 1 == tpsTraverseApplication.TraverseSetups.Count)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                var prevTraverseSetup = tpsTraverseApplication.TraverseSetups[index];
                var nextTraverseSetup = tpsTraverseApplication.TraverseSetups[index + 1];

                return this.model.OrdinateProvider.GetFirstValue(dataSource, nextTraverseSetup.Result.PreliminaryPosition) - this.model.OrdinateProvider.GetFirstValue(dataSource, prevTraverseSetup.Result.PreliminaryPosition);
            }

            /// <summary>
            /// Calculates the Helmert 2D origin delta for the ordinate (second).
            /// </summary>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateHelmert2DOriginDeltaOrdinateSecond(ITPSTraverseApplication tpsTraverseApplication, ITPSTraverseSetup traverseSetup)
            {
                if (tpsTraverseApplication == null || traverseSetup == null || tpsTraverseApplication.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var pointId = traverseSetup.InstrumentSetup.TechnicalPoint.PointId();

                int index = 0;
                for (; index < tpsTraverseApplication.TraverseSetups.Count; index++)
                {
                    var instrumentPointId = tpsTraverseApplication.TraverseSetups[index].InstrumentSetup.TechnicalPoint.PointId();
                    if (pointId.Equals(instrumentPointId))
                    {
                        break;
                    }
                }

                if (index + 1 == tpsTraverseApplication.TraverseSetups.Count)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                var prevTraverseSetup = tpsTraverseApplication.TraverseSetups[index];
                var nextTraverseSetup = tpsTraverseApplication.TraverseSetups[index + 1];

                return this.model.OrdinateProvider.GetSecondValue(dataSource, nextTraverseSetup.Result.PreliminaryPosition) - this.model.OrdinateProvider.GetSecondValue(dataSource, prevTraverseSetup.Result.PreliminaryPosition);
            }

            /// <summary>
            /// Calculates the Helmert 2D origin delta for the ordinate (third).
            /// </summary>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateHelmert2DOriginDeltaOrdinateThird(ITPSTraverseApplication tpsTraverseApplication, ITPSTraverseSetup traverseSetup)
            {
                if (tpsTraverseApplication == null || traverseSetup == null || tpsTraverseApplication.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var pointId = traverseSetup.InstrumentSetup.TechnicalPoint.PointId();

                int index = 0;
                for (; index < tpsTraverseApplication.TraverseSetups.Count; index++)
                {
                    var instrumentPointId = tpsTraverseApplication.TraverseSetups[index].InstrumentSetup.TechnicalPoint.PointId();
                    if (pointId.Equals(instrumentPointId))
                    {
                        break;
                    }
                }

                if (index + 1 == tpsTraverseApplication.TraverseSetups.Count)
                {
                    return double.NaN;
                }

                var prevTraverseSetup = tpsTraverseApplication.TraverseSetups[index];
                var nextTraverseSetup = tpsTraverseApplication.TraverseSetups[index + 1];
                // The third ordinate uses the source positions of the instrument setups, not the
                // preliminary result positions used for the first and second ordinates.
                if (prevTraverseSetup.InstrumentSetup?.SourcePosition == null)
                {
                    return double.NaN;
                }

                if (nextTraverseSetup.InstrumentSetup?.SourcePosition == null)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                return this.model.OrdinateProvider.GetThirdValue(dataSource, nextTraverseSetup.InstrumentSetup.SourcePosition) - this.model.OrdinateProvider.GetThirdValue(dataSource, prevTraverseSetup.InstrumentSetup.SourcePosition);
            }

            /// <summary>
            /// Calculates the Helmert 2D target delta for the ordinate (first).
            /// </summary>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateHelmert2DTargetDeltaOrdinateFirst(ITPSTraverseApplication tpsTraverseApplication, ITPSTraverseSetup traverseSetup)
            {
                if (tpsTraverseApplication == null || traverseSetup == null || tpsTraverseApplication.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                // Setups are matched by the point id of their adjusted point here, not by the
                // instrument point.
                var pointId = traverseSetup.Result.AdjustedPoint.PointId();

                int index = 0;
                for (; index < tpsTraverseApplication.TraverseSetups.Count; index++)
                {
                    var instrumentPointId = tpsTraverseApplication.TraverseSetups[index].Result.AdjustedPoint.PointId();
                    if (pointId.Equals(instrumentPointId))
                    {
                        break;
                    }
                }

                if (index + 1 == tpsTraverseApplication.TraverseSetups.Count)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                var prevTraverseSetup = tpsTraverseApplication.TraverseSetups[index];
                var nextTraverseSetup = tpsTraverseApplication.TraverseSetups[index + 1];

                return this.model.OrdinateProvider.GetFirstValue(dataSource, nextTraverseSetup.InstrumentSetup.TechnicalPoint.Position) - this.model.OrdinateProvider.GetFirstValue(dataSource, prevTraverseSetup.InstrumentSetup.TechnicalPoint.Position);
            }

            /// <summary>
            /// Calculates the Helmert 2D target delta for the ordinate (second).
            /// </summary>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateHelmert2DTargetDeltaOrdinateSecond(ITPSTraverseApplication tpsTraverseApplication, ITPSTraverseSetup traverseSetup)
            {
                if (tpsTraverseApplication == null || traverseSetup == null || tpsTraverseApplication.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var pointId = traverseSetup.Result.AdjustedPoint.PointId();

                int index = 0;
                for (; index < tpsTraverseApplication.TraverseSetups.Count; index++)
                {
                    var instrumentPointId = tpsTraverseApplication.TraverseSetups[index].Result.AdjustedPoint.PointId();
                    if (pointId.Equals(instrumentPointId))
                    {
                        break;
                    }
                }

                if (index + 1 == tpsTraverseApplication.TraverseSetups.Count)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                var prevTraverseSetup = tpsTraverseApplication.TraverseSetups[index];
                var nextTraverseSetup = tpsTraverseApplication.TraverseSetups[index + 1];

                return this.model.OrdinateProvider.GetSecondValue(dataSource, nextTraverseSetup.InstrumentSetup.TechnicalPoint.Position) - this.model.OrdinateProvider.GetSecondValue(dataSource, prevTraverseSetup.InstrumentSetup.TechnicalPoint.Position);
            }

            /// <summary>
            /// Calculates the Helmert 2D target delta for the ordinate (third).
            /// </summary>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateHelmert2DTargetDeltaOrdinateThird(ITPSTraverseApplication tpsTraverseApplication, ITPSTraverseSetup traverseSetup)
            {
                if (tpsTraverseApplication == null || traverseSetup == null || tpsTraverseApplication.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var pointId = traverseSetup.Result.AdjustedPoint.PointId();

                int index = 0;
                for (; index < tpsTraverseApplication.TraverseSetups.Count; index++)
                {
                    var instrumentPointId = tpsTraverseApplication.TraverseSetups[index].Result.AdjustedPoint.PointId();
                    if (pointId.Equals(instrumentPointId))
                    {
                        break;
                    }
                }

                if (index + 1 == tpsTraverseApplication.TraverseSetups.Count)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                var prevTraverseSetup = tpsTraverseApplication.TraverseSetups[index];
                var nextTraverseSetup = tpsTraverseApplication.TraverseSetups[index + 1];

                return this.model.OrdinateProvider.GetThirdValue(dataSource, nextTraverseSetup.InstrumentSetup.TechnicalPoint.Position) - this.model.OrdinateProvider.GetThirdValue(dataSource, prevTraverseSetup.InstrumentSetup.TechnicalPoint.Position);
            }

            /// <summary>
            /// Calculates the latitude correction.
            /// </summary>
            /// <param name="previousTraverseSetup">
            /// The previous TPS traverse setup.
            /// </param>
            /// <param name="currentTraverseSetup">
            /// The current TPS traverse setup.
            /// </param>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateLatitudeCorrection(ITPSTraverseSetup previousTraverseSetup, ITPSTraverseSetup currentTraverseSetup, ITPSTraverseApplication tpsTraverseApplication)
            {
                if (previousTraverseSetup?.Result?.PreliminaryPosition == null)
                {
                    return double.NaN;
                }

                if (currentTraverseSetup?.Result?.PreliminaryPosition == null)
                {
                    return double.NaN;
                }

                var dataSource = tpsTraverseApplication.DataSource();
                return this.model.OrdinateProvider.GetSecondValue(dataSource, currentTraverseSetup.Result.AdjustedPoint.Position) - this.model.OrdinateProvider.GetSecondValue(dataSource, previousTraverseSetup.Result.AdjustedPoint.Position) - currentTraverseSetup.Result.PreliminaryLatitude;
            }

            /// <summary>
            /// Calculates the preliminary setup azimuth.
            /// </summary>
            /// <param name="appl">
            /// The appl.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The azimuth.
            /// </returns>
            public double CalculatePreliminarySetupAzimuth(ITPSTraverseApplication appl, ITPSTraverseSetup traverseSetup)
            {
                // The setup angles are chained as in CalculateReducedSetupAzimuth, but without
                // angle corrections.
                if (appl == null || traverseSetup?.InstrumentSetup == null || appl.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var traverseSetupToCalculate = appl.TraverseSetups.Find(ts => ts.InstrumentSetup != null && string.Equals(ts.PointId(), traverseSetup.InstrumentSetup.PointId()));
                if (traverseSetupToCalculate == null)
                {
                    return double.NaN;
                }

                var startAzimuth = this.CalculateStartAzimuth(appl);
                if (double.IsNaN(startAzimuth))
                {
                    return double.NaN;
                }

                double hzAngleSum = 0.0;
                var index = appl.TraverseSetups.IndexOf(traverseSetupToCalculate);
                for (int idx = 0; idx <= index; idx++)
                {
                    var ts = appl.TraverseSetups[idx];
                    var hzAngle = this.CalculatePreliminarySetupHzAngle(ts);
                    if (double.IsNaN(hzAngle))
                    {
                        return double.NaN;
                    }
                  
                    if (idx > 0)
                    {
                        hzAngle += System.Math.PI;
                    }

                    hzAngleSum += Math.Units.Angle.ToValue(hzAngle, AngularUnit.Grads);
                }

                // The summed value is passed through ToValue for gon a second time before it is
                // added to the start azimuth.
                startAzimuth += Math.Units.Angle.ToValue(hzAngleSum, AngularUnit.Grads);

                return startAzimuth;
            }

            /// <summary>
            /// Calculates the preliminary setup horizontal angle.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The horizontal angle.
            /// </returns>
            public double CalculatePreliminarySetupHzAngle(ITPSTraverseSetup traverseSetup)
            {
                if (traverseSetup?.Foresight == null || traverseSetup.Backsight == null)
                {
                    return double.NaN;
                }

                // The foresight direction minus the backsight direction gives the angle turned at
                // this setup.
                var hzAngleDiff = new Angle(traverseSetup.Foresight.HorizontalAngle).Subtract(traverseSetup.Backsight.HorizontalAngle);

                return hzAngleDiff.Value;
            }

            /// <summary>
            /// The calculate relative difference delta for the ordinate (third).
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <param name="tpsTraverseApplication">
            /// The tps traverse application.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double CalculateRelativeDifferenceDeltaOrdinateThird(ITPSTraverseSetup traverseSetup, ITPSTraverseApplication tpsTraverseApplication)
            {
                if (traverseSetup?.Result?.PreliminaryPosition == null)
                {
                    return double.NaN;
                }
                
                var dataSource = tpsTraverseApplication.DataSource();
                return this.model.OrdinateProvider.GetThirdValue(dataSource, traverseSetup.Result.AdjustedPoint.Position) - this.model.OrdinateProvider.GetThirdValue(dataSource, traverseSetup.Result.PreliminaryPosition);
            }

            /// <summary>
            /// Calculates the start azimuth.
            /// </summary>
            /// <param name="traverseApplication">
            /// The TPS traverse application.
            /// </param>
            /// <returns>
            /// The azimuth.
            /// </returns>
            public double CalculateStartAzimuth(ITPSTraverseApplication traverseApplication)
            {
                if (traverseApplication == null)
                {
                    return double.NaN;
                }

                // A stored start azimuth takes priority. Otherwise the azimuth from the first
                // setup to its backsight is computed.
                if (!double.IsNaN(traverseApplication.StartAzimuth))
                {
                    return traverseApplication.StartAzimuth;
                }

                var traverseSetup = traverseApplication.TraverseSetups.FirstOrDefault();
                if (traverseSetup?.InstrumentSetup?.Position() == null || traverseSetup.Backsight?.Target == null || string.IsNullOrEmpty(traverseSetup.Backsight.Target.PointId()))
                {
                    return double.NaN;
                }

                ITechnicalPoint technicalPoint = null;
                
                // A configured start backsight point from the library wins over the backsight's
                // own target. The target's highest technical point is used only when no library
                // point is found.
                if (!string.IsNullOrEmpty(traverseApplication.Parameter?.StartBacksightPoint))
                {
                    technicalPoint = this.model.Content.LibraryTechnicalPoints.Find(traverseApplication.Parameter.StartBacksightPoint);
                }
                
                if (technicalPoint == null)
                {
                    technicalPoint = this.model.Content.AbstractPointToHighestTechnicalPoint[traverseSetup.Backsight.TargetAbstractPoint()];
                }
                
                if (technicalPoint?.Position == null)
                {
                    return double.NaN;
                }

                return Geomatics.Math.Numerics.ComputeAzimuth(traverseSetup.InstrumentSetup.Position(), technicalPoint.Position);
            }

            /// <summary>
            /// Gets the setup delta departure.
            /// </summary>
            /// <param name="appl">
            /// The appl.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The departure.
            /// </returns>
            public double GetSetupDeltaDeparture(ITPSTraverseApplication appl, ITPSTraverseSetup traverseSetup)
            {
                if (appl == null || traverseSetup?.InstrumentSetup == null || appl.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                // Setups are matched by abstract point id, so different technical points of the
                // same point match each other.
                var id = traverseSetup.InstrumentSetup.TechnicalPoint.AbstractPoint.Id(); // is the current point

                int index = 0; // get the index of the current point in point list
                for (; index < appl.TraverseSetups.Count; index++)
                {
                    var instrumentSetupId = appl.TraverseSetups[index].InstrumentSetup?.TechnicalPoint.AbstractPoint.Id();
                    if (id.Equals(instrumentSetupId))
                    {
                        break;
                    }
                }

                var idx = index;
                // The last setup wraps to the first one, so a closing leg back to the start also
                // gets a value.
                var next = index.Equals(appl.TraverseSetups.Count - 1) ? 0 : index + 1; // set the next index for diffrence calculation

                var currentInstrumentSetup = appl.TraverseSetups[idx];
                var nextInstrumentSetup = appl.TraverseSetups[next];

                return this.CalculateDepartureCorrection(currentInstrumentSetup, nextInstrumentSetup, appl);
            }

            /// <summary>
            /// Gets the setup delta latitude.
            /// </summary>
            /// <param name="appl">
            /// The appl.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The latitude.
            /// </returns>
            public double GetSetupDeltaLatitude(ITPSTraverseApplication appl, ITPSTraverseSetup traverseSetup)
            {
                if (appl == null || traverseSetup?.InstrumentSetup == null || appl.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var id = traverseSetup.InstrumentSetup.TechnicalPoint.AbstractPoint.Id(); // is the current point

                int index = 0; // get the index of the current point in point list
                for (; index < appl.TraverseSetups.Count; index++)
                {
                    var instrumentSetupId = appl.TraverseSetups[index].InstrumentSetup?.TechnicalPoint.AbstractPoint.Id();
                    if (id.Equals(instrumentSetupId))
                    {
                        break;
                    }
                }

                var idx = index;
                var next = index.Equals(appl.TraverseSetups.Count - 1) ? 0 : index + 1; // set the next index for diffrence calculation

                var currentInstrumentSetup = appl.TraverseSetups[idx];
                var nextInstrumentSetup = appl.TraverseSetups[next];

                return this.CalculateLatitudeCorrection(currentInstrumentSetup, nextInstrumentSetup, appl);
            }

            /// <summary>
            /// Gets the setup departure.
            /// </summary>
            /// <param name="appl">
            /// The appl.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The departure.
            /// </returns>
            public double GetSetupDeparture(ITPSTraverseApplication appl, ITPSTraverseSetup traverseSetup)
            {
                if (appl == null || traverseSetup?.InstrumentSetup == null || appl.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var id = traverseSetup.InstrumentSetup?.TechnicalPoint.AbstractPoint.Id(); // is the current point

                int index = 0; // get the index of the current point in point list
                for (; index < appl.TraverseSetups.Count; index++)
                {
                    var instrumentSetupId = appl.TraverseSetups[index].InstrumentSetup?.TechnicalPoint.AbstractPoint.Id();
                    if (id.Equals(instrumentSetupId))
                    {
                        break;
                    }
                }

                // The departure is taken from the setup after the matched one, with the last
                // wrapping to the first, because each setup's result holds the leg that leads into
                // it.
                var idx = index.Equals(appl.TraverseSetups.Count - 1) ? 0 : index + 1;
                return appl.TraverseSetups[idx]?.Result?.PreliminaryDeparture ?? double.NaN;
            }

            /// <summary>
            /// Gets the setup foresight height difference, for signed value use AdjustedHeightDifference.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double GetSetupForesightHeightDifference(ITPSTraverseSetup traverseSetup)
            {
                if (!(traverseSetup?.Foresight is ITPSReducedMeasurement tpsMeasurement))
                {
                    return double.NaN;
                }

                // The instrument height minus the reflector height plus the vertical distance
                // gives an unsigned-direction difference, as the summary notes.
                return (traverseSetup.InstrumentSetup.InstrumentHeight - tpsMeasurement.ReflectorHeight()) + tpsMeasurement.VerticalDistance;
            }

            /// <summary>
            /// Gets the setup foresight horizontal distance.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The difference.
            /// </returns>
            public double GetSetupForesightHorizontalDistance(ITPSTraverseSetup traverseSetup)
            {
                return (traverseSetup?.Foresight as ITPSReducedMeasurement)?.HorizontalDistance ?? double.NaN;
            }

            /// <summary>
            /// Gets the setup foresight latitude.
            /// </summary>
            /// <param name="appl">
            /// The appl.
            /// </param>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// The <see cref="double"/>.
            /// </returns>
            public double GetSetupLatitudeAsString(ITPSTraverseApplication appl, ITPSTraverseSetup traverseSetup)
            {
                if (appl == null || traverseSetup?.InstrumentSetup == null || appl.TraverseSetups.Count == 0)
                {
                    return double.NaN;
                }

                var id = traverseSetup.InstrumentSetup.TechnicalPoint.AbstractPoint.Id(); // is the current point

                int index = 0; // get the index of the current point in the list
                for (; index < appl.TraverseSetups.Count; index++)
                {
                    var instrumentSetupId = appl.TraverseSetups[index].InstrumentSetup?.TechnicalPoint.AbstractPoint.Id();
                    if (id.Equals(instrumentSetupId))
                    {
                        break;
                    }
                }

                var idx = index.Equals(appl.TraverseSetups.Count - 1) ? 0 : index + 1;
                return appl.TraverseSetups[idx]?.Result?.PreliminaryLatitude ?? double.NaN;
            }

            /// <summary>
            /// Gets the technique for a Traverse Application.
            /// </summary>
            /// <param name="traverse">
            /// The traverse.
            /// </param>
            /// <returns>
            /// The <see cref="string"/>.
            /// </returns>
            public string GetTechnique(ITPSTraverseApplication traverse)
            {
                // The closed loop test needs only point ids. The other techniques depend on which
                // end points have a control role.
                var helper = this.model.Content.AbstractPointToHighestTechnicalPoint;
                var setups = traverse?.TraverseSetups;

                if (setups == null || setups.Count == 0)
                {
                    return NoneValue;
                }

                var firstSetup = setups.First();
                var firstTargetPointId = firstSetup?.InstrumentSetup.TechnicalPoint.PointId();
                if (firstTargetPointId == null)
                {
                    return NoneValue;
                }

                var lastSetup = setups.Last();
                var lastTargetPointId = lastSetup?.InstrumentSetup.TechnicalPoint.PointId();
                if (lastTargetPointId == null)
                {
                    return NoneValue;
                }

                var lastBackSightPointId = firstSetup.Backsight.TargetPointId();
                var lastForeSightPointId = lastSetup.Foresight.TargetPointId();
                if (lastForeSightPointId != null && lastBackSightPointId != null)
                {
                    // The traverse counts as a closed loop when it ends on its own start point, or
                    // when its last setup is the first backsight point.
                    if (firstTargetPointId.Equals(lastForeSightPointId) || lastTargetPointId.Equals(lastBackSightPointId))
                    {
                        return Properties.Resources.TraverseTechnique_ClosedLoop;
                    }

                    // Technique is classified only when the first setup is a control point;
                    // otherwise the result is "-". Role checks go through the highest technical
                    // point of each abstract point.
                    var fistSetupIsControl = helper[firstSetup.InstrumentSetup.TechnicalPoint.AbstractPoint].PointRole.IsControl();
                    if (fistSetupIsControl)
                    {
                        var lastSetupIsControl = helper[lastSetup.InstrumentSetup.TechnicalPoint.AbstractPoint].PointRole.IsControl();
                        var firstBackSightIsControl = helper[firstSetup.Backsight.TargetAbstractPoint()].PointRole.IsControl();
                        var lastForceSightIsControl = helper[lastSetup.Foresight.TargetAbstractPoint()].PointRole.IsControl();

                        // A control backsight, last setup and last foresight close the traverse in
                        // both position and angle. Without a control last foresight there is no
                        // angular closure.
                        if (firstBackSightIsControl && lastSetupIsControl && lastForceSightIsControl)
                        {
                            if (!firstTargetPointId.Equals(lastForeSightPointId) && !lastTargetPointId.Equals(lastBackSightPointId))
                            {
                                return Properties.Resources.TraverseTechnique_ClosedInPosition;
                            }
                        }
                        else if (firstBackSightIsControl && lastSetupIsControl && !lastForceSightIsControl)
                        {
                            if (!firstTargetPointId.Equals(lastForeSightPointId) && !lastTargetPointId.Equals(lastBackSightPointId))
                            {
                                return Properties.Resources.TraverseTechnique_ClosedInPositionWithoutAngularClosure;
                            }
                        }
                        else if (firstBackSightIsControl && !lastSetupIsControl && !lastForceSightIsControl)
                        {
                            return Properties.Resources.TraverseTechnique_OpenTraverseFlying;
                        }
                        else if ((!firstBackSightIsControl && !lastSetupIsControl && lastForceSightIsControl) ||
                                    (!firstBackSightIsControl && lastSetupIsControl && !lastForceSightIsControl))
                        {
                            return Properties.Resources.TraverseTechnique_MinimalyConstrained;
                        }
                    }
                }

                return NoneValue;
            }

            /// <summary>
            /// Determines whether the is TPS Traverse Setup AngleTolerance is met or not.
            /// </summary>
            /// <param name="traverseSetup">
            /// The traverse setup.
            /// </param>
            /// <returns>
            /// True if the angle tolerance is met.
            /// </returns>
            public bool IsSetupAngleToleranceMet(ITPSTraverseSetup traverseSetup)
            {
                var foreSight = traverseSetup?.Foresight as ITPSReducedMeasurement;
                if (foreSight == null)
                {
                    return false;
                }

                var backSight = traverseSetup.Backsight as ITPSReducedMeasurement;
                if (backSight == null)
                {
                    return false;
                }

                // The limit comes from the TPS settings and is compared with residual magnitudes
                // in the same units as the residuals.
                var angleLimit = this.model.TpsSettings.ErrorPerAngleValue;
                Dictionary<IMeasurement, Geomatics.Tps.MeasurementResiduals> tpsFsResiduals;
                Geomatics.Tps.TPSReducedNumerics.ReduceMeasurements(foreSight.Measurements, out tpsFsResiduals);

                Dictionary<IMeasurement, Geomatics.Tps.MeasurementResiduals> tpsBsResiduals;
                Geomatics.Tps.TPSReducedNumerics.ReduceMeasurements(backSight.Measurements, out tpsBsResiduals);

                if (tpsFsResiduals == null || tpsBsResiduals == null)
                {
                    return false;
                }
                
                // The tolerance is met only when no horizontal or vertical residual reaches the
                // limit in either the foresight or the backsight. A residual equal to the limit
                // already fails.
                if (!tpsFsResiduals.Any(tpsFsResidual => System.Math.Abs(tpsFsResidual.Value.HorizontalAngle) >= angleLimit || System.Math.Abs(tpsFsResidual.Value.VerticalAngle) >= angleLimit) &&
                    !tpsBsResiduals.Any(tpsBsResidual => System.Math.Abs(tpsBsResidual.Value.HorizontalAngle) >= angleLimit || System.Math.Abs(tpsBsResidual.Value.VerticalAngle) >= angleLimit))
                {
                    return true;
                }

                return false;
            }
            
        }
    }
}
