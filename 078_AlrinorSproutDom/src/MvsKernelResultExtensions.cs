using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Extension methods for MVS kernel result - separated from SD
    /// because of circular dependency issues.
    /// </summary>
    public static class MvsKernelResultExtensions
    {
        #region Method: ComputeEVRILIX(this IMvsKernelResult mvsKernelResult, out double evrilix)

        /// <summary>
        /// Computes the EVRILIX from the mean height of the local grid camera positions above the mean sparse point cloud
        /// centroid of the camera poses, the a priori focal length and the x pixel size of the camera calibration.
        /// </summary>
        /// <param name="mvsKernelResult">the mvs kernel result.</param>
        /// <param name="evrilix">Returns the EVRILIX value if successful, otherwise NaN.</param>
        /// <returns>Returns true if calculation of EVRILIX was successful, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public static bool ComputeEVRILIX(this IMvsKernelResult mvsKernelResult, out double evrilix)
        {
            if (mvsKernelResult != null)
            {
                // evrilix is NaN on every false return. It is given a value only after the null check,
                // because a null argument throws instead of returning.
                evrilix = double.NaN;

                var globalPrincipalPoint01Found = mvsKernelResult.CameraInteriorOrientation?.CameraCalibration?.XPixelSize;
                var globalPrincipalPoint02Found = mvsKernelResult.AprioriCameraInteriorOrientation?.CameraCalibration?.XPixelSize;
                // Despite its name, this value holds the x pixel size. The calibrated interior
                // orientation is preferred, and the a priori one is the fallback. If neither gives
                // a pixel size, the NaN sentinel makes the method return false.
                var globalPrincipalPointToUse = globalPrincipalPoint01Found ?? globalPrincipalPoint02Found ?? double.NaN;

                if (double.IsNaN(globalPrincipalPointToUse))
                {
                    return false;
                }

                // The focal length always comes from the a priori interior orientation, even when
                // the pixel size came from the calibrated one.
                var globalFocalLength = mvsKernelResult.AprioriCameraInteriorOrientation?.FocalLength ?? double.NaN;

                if (double.IsNaN(globalFocalLength))
                {
                    return false;
                }

                var valueForEvrilix = 0.0;
                var count = 0;
                // Only camera positions that exist and are in a local grid are averaged, so
                // positions in other coordinate systems never mix into the mean height. Poses
                // without such a position are skipped rather than failing the whole computation.
                foreach (IPosition position in from cameraPose in mvsKernelResult.CameraPoses.Values
                                               let position = cameraPose.Position()
                                               where (position != null) && position.IsLocalGrid()
                                               select position)
                {
                    valueForEvrilix += position.Z;
                    count++;
                }

                // With no usable camera position the mean would be 0/0, so the method stops here
                // and evrilix stays NaN.
                if (count == 0)
                {
                    return false;
                }

                valueForEvrilix /= count;

                var triangulationPoint = new Vector3D(0);
                var averageTriangulationPointZValue = 0.0;
                var howOftenPositionWasNonNull = 0;
                // Poses whose sparse point cloud centroid is NaN are left out, both from the sum
                // and from the divisor.
                foreach (var pose in mvsKernelResult.CameraPoses.Values)
                {
                    if (!pose.SPCCenteroid.IsNaN)
                    {
                        triangulationPoint += pose.SPCCenteroid;
                        howOftenPositionWasNonNull++;
                    }
                }

                // Returning here avoids dividing the summed centroid by zero.
                if (howOftenPositionWasNonNull <= 0)
                {
                    return false;
                }

                triangulationPoint = triangulationPoint / howOftenPositionWasNonNull;
                var computedValueForBoundingBox = mvsKernelResult.SparsePointCloud.GetBoundingBox();
                // The mean sparse point cloud centroid is used as the ground height only when it
                // lies inside the bounding box of the sparse point cloud. Otherwise the box
                // center's Z stands in, so one outlying centroid cannot move the reference height
                // outside the reconstructed scene.
                if (computedValueForBoundingBox.Contains(triangulationPoint) == ContainmentKind.Contains)
                {
                    averageTriangulationPointZValue = triangulationPoint.Z;
                }
                else
                {
                    averageTriangulationPointZValue = computedValueForBoundingBox.Center.Z;
                }

                // Ground sampling distance by similar triangles: flying height above the ground
                // reference, divided by the focal length and multiplied by the pixel size. Focal
                // length and pixel size must share one unit, so the result takes the unit of the
                // heights. Example: mean camera Z 120, ground Z 20, focal length 8.8 and pixel
                // size 0.0024 give 100 / 8.8 * 0.0024 ≈ 0.0273. A camera mean below the ground
                // reference gives a negative value, which is still returned with true.
                evrilix = (valueForEvrilix - averageTriangulationPointZValue) / globalFocalLength * globalPrincipalPointToUse;

                return true;
            }
            // A null argument is an error, not a false result.
            throw new ArgumentNullException("mvsKernelResult");
        }

        #endregion

        #region Method: ComputeMedianAndMedianAbsoluteDeviationValues(this IMvsKernelResult mvsKernelResult, out double medianMeanReprojectionErrorControlPoints, out double madControlPoints, out double medianMeanReprojectionErrorCheckPoints, out double madCheckPoints)

        /// <summary>
        /// This method computes the valid median and median average deviation (mad) 
        /// values for the control points as well as for the check points.
        /// </summary> 
        /// <param name="mvsKernelResult">the given mvs kernel result.</param>
        /// <param name="medianMeanReprojectionErrorControlPoints">Returns the resulting median of mean reprojection errors for control points, if successful.</param> 
        /// <param name="madControlPoints">Returns the resulting median absolute deviation for control points, if successful.</param> 
        /// <param name="medianMeanReprojectionErrorCheckPoints">Returns the resulting median of mean reprojection errors for check points, if successful.</param> 
        /// <param name="madCheckPoints">Returns the resulting median absolute deviation for check points, if successful.</param>
        /// <returns>Returns true, if the computation was successful, false otherwise.
        /// Use out parameters for the values themselves.</returns>
        public static bool ComputeMedianAndMedianAbsoluteDeviationValues(this IMvsKernelResult mvsKernelResult, out double medianMeanReprojectionErrorControlPoints, out double madControlPoints, out double medianMeanReprojectionErrorCheckPoints, out double madCheckPoints)
        {
            // Control points and verification points go to one call together, so that call owns
            // success and failure for both sets. A null argument is not checked here and fails on
            // the property access.
            return
                mvsKernelResult.GroundControlPoints.ComputeMedianAndMedianAbsoluteDeviationValues(
                    mvsKernelResult.VerificationGroundControlPoints, out medianMeanReprojectionErrorControlPoints,
                    out madControlPoints, out medianMeanReprojectionErrorCheckPoints, out madCheckPoints);
        }

        #endregion

        #region Method: ComputeMedianAndNormalizedMedianAbsoluteDeviationValues(this IMvsKernelResult mvsKernelResult, out double medianMeanReprojectionErrorControlPoints, out double nmadControlPoints, out double medianMeanReprojectionErrorCheckPoints, out double nmadCheckPoints)

        /// <summary>
        /// This method computes the valid median and normalized median average deviation (nmad) 
        /// values for the control points as well as for the check points. 
        /// </summary>
        /// <param name="mvsKernelResult">the given mvs kernel result.</param>
        /// <param name="medianMeanReprojectionErrorControlPoints">Returns the resulting median of mean reprojection errors for control points, if successful, otherwise NaN.</param> 
        /// <param name="nmadControlPoints">Returns the resulting normalized median absolute deviation for control points, if successful, otherwise NaN.</param> 
        /// <param name="medianMeanReprojectionErrorCheckPoints">Returns the resulting median of mean reprojection errors for check points, if successful, otherwise NaN.</param> 
        /// <param name="nmadCheckPoints">Returns the resulting normalized median absolute deviation for check points, if successful, otherwise NaN.</param>
        /// <returns>Returns true, if the computation was successful, false otherwise.
        /// Use out parameters for the values themselves.</returns>
        public static bool ComputeMedianAndNormalizedMedianAbsoluteDeviationValues(this IMvsKernelResult mvsKernelResult, out double medianMeanReprojectionErrorControlPoints, out double nmadControlPoints, out double medianMeanReprojectionErrorCheckPoints, out double nmadCheckPoints)
        {
            // The out variables are named oddly but keep the callee's order: first the control
            // point median, then its MAD, then the check point median, then its MAD. Only the MAD
            // values are scaled. The medians pass through unchanged.
            if (mvsKernelResult.ComputeMedianAndMedianAbsoluteDeviationValues(out var madControlPoints, out var mad,
                    out var madCheckPoints, out var ndmad))
            {
                medianMeanReprojectionErrorControlPoints = madControlPoints;

                //// 1.4826 is the inverse of the 3/4 quantile of the standard normal distribution.
                //// Scaled with it, the median absolute deviation is a consistent estimator of the
                //// standard deviation of normally distributed values.
                nmadControlPoints = 1.4826 * mad;

                medianMeanReprojectionErrorCheckPoints = madCheckPoints;
                // The check point MAD gets the same 1.4826 factor as the control point MAD, so
                // both spreads are comparable with a standard deviation.
                nmadCheckPoints = 1.4826 * ndmad;

                return true;
            }

            // All four outputs are NaN on failure, so callers never read stale values.
            medianMeanReprojectionErrorControlPoints = double.NaN;
            nmadControlPoints = double.NaN;
            medianMeanReprojectionErrorCheckPoints = double.NaN;
            nmadCheckPoints = double.NaN;
            return false;
        }

        #endregion

        #region Method: ComputeRmsErrors(this IMvsKernelResult mvsKernelResult, out double rmsEastingError, out double rmsNorthingError, out double rmsHeightError, out double rmsHorizontalError, out double rmsDelta3DError, out double rmsMrError)

        /// <summary>
        /// This method computes root mean square error values of the easting, northing, height, 
        /// horizontal and 3D control point errors, as well as of the mean reprojection errors, 
        /// over all verification ground control points. Only finite values are taken into account.
        /// </summary>
        /// <param name="mvsKernelResult">the given mvs kernel result.</param>
        /// <param name="rmsEastingError">Returns the RMS of the Y components of the control point errors, or NaN if there is none.</param> 
        /// <param name="rmsNorthingError">Returns the RMS of the X components of the control point errors, or NaN if there is none.</param>
        /// <param name="rmsHeightError">Returns the RMS of the Z components of the control point errors, or NaN if there is none.</param> 
        /// <param name="rmsHorizontalError">Returns the horizontal RMS error computed from easting and northing RMS errors, or NaN if one of them is NaN.</param> 
        /// <param name="rmsDelta3DError">Returns the RMS of the 3D lengths of the control point errors, or NaN if there is none.</param> 
        /// <param name="rmsMrError">Returns the RMS of the mean reprojection errors, or NaN if there is none.</param>
        /// <exception cref="System.ArgumentNullException">The argument is null.</exception>
        /// <returns>Returns true, if the computation was successful, false otherwise (no verification ground control points 
        /// or no valid value at all). Use out parameters for the values themselves.</returns>
        public static bool ComputeRmsErrors(this IMvsKernelResult mvsKernelResult, out double rmsEastingError,
            out double rmsNorthingError, out double rmsHeightError, out double rmsHorizontalError,
            out double rmsDelta3DError, out double rmsMrError)
        {
            if (mvsKernelResult != null)
            {
                // All outputs start as NaN, so any category without finite values is reported as
                // NaN even when the method returns true.
                rmsEastingError = double.NaN;
                rmsNorthingError = double.NaN;
                rmsHeightError = double.NaN;
                rmsHorizontalError = double.NaN;
                rmsDelta3DError = double.NaN;
                rmsMrError = double.NaN;

                // A null collection means no verification points, which is reported as false, not
                // as an error.
                if (mvsKernelResult.VerificationGroundControlPoints == null)
                {
                    return false;
                }

                #region Definition of local variables

                var countEastingErrors = 0;
                var rSumEastingErrors = 0.0;
                var countNorthingErrors = 0;
                var rSumNorthingErrors = 0.0;
                var countHeightErrors = 0;
                var rSumHeightErrors = 0.0;
                var count3DErrors = 0;
                var rSum3DDistance = 0.0;
                var countMrErrors = 0;
                var rSumMrError = 0.0;

                #endregion

                // Walk through all verification ground control points of the mvs kernel result.
                foreach (var stereoPair in mvsKernelResult.VerificationGroundControlPoints)
                {
                    // The easting error is taken from the Y component, the northing error from the X component.
                    if (!double.IsNaN(stereoPair.ControlPointError.Y) && !double.IsInfinity(stereoPair.ControlPointError.Y))
                    {
                        // Easting is taken from Y and northing from X here. The mean and deviation
                        // methods below file X under easting, so output names do not line up
                        // between the two.
                        rSumEastingErrors += stereoPair.ControlPointError.Y * stereoPair.ControlPointError.Y;
                        countEastingErrors++;
                    }

                    if (!double.IsNaN(stereoPair.ControlPointError.X) && !double.IsInfinity(stereoPair.ControlPointError.X))
                    {
                        rSumNorthingErrors += stereoPair.ControlPointError.X * stereoPair.ControlPointError.X;
                        countNorthingErrors++;
                    }

                    if (!double.IsNaN(stereoPair.ControlPointError.Z) && !double.IsInfinity(stereoPair.ControlPointError.Z))
                    {
                        rSumHeightErrors += stereoPair.ControlPointError.Z * stereoPair.ControlPointError.Z;
                        countHeightErrors++;
                    }

                    // A point counts toward the 3D RMS only when all three components are finite,
                    // so a point with one bad component still counts for its finite per-axis
                    // values. The 3D count can therefore be smaller than any axis count.
                    if (!double.IsNaN(stereoPair.ControlPointError.Y) && !double.IsInfinity(stereoPair.ControlPointError.Y) &&
                        !double.IsNaN(stereoPair.ControlPointError.X) && !double.IsInfinity(stereoPair.ControlPointError.X) &&
                        !double.IsNaN(stereoPair.ControlPointError.Z) && !double.IsInfinity(stereoPair.ControlPointError.Z))
                    {
                        var d3DDistance = System.Math.Sqrt(stereoPair.ControlPointError.X * stereoPair.ControlPointError.X +
                                                           stereoPair.ControlPointError.Y * stereoPair.ControlPointError.Y +
                                                           stereoPair.ControlPointError.Z * stereoPair.ControlPointError.Z);
                        // The square root and the squaring cancel, so this adds X² + Y² + Z². For
                        // example, an error of (3, 4, 12) adds 169.
                        rSum3DDistance += d3DDistance * d3DDistance;
                        count3DErrors++;
                    }

                    if (!double.IsNaN(stereoPair.MeanReprojectionError) && !double.IsInfinity(stereoPair.MeanReprojectionError))
                    {
                        rSumMrError += stereoPair.MeanReprojectionError * stereoPair.MeanReprojectionError;
                        countMrErrors++;
                    }
                }

                // False only when not a single finite value was found in any category. A partial
                // result returns true with NaN in the categories that had no values.
                if (countEastingErrors == 0 && countNorthingErrors == 0 && countHeightErrors == 0 &&
                    count3DErrors == 0 && countMrErrors == 0)
                {
                    return false;
                }

                if (countEastingErrors != 0)
                {
                    rmsEastingError = System.Math.Sqrt(rSumEastingErrors / countEastingErrors);
                }

                if (countNorthingErrors != 0)
                {
                    rmsNorthingError = System.Math.Sqrt(rSumNorthingErrors / countNorthingErrors);
                }

                if (countHeightErrors != 0)
                {
                    rmsHeightError = System.Math.Sqrt(rSumHeightErrors / countHeightErrors);
                }

                // The horizontal RMS needs both axis values. Example: easting 0.03 and northing
                // 0.04 give 0.05. If either axis is NaN, the horizontal RMS stays NaN.
                if (!double.IsNaN(rmsEastingError) && !double.IsNaN(rmsNorthingError))
                {
                    rmsHorizontalError = System.Math.Sqrt(rmsEastingError * rmsEastingError + rmsNorthingError * rmsNorthingError);
                }

                if (count3DErrors != 0)
                {
                    rmsDelta3DError = System.Math.Sqrt(rSum3DDistance / count3DErrors);
                }

                if (countMrErrors != 0)
                {
                    rmsMrError = System.Math.Sqrt(rSumMrError / countMrErrors);
                }

                return true;
            }
            throw new ArgumentNullException("mvsKernelResult");
        }

        #endregion

        #region Method: ComputeGcpMeanValuesAndMeanValuesStandardDeviations(this IMvsKernelResult mvsKernelResult, out double meanValueErrorX, out double meanValueErrorY, out double meanValueErrorZ, out double meanValueError3D, out double meanValueErrorMr, out double standardDeviationMeanValueErrorX, out double standardDeviationMeanValueErrorY, out double standardDeviationMeanValueErrorZ, out double standardDeviationMeanValueError3D, out double standardDeviationMeanValueErrorMr)

        /// <summary>
        /// This method computes the mean values and the standard deviations of the X, Y, Z and 3D control 
        /// point errors, as well as of the mean reprojection errors, over all ground control points. 
        /// Only finite values are taken into account; values that cannot be computed are NaN.
        /// </summary>
        /// <param name="mvsKernelResult">the given mvs kernel result.</param>
        /// <param name="meanValueErrorX">Returns the mean value of the X residuals.</param>
        /// <param name="meanValueErrorY">Returns the mean value of the Y residuals.</param> 
        /// <param name="meanValueErrorZ">Returns the mean value of the Z residuals.</param>
        /// <param name="meanValueError3D">Returns the mean value of the 3D residuals.</param>
        /// <param name="meanValueErrorMr">Returns the mean value of the mean reprojection errors.</param>
        /// <param name="standardDeviationMeanValueErrorX">Returns the standard deviation of the X residuals.</param>
        /// <param name="standardDeviationMeanValueErrorY">Returns the standard deviation of the Y residuals.</param>
        /// <param name="standardDeviationMeanValueErrorZ">Returns the standard deviation of the Z residuals.</param>
        /// <param name="standardDeviationMeanValueError3D">Returns the standard deviation of the 3D residuals.</param>
        /// <param name="standardDeviationMeanValueErrorMr">Returns the standard deviation of the mean reprojection errors.</param>
        /// <exception cref="System.ArgumentNullException">The argument is null.</exception>
        /// <returns>Returns true, if the computation was done, false if there are no ground control points.
        /// Use out parameters for the values themselves.</returns>
        public static bool ComputeGcpMeanValuesAndMeanValuesStandardDeviations(this IMvsKernelResult mvsKernelResult, out double meanValueErrorX, out double meanValueErrorY, out double meanValueErrorZ, out double meanValueError3D, out double meanValueErrorMr, out double standardDeviationMeanValueErrorX, out double standardDeviationMeanValueErrorY, out double standardDeviationMeanValueErrorZ, out double standardDeviationMeanValueError3D, out double standardDeviationMeanValueErrorMr)
        {
            if (mvsKernelResult == null)
            {
                throw new ArgumentNullException("mvsKernelResult");
            }

            var listEastingError = new List<double>();
            var listNorthingError = new List<double>();
            var listHeightError = new List<double>();
            var list3DError = new List<double>();
            var listMeanReprojectionError = new List<double>();

            meanValueErrorX = double.NaN;
            meanValueErrorY = double.NaN;
            meanValueErrorZ = double.NaN;
            meanValueError3D = double.NaN;
            meanValueErrorMr = double.NaN;
            standardDeviationMeanValueErrorX = double.NaN;
            standardDeviationMeanValueErrorY = double.NaN;
            standardDeviationMeanValueErrorZ = double.NaN;
            standardDeviationMeanValueError3D = double.NaN;
            standardDeviationMeanValueErrorMr = double.NaN;

            // A null collection yields false with all outputs NaN. An empty collection yields true
            // with all outputs NaN.
            if (mvsKernelResult.GroundControlPoints == null)
            {
                return false;
            }

            // Walk through all ground control points of the mvs kernel result.
            foreach (var stereoPair in mvsKernelResult.GroundControlPoints)
            {
                if (!double.IsNaN(stereoPair.ControlPointError.X) &&
                    !double.IsInfinity(stereoPair.ControlPointError.X))
                {
                    // Here X is filed as the easting error, which is the reverse of the RMS method
                    // above.
                    listEastingError.Add(stereoPair.ControlPointError.X);
                }

                if (!double.IsNaN(stereoPair.ControlPointError.Y) &&
                    !double.IsInfinity(stereoPair.ControlPointError.Y))
                {
                    listNorthingError.Add(stereoPair.ControlPointError.Y);
                }

                if (!double.IsNaN(stereoPair.ControlPointError.Z) &&
                    !double.IsInfinity(stereoPair.ControlPointError.Z))
                {
                    listHeightError.Add(stereoPair.ControlPointError.Z);
                }

                // The 3D length is built from the raw components and checked afterwards. A NaN or
                // infinite component makes the length non-finite, so the point drops out of the 3D
                // list, while its finite components still count in their own lists.
                var d3DPointDistanceFromMethod = System.Math.Sqrt(stereoPair.ControlPointError.X *
                                                                  stereoPair.ControlPointError.X +
                                                                  stereoPair.ControlPointError.Y *
                                                                  stereoPair.ControlPointError.Y +
                                                                  stereoPair.ControlPointError.Z *
                                                                  stereoPair.ControlPointError.Z);
                if (!double.IsNaN(d3DPointDistanceFromMethod) && !double.IsInfinity(d3DPointDistanceFromMethod))
                {
                    list3DError.Add(d3DPointDistanceFromMethod);
                }

                if (!double.IsNaN(stereoPair.MeanReprojectionError) &&
                    !double.IsInfinity(stereoPair.MeanReprojectionError))
                {
                    listMeanReprojectionError.Add(stereoPair.MeanReprojectionError);
                }
            }

            // Mean values over all valid residuals.
            meanValueErrorX = listEastingError.Count > 0 ? listEastingError.Sum() / listEastingError.Count : double.NaN;
            // Each mean is NaN when its list is empty, and the matching deviation block is then
            // skipped.
            meanValueErrorY = listNorthingError.Count > 0 ? listNorthingError.Sum() / listNorthingError.Count : double.NaN;
            meanValueErrorZ = listHeightError.Count > 0 ? listHeightError.Sum() / listHeightError.Count : double.NaN;
            meanValueError3D = list3DError.Count > 0 ? list3DError.Sum() / list3DError.Count : double.NaN;
            meanValueErrorMr = listMeanReprojectionError.Count > 0 ? listMeanReprojectionError.Sum() / listMeanReprojectionError.Count : double.NaN;

            if (!double.IsNaN(meanValueErrorX))
            {
                var accumulatedEastingError = 0.0;
                foreach (var easting in listEastingError)
                {
                    accumulatedEastingError += (easting - meanValueErrorX) * (easting - meanValueErrorX);
                }

                // Sample standard deviation with n - 1 in the divisor. With a single value this is
                // 0/0, so the deviation is NaN even though the mean is defined. Example: values 1,
                // 2 and 3 give a mean of 2 and sqrt(2/2) = 1.
                standardDeviationMeanValueErrorX = System.Math.Sqrt(accumulatedEastingError / (listEastingError.Count - 1));
            }

            if (!double.IsNaN(meanValueErrorY))
            {
                var accumulatedNorthingError = 0.0;
                foreach (var northing in listNorthingError)
                {
                    accumulatedNorthingError += (northing - meanValueErrorY) * (northing - meanValueErrorY);
                }

                standardDeviationMeanValueErrorY = System.Math.Sqrt(accumulatedNorthingError / (listNorthingError.Count - 1));
            }

            if (!double.IsNaN(meanValueErrorZ))
            {
                var accumulatedHeightError = 0.0;
                foreach (var height in listHeightError)
                {
                    accumulatedHeightError += (height - meanValueErrorZ) * (height - meanValueErrorZ);
                }

                standardDeviationMeanValueErrorZ = System.Math.Sqrt(accumulatedHeightError / (listHeightError.Count - 1));
            }

            if (!double.IsNaN(meanValueError3D))
            {
                var accumulated3DError = 0.0;
                foreach (var distance in list3DError)
                {
                    accumulated3DError += (distance - meanValueError3D) * (distance - meanValueError3D);
                }

                standardDeviationMeanValueError3D = System.Math.Sqrt(accumulated3DError / (list3DError.Count - 1));
            }

            if (!double.IsNaN(meanValueErrorMr))
            {
                var accumulatedMrError = 0.0;
                foreach (var mr in listMeanReprojectionError)
                {
                    accumulatedMrError += (mr - meanValueErrorMr) * (mr - meanValueErrorMr);
                }

                standardDeviationMeanValueErrorMr = System.Math.Sqrt(accumulatedMrError / (listMeanReprojectionError.Count - 1));
            }

            // True even when every value was non-finite. Callers must check the outputs for NaN.
            return true;
        }

        #endregion

        #region Method: ComputeVgcpMeanValuesAndMeanValuesStandardDeviations(this IMvsKernelResult mvsKernelResult, out double meanValueErrorX, out double meanValueErrorY, out double meanValueErrorZ, out double meanValueError3D, out double meanValueErrorMr, out double standardDeviationMeanValueErrorX, out double standardDeviationMeanValueErrorY, out double standardDeviationMeanValueErrorZ, out double standardDeviationMeanValueError3D, out double standardDeviationMeanValueErrorMr)

        /// <summary>
        /// This method computes the mean values and the standard deviations of the X, Y, Z and 3D control 
        /// point errors, as well as of the mean reprojection errors, over all verification ground control points. 
        /// Only finite values are taken into account; values that cannot be computed are NaN.
        /// </summary>
        /// <param name="mvsKernelResult">the given mvs kernel result.</param>
        /// <param name="meanValueErrorX">Returns the mean value of the X residuals.</param>
        /// <param name="meanValueErrorY">Returns the mean value of the Y residuals.</param> 
        /// <param name="meanValueErrorZ">Returns the mean value of the Z residuals.</param>
        /// <param name="meanValueError3D">Returns the mean value of the 3D residuals.</param>
        /// <param name="meanValueErrorMr">Returns the mean value of the mean reprojection errors.</param>
        /// <param name="standardDeviationMeanValueErrorX">Returns the standard deviation of the X residuals.</param>
        /// <param name="standardDeviationMeanValueErrorY">Returns the standard deviation of the Y residuals.</param>
        /// <param name="standardDeviationMeanValueErrorZ">Returns the standard deviation of the Z residuals.</param>
        /// <param name="standardDeviationMeanValueError3D">Returns the standard deviation of the 3D residuals.</param>
        /// <param name="standardDeviationMeanValueErrorMr">Returns the standard deviation of the mean reprojection errors.</param>
        /// <exception cref="System.ArgumentNullException">The argument is null.</exception>
        /// <returns>Returns true, if the computation was done, false if there are no verification ground control points.
        /// Use out parameters for the values themselves.</returns>
        public static bool ComputeVgcpMeanValuesAndMeanValuesStandardDeviations(this IMvsKernelResult mvsKernelResult, out double meanValueErrorX, out double meanValueErrorY, out double meanValueErrorZ, out double meanValueError3D, out double meanValueErrorMr, out double standardDeviationMeanValueErrorX, out double standardDeviationMeanValueErrorY, out double standardDeviationMeanValueErrorZ, out double standardDeviationMeanValueError3D, out double standardDeviationMeanValueErrorMr)
        {
            if (mvsKernelResult == null)
            {
                throw new ArgumentNullException("mvsKernelResult");
            }

            var listEastingError = new List<double>();
            var listNorthingError = new List<double>();
            var listHeightError = new List<double>();
            var list3DError = new List<double>();
            var listMeanReprojectionError = new List<double>();

            meanValueErrorX = double.NaN;
            meanValueErrorY = double.NaN;
            meanValueErrorZ = double.NaN;
            meanValueError3D = double.NaN;
            meanValueErrorMr = double.NaN;
            standardDeviationMeanValueErrorX = double.NaN;
            standardDeviationMeanValueErrorY = double.NaN;
            standardDeviationMeanValueErrorZ = double.NaN;
            standardDeviationMeanValueError3D = double.NaN;
            standardDeviationMeanValueErrorMr = double.NaN;

            // Same rules as the ground control point version, applied to the verification points:
            // null gives false, and empty gives true with NaN outputs.
            if (mvsKernelResult.VerificationGroundControlPoints == null)
            {
                return false;
            }

            // Walk through all verification ground control points of the mvs kernel result.
            foreach (var stereoPair in mvsKernelResult.VerificationGroundControlPoints)
            {
                if (!double.IsNaN(stereoPair.ControlPointError.X) &&
                    !double.IsInfinity(stereoPair.ControlPointError.X))
                {
                    // X is filed as easting here as well, matching the ground control point
                    // version, not the RMS method.
                    listEastingError.Add(stereoPair.ControlPointError.X);
                }

                if (!double.IsNaN(stereoPair.ControlPointError.Y) &&
                    !double.IsInfinity(stereoPair.ControlPointError.Y))
                {
                    listNorthingError.Add(stereoPair.ControlPointError.Y);
                }

                if (!double.IsNaN(stereoPair.ControlPointError.Z) &&
                    !double.IsInfinity(stereoPair.ControlPointError.Z))
                {
                    listHeightError.Add(stereoPair.ControlPointError.Z);
                }

                // A non-finite component makes this length non-finite, so it is left out of the 3D
                // list.
                var d3DPointDistanceFromMethod = System.Math.Sqrt(stereoPair.ControlPointError.X *
                                                                  stereoPair.ControlPointError.X +
                                                                  stereoPair.ControlPointError.Y *
                                                                  stereoPair.ControlPointError.Y +
                                                                  stereoPair.ControlPointError.Z *
                                                                  stereoPair.ControlPointError.Z);
                if (!double.IsNaN(d3DPointDistanceFromMethod) && !double.IsInfinity(d3DPointDistanceFromMethod))
                {
                    list3DError.Add(d3DPointDistanceFromMethod);
                }

                if (!double.IsNaN(stereoPair.MeanReprojectionError) &&
                    !double.IsInfinity(stereoPair.MeanReprojectionError))
                {
                    listMeanReprojectionError.Add(stereoPair.MeanReprojectionError);
                }
            }

            // Mean values over all valid residuals.
            meanValueErrorX = listEastingError.Count > 0 ? listEastingError.Sum() / listEastingError.Count : double.NaN;
            meanValueErrorY = listNorthingError.Count > 0 ? listNorthingError.Sum() / listNorthingError.Count : double.NaN;
            meanValueErrorZ = listHeightError.Count > 0 ? listHeightError.Sum() / listHeightError.Count : double.NaN;
            meanValueError3D = list3DError.Count > 0 ? list3DError.Sum() / list3DError.Count : double.NaN;
            meanValueErrorMr = listMeanReprojectionError.Count > 0 ? listMeanReprojectionError.Sum() / listMeanReprojectionError.Count : double.NaN;

            if (!double.IsNaN(meanValueErrorX))
            {
                var accumulatedEastingError = 0.0;
                foreach (var easting in listEastingError)
                {
                    accumulatedEastingError += (easting - meanValueErrorX) * (easting - meanValueErrorX);
                }

                // n - 1 divisor: a single value gives NaN for the deviation while its mean stays
                // valid.
                standardDeviationMeanValueErrorX = System.Math.Sqrt(accumulatedEastingError / (listEastingError.Count - 1));
            }

            if (!double.IsNaN(meanValueErrorY))
            {
                var accumulatedNorthingError = 0.0;
                foreach (var northing in listNorthingError)
                {
                    accumulatedNorthingError += (northing - meanValueErrorY) * (northing - meanValueErrorY);
                }

                standardDeviationMeanValueErrorY = System.Math.Sqrt(accumulatedNorthingError / (listNorthingError.Count - 1));
            }

            if (!double.IsNaN(meanValueErrorZ))
            {
                var accumulatedHeightError = 0.0;
                foreach (var height in listHeightError)
                {
                    accumulatedHeightError += (height - meanValueErrorZ) * (height - meanValueErrorZ);
                }

                standardDeviationMeanValueErrorZ = System.Math.Sqrt(accumulatedHeightError / (listHeightError.Count - 1));
            }

            if (!double.IsNaN(meanValueError3D))
            {
                var accumulated3DError = 0.0;
                foreach (var distance in list3DError)
                {
                    accumulated3DError += (distance - meanValueError3D) * (distance - meanValueError3D);
                }

                standardDeviationMeanValueError3D = System.Math.Sqrt(accumulated3DError / (list3DError.Count - 1));
            }

            if (!double.IsNaN(meanValueErrorMr))
            {
                var accumulatedMrError = 0.0;
                foreach (var mr in listMeanReprojectionError)
                {
                    accumulatedMrError += (mr - meanValueErrorMr) * (mr - meanValueErrorMr);
                }

                standardDeviationMeanValueErrorMr = System.Math.Sqrt(accumulatedMrError / (listMeanReprojectionError.Count - 1));
            }

            // True whenever the collection exists. Values that could not be computed remain NaN.
            return true;
        }

        #endregion
    }
}
