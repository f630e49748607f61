using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Data.Contracts;
using Alrinor.Sprout.Data.Contracts.TPS;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.GraphicModel;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Mathematics;
using Alrinor.Sprout.Utility.Demonstration;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Documents.Contracts;
using Alrinor.Sprout.Windows.Events;
using Alrinor.Sprout.Windows.Logging;
using Alrinor.Sprout.Windows.ViewModel;

namespace Alrinor.Sprout.Windows.Components.Cogo.Methods
{
    /// <summary>
    /// Measures between two picked 3D points, either from a fixed station (Radial) or by chaining
    /// each pick onto the last (Sequential), and exposes the deltas, distances and angles.
    /// </summary>
    public sealed class MeasurePointToPointMethod : CogoMethodBase
    {
        public enum MeasurePointToPointMode
        {
            Radial,

            Sequential
        }

        private MeasurePointToPointMode mode;

        private double azimuth;

        private double deltaEasting;

        private double deltaHeight;

        private double deltaNorthing;

        private IPoint3 fromPoint;

        private bool hasResult;

        private double horizontalDistance;


        private double slopeDistance;

        private IPoint3 toPoint;


        private double zenith;

        public MeasurePointToPointMode ActiveMode
        {
            get
            {
                return mode;
            }
            set
            {
                if (mode != value)
                {
                    mode = value;

                    // Switching to Radial keeps a pending pick as a point: it fills the station if
                    // none is set, otherwise it becomes the to-point. Result is then cleared
                    // before the results are recomputed.
                    if (mode == MeasurePointToPointMode.Radial && Result != null)
                    {
                        // Adds the station point.
                        if (fromPoint == null)
                        {
                            fromPoint = new Point3 { X = Result.Point.X, Y = Result.Point.Y, Z = Result.Point.Z };
                        }
                        else
                        {
                            toPoint = new Point3 { X = Result.Point.X, Y = Result.Point.Y, Z = Result.Point.Z };
                        }

                        // Reset the Measured Result.
                        Result = null;
                    }

                    UpdateResults();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the azimuth between the 2 selected points.
        /// </summary>
        /// <value>The azimuth.</value>
        public double Azimuth
        {
            get { return azimuth; }
            private set { azimuth = value; }
        }

        /// <summary>
        /// Gets a value indicating the delta East between the 2 selected points.
        /// </summary>
        /// <value>The delta East between the 2 selected points.</value>
        public double DeltaEasting
        {
            get { return deltaEasting; }
            private set { deltaEasting = value; }
        }

        /// <summary>
        /// Gets a value indicating the Delta Height between the 2 selected points.
        /// </summary>
        /// <value>The Delta Height between the 2 selected points.</value>
        public double DeltaHeight
        {
            get { return deltaHeight; }
            private set { deltaHeight = value; }
        }

        /// <summary>
        /// Gets a value indicating the delta North between the 2 selected points.
        /// </summary>
        /// <value>The delta North between the 2 selected points.</value>
        public double DeltaNorthing
        {
            get { return deltaNorthing; }
            private set { deltaNorthing = value; }
        }

        public IPoint3 FromPoint
        {
            get
            {
                return fromPoint;
            }
            set
            {
                // Only a change of reference recomputes the results; setting the same instance
                // again does nothing.
                if (fromPoint != value)
                {
                    fromPoint = value;
                    UpdateResults();
                }
            }
        }

        public bool HasResult
        {
            get
            {
                return hasResult;
            }
            set
            {
                if (hasResult != value)
                {
                    hasResult = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the Horizontal Distance between the 2 selected points.
        /// </summary>
        /// <value>The Horizontal Distance between the 2 selected points.</value>
        public double HorizontalDistance
        {
            get { return horizontalDistance; }
            private set { horizontalDistance = value; }
        }

        /// <summary>
        /// Gets a value indicating the Slope Distance between the 2 selected points.
        /// </summary>
        /// <value>The Slope Distance between the 2 selected points.</value>
        public double SlopeDistance
        {
            get { return slopeDistance; }
            private set { slopeDistance = value; }
        }

        public IPoint3 ToPoint
        {
            get
            {
                return toPoint;
            }
            set
            {
                if (toPoint != value)
                {
                    toPoint = value;
                    UpdateResults();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the zenith angle between the 2 selected points.
        /// </summary>
        /// <value>The zenith angle.</value>
        public double Zenith
        {
            get { return zenith; }
            private set { zenith = value; }
        }

        /// <summary>
        /// Any intersection result is accepted; PickItem itself ignores one with no position.
        /// </summary>
        public override bool CanPickItem(IIntersectionResult item)
        {
            return true;
        }

        public override void PickItem(IIntersectionResult item)
        {
            // A null item or position skips the picking, but the results are still recomputed
            // below.
            if (item != null && item.Position != null)
            {
                // Radial
                if (mode == MeasurePointToPointMode.Radial)
                {
                    // Adds the station
                    if (fromPoint == null)
                    {
                        fromPoint = new Point3
                        {
                            X = item.Position.X,
                            Y = item.Position.Y,
                            Z = item.Position.Z
                        };
                    }
                    else
                    {
                        // In Radial mode the station stays fixed, so each later pick is measured
                        // from the same point.
                        Result = item;
                        toPoint = new Point3
                        {
                            X = Result.Point.X,
                            Y = Result.Point.Y,
                            Z = Result.Point.Z
                        };
                    }
                }
                else
                {
                    // Sequential
                    Result = item;

                    // Initializes from point
                    if (fromPoint == null)
                    {
                        fromPoint = new Point3
                        {
                            X = item.Position.X,
                            Y = item.Position.Y,
                            Z = item.Position.Z
                        };
                    }
                    else
                    {
                        // Sets from and to points
                        toPoint = new Point3
                        {
                            X = Result.Point.X,
                            Y = Result.Point.Y,
                            Z = Result.Point.Z
                        };
                        // The results are computed for this pair first; the picked point then
                        // becomes the new station and the to-point is cleared, so the final
                        // UpdateResults returns early and the figures and Result stay until the next pick.
                        UpdateResults();
                        fromPoint = toPoint;
                        toPoint = null;
                    }
                }
            }
            UpdateResults();
        }

        public override void Reset()
        {
            bool performReset;

            if ((ToPoint == null) && (FromPoint == null))
            {
                performReset = true;
            }
            else
            {
                // Asks for confirmation only when a point is set, offering the positive and
                // negative actions as a bit mask with one bit per action; with no points the reset
                // goes ahead at once.
                performReset = Convert.ToBoolean(StateMachineServices.Dispatcher.RequestConfirmation(Resources.UPDATE_DATA_DIALOG_TITLE,
                    Resources.MEASURE_POINT2POINT_FROM_POINT_RESET_MESSAGE, ID, null,
                    1 << (int)NotificationActions.PositiveAction | 1 << (int)NotificationActions.NegativeAction));
            }

            if (performReset)
            {
                HasResult = false;

                // NaN marks every output as having no value until a new pair of points is
                // measured.
                DeltaEasting = double.NaN;
                DeltaNorthing = double.NaN;
                DeltaHeight = double.NaN;
                HorizontalDistance = double.NaN;
                Azimuth = double.NaN;
                SlopeDistance = double.NaN;
                Zenith = double.NaN;
                // The field is set directly, so the FromPoint setter does not run UpdateResults
                // here; ToPoint below goes through its setter, which then returns early because
                // both points are null.
                fromPoint = null;
                ToPoint = null;

                //Force update of fromPoint
                var previousMode = ActiveMode;
                ActiveMode = ActiveMode == MeasurePointToPointMode.Radial ? MeasurePointToPointMode.Sequential : MeasurePointToPointMode.Radial;
                ActiveMode = previousMode;
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The collection itself will be disposed by the result.")]
        public void UpdateResults()
        {
            // If from Point or toPoint are null, exit
            if (fromPoint == null || toPoint == null)
            {
                return;
            }

            // The target is passed first and the station second; the deltas, azimuth and zenith
            // take their direction from this argument order.
            Measurement measurement = new Measurement(toPoint, fromPoint);
            DeltaEasting = measurement.Geometry.Delta.X;
            DeltaNorthing = measurement.Geometry.Delta.Y;
            DeltaHeight = measurement.Geometry.Delta.Z;
            HorizontalDistance = measurement.Geometry.HorizontalDistance;
            Azimuth = measurement.Geometry.Azimuth;
            SlopeDistance = measurement.Geometry.SlopeDistance;
            Zenith = measurement.Geometry.Zenith;

            // Result becomes the pair of points in from, to order, replacing the last picked item.
            var resultCollection = new PositionCollection();
            resultCollection.Add(fromPoint);
            resultCollection.Add(toPoint);

            Result = resultCollection;
            HasResult = true;
        }
    }
}
