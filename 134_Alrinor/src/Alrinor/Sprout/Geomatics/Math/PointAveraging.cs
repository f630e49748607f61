using System;
using System.Runtime.InteropServices;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;

#pragma warning disable 1591
namespace Alrinor.Sprout.Geomatics.Math
{
    using System.Collections.Generic;
    using CVT;
    using ODM;
    
    /// <summary>
    /// Represents the PointAveragingManager.
    /// </summary>
    /// <remarks>
    /// The methods <see cref="CalculateAveragePosition(IList{IAveragePoint}, out IPosition)"/>, 
    /// <see cref="CalculateAveragePosition(IList{IAveragePoint}, out IPosition, out DateTime, out IDataSource, out TechnicalPointFlags)"/>
    /// and <see cref="CalculateAveragePosition(IEnumerable{ITechnicalPoint}, out IPosition, out DateTime, out IDataSource, out TechnicalPointFlags, out IList{IAveragePoint})"/>
    /// of the instances of the interface <see cref="IPointAveraging"/> are not thread safe!
    /// Thats why the instances of this interface should not be used in different threads. Instances are automatically created for
    /// scans and each import task.
    /// See also IPointAveragingFactory and IPointAveragingManager.
    /// </remarks>
    public sealed unsafe partial class PointAveraging : IPointAveraging
    {
        /// <summary>
        /// One logger is shared by all instances of the class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// When this is null, Homogenize uses each point's technical position as it stands instead
        /// of converting it into the target CRS.
        /// </summary>
        private Func<ICoordinateReferenceSystem, IAveragePoint, IPosition> coordinateConversion = null;
        private bool disposed = false;
        private double tolerancePosition;
        private double toleranceHeight;
        private bool useFixedWeights;

        private ITransformationSetEvaluator transformationSetEvaluator = null;

        /// <summary>
        /// The native average manager is owned by this instance. It stays null if the native
        /// allocation returned null, and the setters then only update the managed fields.
        /// </summary>
        private ODM.DbAverageManagerC* odmAverageManager;
        /// <summary>
        /// The converter is taken from a concrete TransformationSetEvaluator and is only handed to
        /// the native manager. It stays null for any other evaluator or for none.
        /// </summary>
        private CVT.ConverterC* cvtConverter;
        /// <summary>
        /// Guards every write to the native manager and the whole averaging run, so tolerances and
        /// weights cannot change halfway through a calculation.
        /// </summary>
        private object syncRoot;

        /// <summary>
        /// Initializes a new instance of <see cref="PointAveraging"/>
        /// </summary>
        /// <param name="transformationSetEvaluator">The set of transformations, that connects two coordinate systems.</param>
        /// <param name="tolerancePosition">Maximum position tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the position tolerance specified.</param>
        /// <param name="toleranceHeight">Maximum height tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the position tolerance specified.</param>
        public PointAveraging(ITransformationSetEvaluator transformationSetEvaluator, double tolerancePosition, double toleranceHeight, bool useFixedWeights)
        {
            this.tolerancePosition = tolerancePosition;
            this.toleranceHeight = toleranceHeight;
            this.useFixedWeights = useFixedWeights;
            this.transformationSetEvaluator = transformationSetEvaluator;

            odmAverageManager = null;
            cvtConverter = null;

            syncRoot = new Object();

            // Raw 16-byte block into which the native average manager is constructed. The size
            // must match what CloneAverageManager expects.
            ODM.DbAverageManagerC* memory = (ODM.DbAverageManagerC*)Module1.AllocateMemory(16ul);
            try
            {
                odmAverageManager = (memory != null) ? Module1.CloneAverageManager(memory) : null;
            }
            catch
            {
                // The raw memory has to be released if the native construction failed.
                Module1.delete((void*)memory, 16ul);
                throw;
            }

            // Only the concrete evaluator type can supply a native converter. Any other
            // implementation of the interface leaves the native manager without one.
            TransformationSetEvaluator transformationSetEvaluatorImpl = transformationSetEvaluator as TransformationSetEvaluator;
            if (transformationSetEvaluatorImpl != null)
            {
                cvtConverter = (CVT.ConverterC*)transformationSetEvaluatorImpl.GetConverter();
                Module1.SetAverageManagerConverter(odmAverageManager, cvtConverter);
            }

            // ValueB carries the position tolerance and ValueA the height tolerance, matching the
            // TolerancePosition and ToleranceHeight setters.
            Module1.SetAverageManagerValueB(odmAverageManager, this.tolerancePosition);
            Module1.SetAverageManagerValueA(odmAverageManager, this.toleranceHeight);
            // This constructor always sets FlagB to true, even when no converter could be
            // attached. The constructor without an evaluator sets it to false.
            Module1.SetAverageManagerFlagB(odmAverageManager, true);
            // FlagA selects fixed weights (true) or precision-based weights (false).
            Module1.SetAverageManagerFlagA(odmAverageManager, this.useFixedWeights);

        }


        /// <summary>
        /// Initializes a new instance of <see cref="PointAveraging"/>
        /// </summary>
        /// <param name="tolerancePosition">Maximum position tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the position tolerance specified.</param>
        /// <param name="toleranceHeight">Maximum height tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the position tolerance specified.</param>
        public PointAveraging(double tolerancePosition, double toleranceHeight, bool useFixedWeights)
        {
            this.tolerancePosition = tolerancePosition;
            this.toleranceHeight = toleranceHeight;
            this.useFixedWeights = useFixedWeights;

            this.transformationSetEvaluator = null;

            odmAverageManager = null;
            cvtConverter = null;

            syncRoot = new Object();

            // Same construction as the other constructor, with the same release of the raw block
            // if construction throws.
            ODM.DbAverageManagerC* memory = (ODM.DbAverageManagerC*)Module1.AllocateMemory(16ul);
            try
            {
                odmAverageManager = (memory != null) ? Module1.CloneAverageManager(memory) : null;
            }
            catch
            {
                // The raw memory has to be released if the native construction failed.
                Module1.delete((void*)memory, 16ul);
                throw;
            }

            Module1.SetAverageManagerValueB(odmAverageManager, this.tolerancePosition);
            Module1.SetAverageManagerValueA(odmAverageManager, this.toleranceHeight);
            // No transformation set evaluator is used here, so FlagB is false.
            Module1.SetAverageManagerFlagB(odmAverageManager, false);
            Module1.SetAverageManagerFlagA(odmAverageManager, this.useFixedWeights);
        }

        /// <summary>
        /// Gets or sets the maximum position tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the 2D position tolerance specified.
        /// </summary>
        /// <value>The maximum position tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the 2D position tolerance specified.</value>
        public double TolerancePosition
        {
            get
            {
                ThrowIfDisposed();
                return tolerancePosition;
            }
            set
            {
                ThrowIfDisposed();
                // The managed field is updated first, so the getter returns the new value even
                // when no native manager exists.
                tolerancePosition = value;
                if (odmAverageManager != null)
                {
                    // Taking syncRoot means the native value is not changed while a calculation
                    // holds the lock.
                    lock (syncRoot)
                    {
                        Module1.SetAverageManagerValueB(odmAverageManager, tolerancePosition);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum height tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the height tolerance specified.
        /// </summary>
        /// <value>The maximum height tolerance in meters applied when averaging points. All averaging points contributing to the average shape need to be within the height tolerance specified.</value>
        public double ToleranceHeight
        {
            get
            {
                ThrowIfDisposed();
                return toleranceHeight;
            }
            set
            {
                ThrowIfDisposed();
                // Same ordering as TolerancePosition: store the field first, then push the value
                // to the native manager under the lock.
                toleranceHeight = value;
                if (odmAverageManager != null)
                {
                    lock (syncRoot)
                    {
                        Module1.SetAverageManagerValueA(odmAverageManager, toleranceHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the initial weighting is based on fixed value (true) or on point-precision based (false).
        /// </summary>
        /// <value> Whether the initial weighting is based on fixed value (true) or on point-precision based (false).</value>
        public bool UseFixedWeights
        {
            get
            {
                ThrowIfDisposed();
                return useFixedWeights;
            }
            set
            {
                ThrowIfDisposed();
                // Same ordering as the tolerance setters; FlagA is the native weighting switch.
                useFixedWeights = value;
                if (odmAverageManager != null)
                {
                    lock (syncRoot)
                    {
                        Module1.SetAverageManagerFlagA(odmAverageManager, useFixedWeights);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the conversion function used for coordinate system conversion of averaged positions.
        /// It contains the conversion parameters as well as the coordinate systems and a description of the coordinate conversion.
        /// </summary>
        public Func<ICoordinateReferenceSystem, IAveragePoint, IPosition> CoordinateConversion
        {
            // Homogenize reads this delegate inside the lock on syncRoot, but the delegate itself
            // is stored without locking.
            get { return coordinateConversion; }
            set { coordinateConversion = value; }
        }


        void IDisposable.Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs the calculation of the position for one or more measured positions.
        /// Only the first measurement for a Target, if any, is considered as input for the calculation.
        /// </summary>
        /// <param name="averagePoints">List of position to be averaged.</param>
        /// <param name="averagePosition">Average position.</param>
        /// <param name="averageDateTime">Date and Time of the averaged position.</param>
        /// <param name="averageDataSource">Date source of the averaged position.</param>
        /// <param name="averagedPointFlags">Identifies the coordinate kind of the function-applied output points</param>
        /// <returns>True for successful execution, false otherwise.</returns>
        /// <remarks><para>Should ONLY be called in <see cref="AveragingRunner.Calculate"/></para></remarks>
        public bool CalculateAveragePosition(IList<IAveragePoint> averagePoints, out IPosition averagePosition, out DateTime averageDateTime, out IDataSource averageDataSource, out TechnicalPointFlags averagedPointFlags)
        {
            ThrowIfDisposed();
            averagePosition = null;
            averagedPointFlags = 0x0;

            // Fails when no point is usable. A point is usable when it is not force-excluded and
            // its status is neither Invalid nor Unknown. A null list is accepted here because
            // ResetAveragingResults skips null.
            if ((averagePoints == null) || (averagePoints.Count == 0) || (!HasValidPoints(averagePoints)))
            {
                // DateTime(0) is the "no result" value returned on every failure path.
                averageDateTime = new DateTime(0);
                averageDataSource = null;


                // Update the average point info
                ResetAveragingResults(averagePoints);

                return false;
            }


            // Every point, including ones that were previously Invalid, restarts as Valid.
            // Homogenize then marks the ones it rejects as Invalid.
            foreach (IAveragePoint averagePoint in averagePoints)
                averagePoint.AveragingStatus = AveragingStatus.Valid;

            {
                // The lock covers CRS determination, homogenizing and the final averaging, so all
                // three run against the same tolerances and weights.
                lock (syncRoot)
                {
                    // check all averaging points for same coordinate reference system and set s resulting target crs to the output params
                    // (strictly spoken: following averaging methods will not lock on this: would be deadlock!)
                    ICoordinateReferenceSystem targetCrs;
                    // The target CRS chosen here drives every later datum and height-kind
                    // comparison in Homogenize.
                    DetermineTargetCRS(averagePoints, out targetCrs);
                    
                    // (re)project points to this crs in order to get corrected DX, DY and Dh-values
                    if (!Homogenize(averagePoints, targetCrs))
                    {
                        Logger.Error(String.Format("Homogenizing process failed! ({0}, {1})", 281, "Alrinor::Sprout::Geomatics::Math::PointAveraging::CalculateAveragePosition"));

                        averageDateTime = new DateTime(0);
                        averageDataSource = null;

                        // Update the average point info
                        ResetAveragingResults(averagePoints);

                        return false;
                    }

                    // The averaging overload that takes the target CRS does the actual averaging.
                    // Per the note above, it must not lock syncRoot again.
                    return CalculateAveragePosition(averagePoints, targetCrs, 
                        out averagePosition, out averageDateTime, out averageDataSource, out averagedPointFlags);
                }
            }
        }

        /// <summary>
        /// Performs the calculation of the position for one or more measured positions.
        /// Only the first measurement for a Target, if any, is considered as input for the calculation.
        /// </summary>
        /// <param name="averagePoints">List of position to be averaged.</param>
        /// <param name="averagePosition">Average position.</param>
        /// <returns>True for successful execution, false otherwise.</returns>
        public bool CalculateAveragePosition(IList<IAveragePoint> averagePoints, out IPosition averagePosition)
        {
            ThrowIfDisposed();
                IDataSource averageDataSource = null;
                DateTime averageDateTime = new DateTime();
                TechnicalPointFlags averagedPointFlags = 0x0;
                // Convenience overload: the date, data source and flags are computed but thrown
                // away.
                return CalculateAveragePosition(averagePoints, out averagePosition, out averageDateTime, out averageDataSource, out averagedPointFlags);
        }

        /// <summary>
        /// Performs the calculation of the position for one or more technical points.
        /// Is mapping the technical points to average points.
        /// </summary>
        /// <param name="technicalPoints">Enumeration of technical points used for the average calculation.</param>
        /// <param name="averagePosition">Average position.</param>
        /// <param name="averageDateTime">Date and Time of the averaged position.</param>
        /// <param name="averageDataSource">Date source of the averaged position.</param>
        /// <param name="averagedPointFlags">Identifies the coordinate kind of the function-applied output points</param>
        /// <param name="averagePoints">On output a list of position to be averaged.</param>
        /// <returns>True for successful execution, false otherwise.</returns>
        public bool CalculateAveragePosition(IEnumerable<ITechnicalPoint> technicalPoints, out IPosition averagePosition, out DateTime averageDateTime, out IDataSource averageDataSource, out TechnicalPointFlags averagedPointFlags, out IList<IAveragePoint> averagePoints)
        {
            ThrowIfDisposed();

            // A null input gives the same empty outputs as the no-points case, including a null
            // averagePoints list.
            if (technicalPoints == null)
            {
                averagePosition = null;
                averageDateTime = new DateTime(0);
                averageDataSource = null;
                averagedPointFlags = 0x0;
                averagePoints = null;

                return false;
            }

            averagePoints = new List<IAveragePoint>();

            foreach (ITechnicalPoint tp in technicalPoints)
            {
                // Null entries, points flagged to be ignored and calibration targets never take
                // part in averaging.
                if ((tp == null) || (tp.IgnoreForAveraging()) || (tp.PointRole == PointRole.CalibrationTarget))
                {
                    continue;
                }

                // Only points whose role maps to the kinematic coordinate class are averaged. All
                // other roles are dropped silently.
                if (Conversion.ToCoordinateClass(tp.PointRole) == SDI.PositionC.CoordinateClassEnumT.COORDINATE_CLASS_KINEMATIC_POS)
                {
                    IAveragePoint averagePointTemp = new AveragePoint();
                    averagePointTemp.TechnicalPoint = new TechnicalPoint(tp);
                    averagePointTemp.AveragingUsage = tp.AveragingUsage;
                    // The homogenized position starts as a position built from the raw one.
                    // Homogenize replaces it later.
                    averagePointTemp.HomogenizedPosition = new Position(tp.Position);
                    averagePoints.Add(averagePointTemp);
                }
            }

            // When nothing qualifies, callers get a null list, not an empty one.
            if (averagePoints.Count == 0)
            {
                averagePosition = null;
                averageDateTime = new DateTime(0);
                averageDataSource = null;
                averagedPointFlags = 0x0;
                averagePoints = null;

                return false;
            }

            return CalculateAveragePosition(averagePoints, out averagePosition, out averageDateTime, out averageDataSource, out averagedPointFlags);
        }

        /// <summary>
        /// Performs the calculation of the position for one or more technical points.
        /// </summary>
        /// <param name="technicalPoints">Enumeration of technical points used for the average calculation.</param>
        /// <param name="averagePosition">Average position.</param>
        /// <param name="averagePoints">Is mapping the technical points to average points.
        /// On output a list of position to be averaged.</param>
        /// <returns>True for successful execution, false otherwise.</returns>
        public bool CalculateAveragePosition(IEnumerable<ITechnicalPoint> technicalPoints, out IPosition averagePosition, out IList<IAveragePoint> averagePoints)
        {
            ThrowIfDisposed();
            IDataSource averageDataSource = null;
            DateTime averageDateTime = new DateTime();
            TechnicalPointFlags averagedPointFlags = 0x0;
            return CalculateAveragePosition(technicalPoints, out averagePosition, out averageDateTime, out averageDataSource, out averagedPointFlags, out averagePoints);
        }

        /// <summary>
        /// Brings every point into targetCrs and into the target's height kind. Points that cannot
        /// be converted are marked Invalid and not counted. Returns true if at least one point
        /// ended up with a usable position.
        /// </summary>
        private bool Homogenize(IList<IAveragePoint> averagePoints, ICoordinateReferenceSystem targetCrs)
        {
            // Only a WGS84 target allows positions with a different datum to be kept, after
            // conversion to ellipsoidal.
            bool isTargetWGS84 = targetCrs.IsWGS84();

            int countRawPositions = 0;

            foreach (IAveragePoint averagePoint in averagePoints)
            {
                IPosition posHomogenized = null;

                if (this.CoordinateConversion != null)
                {
                    posHomogenized = this.CoordinateConversion(targetCrs, averagePoint);
                }
                else
                {
                    posHomogenized = new Position(averagePoint.TechnicalPoint.Position);
                }

                // A point needs at least one of X, Y or Z. Otherwise it is rejected below.
                if ((posHomogenized != null) && (posHomogenized.HasXYOrZ()))
                {
                    ICoordinateReferenceSystem sourceCRS = posHomogenized.CRS;

                    // Vertical-only CRSs skip the datum comparison. A datum mismatch with a
                    // non-WGS84 target always rejects the point.
                    if ((!sourceCRS.IsVertical()) && (!Alrinor.Sprout.Dom.CoordinateReferenceSystemExtensions.GeodeticDatumAndCoordinateSystemEquals(targetCrs, sourceCRS)))
                    {
                        if (isTargetWGS84)
                        {
                            // A cartesian WGS84 position is converted in place to ellipsoidal, and
                            // the CRS is read again because the conversion changes it. If the
                            // conversion fails, the point is rejected.
                            if (!posHomogenized.IsCartesian() || posHomogenized.ConvertWGS84CartesianToEllipsoidal())
                            {
                                // WGS84 considered cartesian, DX and DY calculation invalid.
                                sourceCRS = posHomogenized.CRS;
                            }
                            else
                            {
                                // Reject average point if transformation fails for this point.
                                averagePoint.AveragingStatus = AveragingStatus.Invalid;
                                continue;
                            }
                        }
                        else
                        {
                            // Reject average point if transformation fails for this point.
                            averagePoint.AveragingStatus = AveragingStatus.Invalid;
                            continue;
                        }
                    }


                    // The same object is modified by the height adjustments below, so those Z
                    // changes land in the stored homogenized position.
                    averagePoint.HomogenizedPosition = posHomogenized;


                    //When in a projected system (MGI Gauß-Krüger) and the point has an Z value, 
                    //this Z-value will be converted to the height kind of the target system in 
                    //order to get the correct DH values.

                    if ((posHomogenized.HasZ()) && (!(targetCrs.HeightKindEquals(sourceCRS))))
                    {
                        // Without an undulation the height cannot be converted. The height becomes
                        // NaN, while the point still takes part in the horizontal averaging.
                        if (double.IsNaN(posHomogenized.Undulation))
                        {

                            //In this case we assume, that the undulation value of the total 
                            //station is empty, then this point has also no height, then the point height is set 
                            //to NaN.
                            posHomogenized.Z = Double.NaN;

                            //To point is added to average calculation but will have no influence 
                            //on the Dh result because of the NaN value
                            sourceCRS.HeightKind = HeightKind.Unknown;
                        }
                        else if ((targetCrs.IsHeightEllipsoidal()) && (sourceCRS.IsHeightOrthometric()))
                        {
                            //In this situation ellipsoidal is searched and source is orthometric
                            //--> source: orthometric to ellipsoidal
                            //Add undulation to orthometric height to get ellipsoidal height
                            averagePoint.HomogenizedPosition.Z += posHomogenized.Undulation;

                            sourceCRS.HeightKind = HeightKind.Ellipsoidal;
                        }
                        else if ((targetCrs.IsHeightOrthometric()) && (sourceCRS.IsHeightEllipsoidal()))
                        {
                            //In this situation orthometric is searched and source is ellipsoidal
                            //--> source: ellipsoidal to orthometric
                            //Subtract undulation from ellipsoidal height to get orthometric height
                            averagePoint.HomogenizedPosition.Z -= posHomogenized.Undulation;

                            sourceCRS.HeightKind = HeightKind.Orthometric;
                        }
                    }

                    // Points whose height was set to NaN are still counted, because their
                    // horizontal position is usable.
                    countRawPositions++;

                }
                else
                {
                    // Reject points without a usable homogenized position.
                    averagePoint.AveragingStatus = AveragingStatus.Invalid;
                }
            }

            return (countRawPositions > 0);
        }

        private bool HasValidPoints(IList<IAveragePoint> averagePoints)
        {

            foreach (IAveragePoint averagePoints1 in averagePoints)
            {
                // A single usable point is enough; the first one found ends the search.
                if (!(averagePoints1.IsAveragingUsageForceExclude()) && averagePoints1.AveragingStatus != AveragingStatus.Invalid && averagePoints1.AveragingStatus != AveragingStatus.Unknown)
                {
                    return true;
                }
            }
            return false;
        }

        private void ResetAveragingResults(IList<IAveragePoint> averagePoints)
        {
            if (averagePoints != null)
            {
                // Update the average point info
                foreach (IAveragePoint averagePoint in averagePoints)
                {
                    // NaN marks that no averaging result exists for this point.
                    averagePoint.DX = Double.NaN;
                    averagePoint.DY = Double.NaN;
                    averagePoint.DY = Double.NaN;
                    averagePoint.HeightDifference = Double.NaN;
                    averagePoint.HorizontalDistance = Double.NaN;
                }
            }
        }

        /// <summary>
        /// Throw System.ObjectDisposedException if this object has already been disposed.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">This object has already been disposed.</exception>
        void ThrowIfDisposed()
        {
            // Every public member except CoordinateConversion checks this before doing anything.
            if (disposed) throw new ObjectDisposedException(GetType().FullName);
        }

        protected void Dispose(bool disposing)
        {
            // Releases the native resources held by this instance.
            if (disposing)
            {
                ReleaseNativeResources();
            }
            else
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
