using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Adjustment;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using Alrinor.Sprout.Dom.Level.Applications;
using IAdjustmentResult = Alrinor.Sprout.Geomatics.Contracts.Adjustment.IAdjustmentResult;

namespace Alrinor.Sprout.Geomatics.Adjustment
{
    /// <summary>
    /// Adjustment kernel computing the adjustment.
    /// </summary>
    [Export(typeof(IAdjustmentCalculation))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed partial class AdjustmentKernel : IAdjustmentCalculation
    {
        /// <summary>
        /// Synchronize access
        /// </summary>
        private static readonly object ProcessSyncRoot = new object();

        /// <summary>
        /// Data structure holding the input values for the kernel computation.
        /// </summary>
        private IAdjustmentData data;

        /// <summary>
        /// Data structure holding the results of the kernel computation.
        /// </summary>
        private IAdjustmentResult result;

        /// <summary>
        /// Adjustment parameters
        /// </summary>
        private IAdjustmentParameter parameter;

        /// <summary>
        /// Coordinate Provider
        /// </summary>
        private ITransformationSetProvider transformationSetProvider;

        /// <summary>
        /// Name of network.
        /// </summary>
        private string networkName;

        /// <summary>
        /// Folder path to save log file.
        /// </summary>
        private string outputFolderPath;

        /// <summary>
        /// Gets or sets a value indicating whether to output the covariance matrix or note.
        /// </summary>
        /// <remarks>Default is false.</remarks>
        private bool outputCovarianceMatrix;

        /// <summary>
        /// Indicate logfile export kind after the adjustment kernel computation is done.
        /// </summary>
        private LogfileKind logFileKind;

        /// <summary>
        /// Indicate whether adjustment computation is performed successful or not.
        /// </summary>
        private bool computationSuccessful;

        /// <summary>
        /// Collection of direction set error in adjustment computation.
        /// </summary>
        private IList<IAdjustmentError> adjustmentErrors;

        /// <summary>
        /// Logger for the adjustment kernel class
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentKernel"/> class.
        /// </summary>
        public AdjustmentKernel()
            : base()
        {
            // A new kernel holds empty input, an empty result and default parameters, and reports
            // failure until a computation sets computationSuccessful.
            this.data = new AdjustmentData();
            this.result = new AdjustmentResult();

            this.parameter = new AdjustmentParameter();
            this.networkName = string.Empty;

            this.outputCovarianceMatrix = false;
            this.logFileKind = LogfileKind.None;
            this.computationSuccessful = false;

            // Errors accumulate in this list, and nothing shown here clears it between
            // computations.
            this.adjustmentErrors = new List<IAdjustmentError>();
        }

        /// <summary>
        /// Gets AdjustmentErrors.
        /// </summary>
        public IList<IAdjustmentError> AdjustmentErrors => this.adjustmentErrors;

        /// <summary>
        /// Gets a value indicating whether adjustment computation was successful.
        /// </summary>
        public bool ComputationSuccessful => this.computationSuccessful;

        /// <summary>
        /// Gets data structure holding the input values for the kernel computation.
        /// </summary>
        public IAdjustmentData Data => this.data;

        /// <summary>
        /// Gets data structure holding the results of the kernel computation.
        /// </summary>
        public IAdjustmentResult Result => this.result;

        /// <summary>
        /// Gets or sets the adjustment parameter.
        /// </summary>
        public IAdjustmentParameter Parameter
        {
            get { return this.parameter; }
            set
            {
                // Rejecting null lets SetTPSLocalGridParameters and PrepareData dereference
                // parameter without a null check.
                if (value == null)
                {
                    throw new ArgumentNullException("parameter");
                }

                this.parameter = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="ITransformationSetProvider"/>.
        /// </summary>
        public ITransformationSetProvider TransformationSetProvider
        {
            get { return this.transformationSetProvider; }
            set { this.transformationSetProvider = value; }
        }

        /// <summary>
        /// Gets or sets name of network.
        /// </summary>
        public string NetworkName
        {
            get { return this.networkName; }
            set
            {
                if (value != this.networkName)
                {
                    this.networkName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to output the covariance matrix.
        /// </summary>
        public bool OutputCovarianceMatrix
        {
            get { return outputCovarianceMatrix; }
            set
            {
                if (value != outputCovarianceMatrix)
                {
                    outputCovarianceMatrix = value;
                }
            }
        }

        /// <summary>
        /// Set parameters for computing adjustment for a total station local grid network.
        /// </summary>
        public void SetTPSLocalGridParameters()
        {
            // These values are written into the current parameter object in place, so an object
            // assigned through Parameter is changed too.
            parameter.MaxIterationCount = 3;
            parameter.IterationCriteria = 0.0001;
            parameter.KnownStationStochasticsKind = KnownStationStochasticsKind.Weighted;
            parameter.DimensionKind = DimensionKind.XYZ;
            parameter.AposterioriUsage = AposterioriUsage.Ignore;
            parameter.LevelOfSignificance = LevelOfSignificance.Alpha01;
            parameter.PowerOfTest = PowerOfTest.Beta80;


            // Fresh sub-parameter objects replace any earlier ones, so previous coordinate system,
            // terrestrial, deviation and centring settings are discarded. The seven transformation
            // values start at identity, with zero rotations and shifts and a scale of 1.0, and
            // each is marked Estimated.
            var coordinateSystemParameter = new CoordinateSystemParameter();
            parameter.CoordinateSystemParameter = coordinateSystemParameter;

            coordinateSystemParameter.CRS = CoordinateReferenceSystem.LocalGrid;
            coordinateSystemParameter.RotationX = 0.0;
            coordinateSystemParameter.RotationXUsage = ParameterUsage.Compute;
            coordinateSystemParameter.RotationY = 0.0;
            coordinateSystemParameter.RotationYUsage = ParameterUsage.Compute;
            coordinateSystemParameter.RotationZ = 0.0;
            coordinateSystemParameter.RotationZUsage = ParameterUsage.Compute;
            coordinateSystemParameter.ScaleFactor = 1.0;
            coordinateSystemParameter.ScaleFactorUsage = ParameterUsage.Compute;
            coordinateSystemParameter.ShiftX = 0.0;
            coordinateSystemParameter.ShiftXUsage = ParameterUsage.Compute;
            coordinateSystemParameter.ShiftY = 0.0;
            coordinateSystemParameter.ShiftYUsage = ParameterUsage.Compute;
            coordinateSystemParameter.ShiftZ = 0.0;
            coordinateSystemParameter.ShiftZUsage = ParameterUsage.Compute;

            var terrestrialParameter = new TerrestrialParameter();
            parameter.TerrestrialParameter = terrestrialParameter;

            terrestrialParameter.RefractionCoefficientCorrection = 0.13;
            terrestrialParameter.RefractionCoefficientCorrectionUsage = ParameterUsage.Use;
            terrestrialParameter.ScaleFactorCorrection = 0;
            terrestrialParameter.ScaleFactorCorrectionUsage = ParameterUsage.Use;


            var standardDeviation = new StandardDeviation();
            parameter.StandardDeviation = standardDeviation;
            standardDeviation.TPSStandardDeviationUsage = StandardDeviationUsage.UseDefaults;

            var centringAndHeightError = new CentringAndHeightError();
            parameter.CentringAndHeightError = centringAndHeightError;
            centringAndHeightError.TPSCentringAndHeightErrorUsage = CentringAndHeightErrorUsage.Ignore;
        }

        /// <summary>
        /// Adds an adjustment error with reason of computation failed.
        /// </summary>
        private void AddComputationFailedError()
        {
            // Only a generic Error-kind ComputationFailure is recorded here, with no detail about
            // which data caused it.
            AdjustmentError adjustmentError = new AdjustmentError();
            adjustmentError.AdjustmentErrorKind = AdjustmentErrorKind.Error;
            adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.ComputationFailed;
            adjustmentErrors.Add(adjustmentError);
        }

        /// <summary>
        /// Check whether can compute adjustment or not.
        /// </summary>
        /// <returns>True if data is set to compute network adjustment, otherwise false.</returns>
        private bool CanCompute()
        {
            // Stations are required, plus either measurements or level lines. A network with level
            // lines but no measurements still counts as computable.
            return this.data.Stations != null &&
                this.data.Stations.Count > 0 &&
                ((this.data.Measurements != null && this.data.Measurements.Count > 0) ||
                 (this.data.LevelLines != null && this.data.LevelLines.Count > 0));
        }

        /// <summary>
        /// Prepares data that should be passed to the adjustment kernel.
        /// </summary>
        /// <param name="network">The network.</param>
        private unsafe void PrepareData(CNetwork* network)
        {
            // A null station list is treated as invalid input, while an empty list returns without
            // touching network.
            if (this.data.Stations == null)
            {
                throw new InvalidDataException("Invalid station data");
            }
            if (this.data.Stations.Count == 0)
            {
                return;
            }

            // A local grid CRS takes the grid path, and every other CRS takes the geodetic path. A
            // missing CRS throws instead of choosing a default.
            if (this.parameter.CoordinateSystemParameter != null &&
                this.parameter.CoordinateSystemParameter.CRS != null)
            {
                if (this.parameter.CoordinateSystemParameter.CRS.IsLocalGrid())
                {
                    this.PrepareDataForGridSystem(network);
                }
                else
                {
                    this.PrepareDataForGeodeticSystem(network);
                }
            }
            else
            {
                throw new System.IO.InvalidDataException("Invalid or missing coordinate system parameter");
            }
        }

        /// <summary>
        /// Removes the stations that cannot be used in the adjustment.
        /// </summary>
        private void PreProcessData()
        {
            // This expects CoordinateSystemParameter and its CRS to be set, as
            // SetTPSLocalGridParameters does, because the checks below dereference them directly.
            if (this.data.Stations == null)
            {
                throw new InvalidDataException("Invalid station data");
            }
            if (this.data.Stations.Count == 0)
            {
                return;
            }

            // The loop walks backwards so RemoveAt never shifts stations not yet visited. A
            // forward loop would skip the element after each removal.
            for (int stationIndex = this.data.Stations.Count - 1; stationIndex >= 0; stationIndex--)
            {
                ITechnicalPoint station = this.data.Stations[stationIndex];
                // Null stations, and those without a point id, position or position CRS, are
                // removed silently. No entry is added to adjustmentErrors for them.
                if (station == null)
                {
                    this.data.Stations.RemoveAt(stationIndex);
                    continue;
                }
                var abstractPoint = station.AbstractPoint;

                if (abstractPoint == null ||
                    string.IsNullOrEmpty(abstractPoint.PointId))
                {
                    this.data.Stations.RemoveAt(stationIndex);
                    continue;
                }

                var position = station.Position;
                if (position == null ||
                    position.CRS == null)
                {
                    this.data.Stations.RemoveAt(stationIndex);
                    continue;
                }

                // A differing height kind or geodetic datum always drops the station, even when
                // the coordinate system itself matches.
                if (!position.CRS.HeightKindEquals(this.parameter.CoordinateSystemParameter.CRS) ||
                    !position.CRS.GeodeticDatumEquals(this.parameter.CoordinateSystemParameter.CRS))
                {
                    this.data.Stations.RemoveAt(stationIndex);
                    continue;
                }

                // A different coordinate system is kept only for a Translation adjustment on a
                // grid CRS with a vertical station position. Any other combination removes the
                // station.
                if (!position.CRS.CoordinateSystemEquals(this.parameter.CoordinateSystemParameter.CRS))
                {
                    if (this.parameter.DimensionKind != DimensionKind.Z ||
                        !this.parameter.CoordinateSystemParameter.CRS.IsGrid() ||
                        !position.CRS.IsVertical())
                    {
                        this.data.Stations.RemoveAt(stationIndex);
                        continue;
                    }
                }
            }
        }

    }
}
