/*
 * Turns one GNSS position, or a group of positions, and the kernel result that produced it into
 * the flat display values of one grid row: strings, doubles, times and image keys. SetGNSSPosition
 * and SetGNSSKernelResult each first reset their share of fields to dashes, empty texts, NaN or
 * MinValue, then fill in what the new input supports. Costly texts and the extended position are
 * wrapped in FastLazy, so they are built only when a column is first read. Group rows take their
 * processing texts from an aggregate over the kernel result; single rows take them from the
 * position itself. ResetGNSSPosition clears the texts that the group branch of SetGNSSKernelResult
 * writes, and SetGNSSKernelResult needs GNSSPosition to gather messages, so the position must be
 * set before the kernel result. Getters over the extended position or the residual Lazy objects
 * return NaN whenever their source is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    [ContextMenu.ForceMultiContextMenu]
    internal sealed partial class GNSSPositionGridViewModel : DomainItemViewModel, IGNSSPositionGridViewModel
    {
        #region Private Fields

        /// <summary>
        /// Resource texts are read once, when the type is first used, and are shared by every row.
        /// A later change of UI culture does not reach these cached copies.
        /// </summary>
        private static readonly string Dash = Resources.Grid_Dash;
        private static readonly string No = Resources.No;
        private static readonly string NotStored = Resources.NotStored;
        private static readonly string Stored = Resources.Stored;
        private static readonly string Yes = Resources.Yes;

        /// <summary>
        /// Deferred comparable built from CompareByTarget. It is readonly, so it can only be
        /// assigned at construction, and it is never reset by the Set methods.
        /// </summary>
        private readonly FastLazy<IComparable> targetSorting;
        /// <summary>
        /// Deferred display texts. Each reset puts FastLazy.Empty or FastLazy.Dash into these
        /// fields, so the getters that read .Value find an object, and the Set methods later swap
        /// in real values.
        /// </summary>
        private FastLazy<string> beidouSatellitesInfo;
        private FastLazy<string> ephemerisType;
        /// <summary>
        /// Stays null until SetGNSSPosition handles a single position without the Motion flag.
        /// While it is null, every getter that goes through ExtendedPosition or reads this field
        /// returns NaN.
        /// </summary>
        private FastLazy<ExtendedGNSSPosition> extendedGnssPosition;
        private FastLazy<string> frequency;
        private FastLazy<string> galileoSatellitesInfo;

        private FastLazy<string> gdop;

        private FastLazy<string> glonassSatellitesInfo;

        /// <summary>
        /// Cached from the kernel result in SetGNSSKernelResult. No reset clears it, and a null
        /// kernel result returns before the assignment, so the previous result's parameters stay in
        /// place in that case.
        /// </summary>
        private IGNSSProcessingParameters gnssProcessingParameter;
        private FastLazy<string> gnssType;

        private FastLazy<string> gpsSatellitesInfo;

        private FastLazy<string> hdop;
        private FastLazy<string> ionosphericModel;
        /// <summary>
        /// Three-state stored flag. ResetGNSSPosition makes it null for group rows and for rows
        /// that have a parent kernel result, and false for all others; the IsStored setter turns it
        /// into StoredStatus text.
        /// </summary>
        private bool? isStored;
        private FastLazy<string> message;
        private FastLazy<string> occupationKind;
        private FastLazy<string> pdop;
        private FastLazy<string> qzssSatellitesInfo;
        private FastLazy<string> solutionOptimization;
        private FastLazy<string> solutionType;
        private FastLazy<string> targetPointRole;
        private FastLazy<string> troposphericModel;
        private FastLazy<string> vdop;

        private string ambiguityStatus;
        private string ambiguityStatusImageKey;
        private double antennaHeight;
        private string antennaType;
        private string beidouObservationsInfo;
        private long commonEpochs;
        private double cutOffAngle;
        private TimeSpan duration;
        private double dx;
        private double dy;
        private double dz;
        private DateTime endTime;
        private double fixedEpochs;
        private string galileoObservationsInfo;
        private IGNSSKernelResult gnssKernelResult;
        private IGNSSPosition gnssPosition;
        /// <summary>
        /// Fixed at construction together with id, isPositionGroup, parentGNSSKernelResult and
        /// positionId. Unlike the other fields, none of these is touched by either reset.
        /// </summary>
        private readonly IGNSSProcessingResult gnssProcessingResult;
        private string glonassObservationsInfo;
        private string gpsObservationsInfo;
        private readonly string id;
        private readonly bool isPositionGroup;
        /// <summary>
        /// The residual and difference pairs are Lazy objects supplied from outside through
        /// internal setters. The delta getters unwrap them and return NaN when either the Lazy or
        /// its value is null.
        /// </summary>
        private Lazy<PositionDifference> localGridPositionDifference;
        private string messageImageKey;
        private readonly IGNSSKernelResult parentGNSSKernelResult;
        private readonly int positionId;
        private string qzssObservationsInfo;
        private string setupImageKey;
        private string setupName;
        private double slopeDistance;
        private DateTime startTime;
        private string stochasticModel;
        private string storedStatus;
        private string targetPointId;
        private double wgs84CartesianX;
        private double wgs84CartesianY;
        private double wgs84CartesianZ;
        private Lazy<PositionDifference> wGS84CartesianPositionDifference;
        private Lazy<PositionDifference> firstSolutionPositionResiduals;
        private Lazy<PositionDifference> previousSolutionPositionResiduals;
        private Lazy<PositionDifference> staticSolutionPositionResiduals;
        #endregion

        #region Public Properties

        public string AmbiguityStatus
        {
            get
            {
                return this.ambiguityStatus;
            }

            private set
            {
                this.ambiguityStatus = value;
            }
        }

        public string AmbiguityStatusImageKey
        {
            get
            {
                return this.ambiguityStatusImageKey;
            }

            private set
            {
                this.ambiguityStatusImageKey = value;
            }
        }

        public double AntennaHeight
        {
            get
            {
                return this.antennaHeight;
            }

            private set
            {
                this.antennaHeight = value;
            }
        }

        public string AntennaType
        {
            get
            {
                return this.antennaType;
            }

            private set
            {
                this.antennaType = value;
            }
        }

        public string BeidouObservationsInfo
        {
            get
            {
                return this.beidouObservationsInfo;
            }

            set
            {
                this.beidouObservationsInfo = value;
            }
        }

        /// <summary>
        /// Text in the form "used / available" built by GetSatelliteInfo. It stays Dash for group
        /// rows, for Motion positions and when no position is set.
        /// </summary>
        public string BeidouSatellitesInfo
        {
            get
            {
                return this.beidouSatellitesInfo.Value;
            }
        }

        /// <summary>
        /// Returns NaN when no extended position exists. That is the case for group rows, Motion
        /// positions and rows with no position, because those paths never create
        /// extendedGnssPosition.
        /// </summary>
        public double CartesianX
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.CartesianX;
            }
        }

        public double CartesianY
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.CartesianY;
            }
        }

        public double CartesianZ
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.CartesianZ;
            }
        }

        public long CommonEpochs
        {
            get
            {
                return this.commonEpochs;
            }

            set
            {
                this.commonEpochs = value;
            }
        }

        public double CutOffAngle
        {
            get
            {
                return this.cutOffAngle;
            }

            private set
            {
                this.cutOffAngle = value;
            }
        }

        public TimeSpan Duration
        {
            get
            {
                return this.duration;
            }

            private set
            {
                this.duration = value;
            }
        }

        public double Dx
        {
            get
            {
                return this.dx;
            }

            private set
            {
                this.dx = value;
            }
        }

        public double Dy
        {
            get
            {
                return this.dy;
            }

            private set
            {
                this.dy = value;
            }
        }

        public double Dz
        {
            get
            {
                return this.dz;
            }

            private set
            {
                this.dz = value;
            }
        }

        /// <summary>
        /// Ellipsoidal height in the document's perspective, as held by the extended position;
        /// WGS84EllipsoidalHeight further down is the WGS84 counterpart.
        /// </summary>
        public double EllipsoidalHeight
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.EllipsoidalHeight;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }

            private set
            {
                this.endTime = value;
            }
        }

        public string EphemerisType
        {
            get
            {
                return this.ephemerisType.Value;
            }
        }

        /// <summary>
        /// Appends the target point id and setup name to the base filter text, so a filter string
        /// can match on either value. C# concatenation turns null parts into empty text.
        /// </summary>
        public override string FilterName
        {
            get
            {
                return base.FilterName + this.TargetPointId + this.SetupName;
            }
        }

        /// <summary>
        /// The first, second and third ordinates come from the extended position, which is built in
        /// the document's perspective, unlike the WGS84 properties further down.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.FirstValue;
            }
        }

        /// <summary>
        /// The easting, northing and height deltas read DX, DY and DZ of the difference, in that
        /// order. The Previous and Static variants use the same mapping.
        /// </summary>
        public double FirstPositionDeltaEasting
        {
            get
            {
                Lazy<PositionDifference> residual = this.FirstSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DX;
            }
        }

        public double FirstPositionDeltaHeight
        {
            get
            {
                Lazy<PositionDifference> residual = this.FirstSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DZ;
            }
        }

        public double FirstPositionDeltaNorthing
        {
            get
            {
                Lazy<PositionDifference> residual = this.FirstSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DY;
            }
        }

        /// <summary>
        /// Like CommonEpochs, this is only zeroed by ResetGNSSKernelResult. Its public setter is
        /// the only way a non-zero value arrives.
        /// </summary>
        public double FixedEpochs
        {
            get
            {
                return this.fixedEpochs;
            }

            set
            {
                this.fixedEpochs = value;
            }
        }

        public string Frequency
        {
            get
            {
                return this.frequency.Value;
            }
        }

        public string GalileoObservationsInfo
        {
            get
            {
                return this.galileoObservationsInfo;
            }

            set
            {
                this.galileoObservationsInfo = value;
            }
        }

        public string GalileoSatellitesInfo
        {
            get
            {
                return this.galileoSatellitesInfo.Value;
            }
        }

        /// <summary>
        /// GetDOPInfo fills this only for single rows. Group rows, and rows before a position is
        /// set, show the Dash placed by ResetGNSSPosition.
        /// </summary>
        public string Gdop
        {
            get
            {
                return this.gdop.Value;
            }
        }

        public double GeoidSeparation
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.GeoidSeparation;
            }
        }

        public string GlonassObservationsInfo
        {
            get
            {
                return this.glonassObservationsInfo;
            }

            set
            {
                this.glonassObservationsInfo = value;
            }
        }

        public string GlonassSatellitesInfo
        {
            get
            {
                return this.glonassSatellitesInfo.Value;
            }
        }

        public IGNSSKernelResult GNSSKernelResult
        {
            get
            {
                return this.gnssKernelResult;
            }

            private set
            {
                this.gnssKernelResult = value;
            }
        }

        public IGNSSPosition GNSSPosition
        {
            get
            {
                return this.gnssPosition;
            }

            private set
            {
                this.gnssPosition = value;
            }
        }

        public IGNSSProcessingResult GNSSProcessingResult
        {
            get
            {
                return this.gnssProcessingResult;
            }
        }

        /// <summary>
        /// For group rows this comes from the kernel-result aggregate; for single rows it is a
        /// flags translation of SystemUsed.
        /// </summary>
        public string GNSSType
        {
            get
            {
                return this.gnssType.Value;
            }
        }

        public string GPSObservationsInfo
        {
            get
            {
                return this.gpsObservationsInfo;
            }

            set
            {
                this.gpsObservationsInfo = value;
            }
        }

        public string GpsSatellitesInfo
        {
            get
            {
                return this.gpsSatellitesInfo.Value;
            }
        }

        public string Hdop
        {
            get
            {
                return this.hdop.Value;
            }
        }

        /// <summary>
        /// Returns the id fixed at construction instead of anything derived from the position.
        /// </summary>
        public override string Id
        {
            get
            {
                return this.id;
            }
        }

        public string IonosphericModel
        {
            get
            {
                return this.ionosphericModel.Value;
            }
        }

        public bool IsPositionGroup
        {
            get
            {
                return this.isPositionGroup;
            }
        }

        /// <summary>
        /// A null value means the stored state does not apply to the row. The setter keeps the
        /// derived StoredStatus text in step with the flag.
        /// </summary>
        public bool? IsStored
        {
            get
            {
                return this.isStored;
            }

            set
            {
                // Nothing happens when the value is unchanged, so StoredStatus is rewritten and a
                // change is raised only on a real transition.
                if (this.isStored != value)
                {
                    this.isStored = value;

                    if (this.isStored != null)
                    {
                        // True gives Stored. False gives NotStored only for a present position
                        // without the Motion flag, and empty text otherwise; for example, false on
                        // a Motion position shows nothing.
                        this.StoredStatus = this.isStored.Value ? Stored : (this.GNSSPosition != null && !this.GNSSPosition.BaselineFlags.HasFlag(GNSSBaselineFlags.Motion)) ? NotStored : string.Empty;
                    }
                    else
                    {
                        this.StoredStatus = string.Empty;
                    }

                    // Only IsStored is announced here. StoredStatus is written through its private
                    // setter, which raises no notification of its own.
                    this.NotifyOfPropertyChange(nameof(IsStored));
                }
            }
        }

        public double Latitude
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Latitude;
            }
        }

        /// <summary>
        /// Supplied from outside through the internal setter. Nothing in this class computes it.
        /// </summary>
        public Lazy<PositionDifference> LocalGridPositionDifference
        {
            get
            {
                return this.localGridPositionDifference;
            }

            internal set
            {
                this.localGridPositionDifference = value;
            }
        }

        public double Longitude
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Longitude;
            }
        }

        /// <summary>
        /// Null when the kernel result had errors but none of them public, because
        /// GetGNSSProcessingErrorsMessage returns null for an empty list.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message.Value;
            }
        }

        public string MessageImageKey
        {
            get
            {
                return this.messageImageKey;
            }

            private set
            {
                this.messageImageKey = value;
            }
        }

        /// <summary>
        /// Single rows get this from the setup, or from the event or auto-point mode. Group rows
        /// get it from the track kind, which overwrites the setup-based value.
        /// </summary>
        public string OccupationKind
        {
            get
            {
                return this.occupationKind.Value;
            }
        }

        public IGNSSKernelResult ParentGNSSKernelResult
        {
            get
            {
                return this.parentGNSSKernelResult;
            }
        }

        public string Pdop
        {
            get
            {
                return this.pdop.Value;
            }
        }

        public int PositionId
        {
            get
            {
                return this.positionId;
            }
        }

        public double PreviousPositionDeltaEasting
        {
            get
            {
                Lazy<PositionDifference> residual = this.PreviousSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DX;
            }
        }

        public double PreviousPositionDeltaHeight
        {
            get
            {
                Lazy<PositionDifference> residual = this.PreviousSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DZ;
            }
        }

        public double PreviousPositionDeltaNorthing
        {
            get
            {
                Lazy<PositionDifference> residual = this.PreviousSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DY;
            }
        }

        /// <summary>
        /// The 1D, 2D and 3D quality figures come from the extended position's quality object. They
        /// fall back to NaN when either the position or its quality is missing.
        /// </summary>
        public double Quality1D
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.Quality1DWGS84CartesianPosition ?? double.NaN;
            }
        }

        public double Quality2D
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.Quality2DWGS84CartesianPosition ?? double.NaN;
            }
        }

        public double Quality3D
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.Quality3DWGS84CartesianPosition ?? double.NaN;
            }
        }

        /// <summary>
        /// M0 and the Q cofactors read the quality of the wrapped Position, not the extended
        /// position's own quality object. Only that quality is null-checked, not Position itself.
        /// </summary>
        public double QualityM0
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Position.Quality?.MeanError ?? double.NaN;
            }
        }

        public double QualityQ11
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Position.Quality?.Q11 ?? double.NaN;
            }
        }

        public double QualityQ12
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Position.Quality?.Q12 ?? double.NaN;
            }
        }

        public double QualityQ13
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Position.Quality?.Q13 ?? double.NaN;
            }
        }

        public double QualityQ22
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Position.Quality?.Q22 ?? double.NaN;
            }
        }

        public double QualityQ23
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Position.Quality?.Q23 ?? double.NaN;
            }
        }

        public double QualityQ33
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Position.Quality?.Q33 ?? double.NaN;
            }
        }

        public string QzssObservationsInfo
        {
            get
            {
                return this.qzssObservationsInfo;
            }

            set
            {
                this.qzssObservationsInfo = value;
            }
        }

        public string QzssSatellitesInfo
        {
            get
            {
                return this.qzssSatellitesInfo.Value;
            }
        }

        public double SecondOrdinate
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.SecondValue;
            }
        }

        public string SetupImageKey
        {
            get
            {
                return this.setupImageKey;
            }

            private set
            {
                this.setupImageKey = value;
            }
        }

        public string SetupName
        {
            get
            {
                return this.setupName;
            }

            private set
            {
                this.setupName = value;
            }
        }

        /// <summary>
        /// Builds a new comparable on every read from the current SetupName, whereas TargetSorting
        /// is created once and cached.
        /// </summary>
        public IComparable SetupSorting
        {
            get
            {
                return this.CreateSorting(this.SetupName);
            }
        }

        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }

            private set
            {
                this.slopeDistance = value;
            }
        }

        public string SolutionOptimization
        {
            get
            {
                return this.solutionOptimization.Value;
            }
        }

        public string SolutionType
        {
            get
            {
                return this.solutionType.Value;
            }
        }

        /// <summary>
        /// The latitude, longitude and height deviations map to the X, Y and Z standard deviations
        /// of the WGS84 ellipsoidal position.
        /// </summary>
        public double StandardDeviationEllipsoidalHeight
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.StandardDeviationZWGS84EllipsoidalPosition ?? double.NaN;
            }
        }

        public double StandardDeviationLatitude
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.StandardDeviationXWGS84EllipsoidalPosition ?? double.NaN;
            }
        }

        public double StandardDeviationLongitude
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.StandardDeviationYWGS84EllipsoidalPosition ?? double.NaN;
            }
        }

        /// <summary>
        /// Reads extendedGnssPosition directly. The null check covers only the FastLazy, and
        /// reading Value constructs the ExtendedGNSSPosition on first use.
        /// </summary>
        public double StandardDeviationSlopeDistance
        {
            get
            {
                var pos = this.extendedGnssPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Value.StandardDeviationSlopeDistance;
            }
        }

        /// <summary>
        /// Cartesian deviations come from the WGS84 cartesian part of the quality object, separate
        /// from the ellipsoidal deviations above.
        /// </summary>
        public double StandardDeviationX
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.StandardDeviationXWGS84CartesianPosition ?? double.NaN;
            }
        }

        public double StandardDeviationY
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.StandardDeviationYWGS84CartesianPosition ?? double.NaN;
            }
        }

        public double StandardDeviationZ
        {
            get
            {
                var pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Quality?.StandardDeviationZWGS84CartesianPosition ?? double.NaN;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }

            private set
            {
                this.startTime = value;
            }
        }

        public double StaticPositionDeltaEasting
        {
            get
            {
                Lazy<PositionDifference> residual = this.StaticSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DX;
            }
        }

        public double StaticPositionDeltaHeight
        {
            get
            {
                Lazy<PositionDifference> residual = this.StaticSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DZ;
            }
        }

        public double StaticPositionDeltaNorthing
        {
            get
            {
                Lazy<PositionDifference> residual = this.StaticSolutionPositionResiduals;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DY;
            }
        }

        public string StochasticModel
        {
            get
            {
                return this.stochasticModel;
            }

            private set
            {
                this.stochasticModel = value;
            }
        }

        public string StoredStatus
        {
            get
            {
                return this.storedStatus;
            }

            private set
            {
                this.storedStatus = value;
            }
        }

        public string TargetPointId
        {
            get
            {
                return this.targetPointId;
            }

            private set
            {
                this.targetPointId = value;
            }
        }

        public string TargetPointRole
        {
            get
            {
                return this.targetPointRole.Value;
            }
        }

        /// <summary>
        /// Reads the cached comparable, which compares rows through CompareByTarget.
        /// </summary>
        public IComparable TargetSorting
        {
            get
            {
                return this.targetSorting.Value;
            }
        }

        public double ThirdOrdinate
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.ThirdValue;
            }
        }

        public string TroposphericModel
        {
            get
            {
                return this.troposphericModel.Value;
            }
        }

        public string Vdop
        {
            get
            {
                return this.vdop.Value;
            }
        }

        public Lazy<PositionDifference> WGS84CartesianPositionDifference
        {
            get
            {
                return this.wGS84CartesianPositionDifference;
            }

            internal set
            {
                this.wGS84CartesianPositionDifference = value;
            }
        }

        /// <summary>
        /// X, Y and Z map directly to DX, DY and DZ, with NaN when the Lazy or its value is
        /// missing.
        /// </summary>
        public double WGS84CartesianPositionDifferenceX
        {
            get
            {
                Lazy<PositionDifference> residual = this.WGS84CartesianPositionDifference;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DX;
            }
        }

        public double WGS84CartesianPositionDifferenceY
        {
            get
            {
                Lazy<PositionDifference> residual = this.WGS84CartesianPositionDifference;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DY;
            }
        }

        public double WGS84CartesianPositionDifferenceZ
        {
            get
            {
                Lazy<PositionDifference> residual = this.WGS84CartesianPositionDifference;
                if (residual == null)
                {
                    return double.NaN;
                }

                PositionDifference difference = residual.Value;
                if (difference == null)
                {
                    return double.NaN;
                }

                return difference.DZ;
            }
        }

        /// <summary>
        /// Copied straight from the position's X, Y and Z. They stay NaN for Motion positions and
        /// group rows, because those paths return before assigning them.
        /// </summary>
        public double WGS84CartesianX
        {
            get
            {
                return this.wgs84CartesianX;
            }

            private set
            {
                this.wgs84CartesianX = value;
            }
        }

        public double WGS84CartesianY
        {
            get
            {
                return this.wgs84CartesianY;
            }

            private set
            {
                this.wgs84CartesianY = value;
            }
        }

        public double WGS84CartesianZ
        {
            get
            {
                return this.wgs84CartesianZ;
            }

            private set
            {
                this.wgs84CartesianZ = value;
            }
        }
        #endregion
        /// <summary>
        /// These delta values come from the ExtendedGNSSPosition wrapper itself rather than from
        /// its inner ExtendedPosition. Reading one forces the lazy construction.
        /// </summary>
        public double WGS84DeltaEllipsoidalHeight
        {
            get
            {
                FastLazy<ExtendedGNSSPosition> pos = this.extendedGnssPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Value.WGS84DeltaEllipsoidalHeight;
            }
        }

        public double WGS84DeltaLatitude
        {
            get
            {
                FastLazy<ExtendedGNSSPosition> pos = this.extendedGnssPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Value.WGS84DeltaLatitude;
            }
        }

        public double WGS84DeltaLongitude
        {
            get
            {
                FastLazy<ExtendedGNSSPosition> pos = this.extendedGnssPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.Value.WGS84DeltaLongitude;
            }
        }

        public double WGS84EllipsoidalHeight
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.WGS84EllipsoidalHeight;
            }
        }

        public double WGS84Latitude
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.WGS84Latitude;
            }
        }

        public double WGS84Longitude
        {
            get
            {
                ExtendedPosition pos = this.ExtendedPosition;
                if (pos == null)
                {
                    return double.NaN;
                }

                return pos.WGS84Longitude;
            }
        }

        #region Internal Properties

        /// <summary>
        /// Assigned from outside. The First delta getters treat an unset residual, or one whose
        /// value is null, as NaN.
        /// </summary>
        internal Lazy<PositionDifference> FirstSolutionPositionResiduals
        {
            get
            {
                return this.firstSolutionPositionResiduals;
            }

            set
            {
                this.firstSolutionPositionResiduals = value;
            }
        }

        internal Lazy<PositionDifference> PreviousSolutionPositionResiduals
        {
            get
            {
                return this.previousSolutionPositionResiduals;
            }

            set
            {
                this.previousSolutionPositionResiduals = value;
            }
        }

        internal Lazy<PositionDifference> StaticSolutionPositionResiduals
        {
            get
            {
                return this.staticSolutionPositionResiduals;
            }

            set
            {
                this.staticSolutionPositionResiduals = value;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The first read forces the lazy ExtendedGNSSPosition, so the first grid column that needs
        /// it pays the construction cost. It returns null while extendedGnssPosition is null.
        /// </summary>
        private ExtendedPosition ExtendedPosition
        {
            get
            {
                FastLazy<ExtendedGNSSPosition> pos = this.extendedGnssPosition;

                if (pos == null)
                {
                    return null;
                }

                return pos.Value.ExtendedPosition;
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Packs the current processing result, kernel result, position and group flag into a new
        /// object on each call, so it reflects whatever the Set methods last assigned.
        /// </summary>
        public object GetSelectionExtension()
        {
            return new GnssPositionSelectionExtension { GnssProcessingResult = this.GNSSProcessingResult, GnssKernelResult = this.GNSSKernelResult, GnssPosition = this.GNSSPosition, IsPositionGroup = this.IsPositionGroup };
        }

        /// <summary>
        /// Shows the share of the kernel result's positions that are stored, as a percentage with
        /// the Stored text appended. GNSSKernelResult must be set before calling.
        /// </summary>
        public void UpdateStoredStatus(int storedCount)
        {
            // For example, 3 stored out of 8 positions gives 100.0 * 3 / 8 = 37.5, formatted with
            // precision 1. The 100.0 factor makes this floating-point division, so zero positions
            // give infinity or NaN instead of an exception.
            this.StoredStatus =
                $"{FastConvert.ToString(100.0 * storedCount / this.GNSSKernelResult.Positions.Count, 1)}% {Stored}";
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a deferred DOP text for one DOP kind. A single DOP object takes priority;
        /// otherwise the min and max DOPs give either one value or a range.
        /// </summary>
        private static FastLazy<string> GetDOPInfo(GNSSDOP gnssDOP, GNSSDOP minGNSSDOP, GNSSDOP maxGNSSDOP, DOPKind dopKind)
        {
            return new FastLazy<string>(() =>
            {
                // When a single DOP exists, its value is used on its own, and a NaN value shows
                // Dash.
                if (gnssDOP != null)
                {
                    return double.IsNaN(gnssDOP[dopKind]) ? Dash : FastConvert.ToString(gnssDOP[dopKind], 1);
                }

                // With no single DOP, both bounds are needed; if either is missing, only Dash can
                // be shown.
                if (minGNSSDOP == null || maxGNSSDOP == null)
                {
                    return Dash;
                }

                // Bounds that the NaN-aware helper treats as equal at one decimal place collapse
                // to one value, so a flat range does not print as "x~x".
                if (MathPrecision.AlmostEqualInDecimalPlacesNaNAware(minGNSSDOP[dopKind], maxGNSSDOP[dopKind], 1))
                {
                    return double.IsNaN(minGNSSDOP[dopKind]) ? Dash : FastConvert.ToString(minGNSSDOP[dopKind], 1);
                }

                // Otherwise the text is a range, for example min 1.2 and max 2.5 give "1.2~2.5".
                return FastConvert.ToString(minGNSSDOP[dopKind], 1) + @"~" + FastConvert.ToString(maxGNSSDOP[dopKind], 1);
            });
        }

        /// <summary>
        /// Builds one text from at most ten distinct error descriptions, joined with "; ". Returns
        /// null for a null or empty collection.
        /// </summary>
        private static string GetGNSSProcessingErrorsMessage(ICollection<IGNSSProcessingError> gnssProcessingErrors)
        {
            if (gnssProcessingErrors == null || gnssProcessingErrors.Count == 0)
            {
                return null;
            }

            // The HashSet drops repeated descriptions, so ten identical errors yield a single
            // entry.
            var errors = new HashSet<string>();

            foreach (var error in gnssProcessingErrors)
            {
                errors.Add(error.Description());

                // Stops once ten distinct descriptions are collected; later errors are not read.
                if (errors.Count == 10)
                {
                    break;
                }
            }

            var message = string.Join(@"; ", errors);

            // The suffix test uses the total error count, not the distinct count. For example, 12
            // errors with only 4 distinct descriptions give four entries followed by the "more"
            // suffix.
            if (gnssProcessingErrors.Count > 10)
            {
                // The "N more" resource is formatted with an empty argument, not with the number
                // of remaining errors.
                message += @"; " + string.Format(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_N_more, string.Empty);
            }

            return message;
        }

        private static FastLazy<string> GetSatelliteInfo(IGNSSSvInfo gnssSvInfo)
        {
            // Shows "used / available" when either count is positive, for example 7 used of 9
            // available gives "7 / 9". A null info, or zero for both counts, shows Dash.
            return new FastLazy<string>(() => gnssSvInfo != null && (gnssSvInfo.SvUsedCount > 0 || gnssSvInfo.SvAvailableCount > 0) ? gnssSvInfo.SvUsedCount + @" / " + gnssSvInfo.SvAvailableCount : Dash);
        }

        /// <summary>
        /// Wraps CompareByTarget into the comparable that the targetSorting field caches.
        /// </summary>
        private IComparable CreateTargetSorting()
        {
            return this.CreateSorting<GNSSPositionGridViewModel>(this.CompareByTarget);
        }

        /// <summary>
        /// Orders rows by TargetPointId using NaturalStringComparer's default instance.
        /// </summary>
        private int CompareByTarget(GNSSPositionGridViewModel other)
        {
            return NaturalStringComparer.DefaultInstance.Compare(this.TargetPointId, other.TargetPointId);
        }

        /// <summary>
        /// Puts every value derived from the kernel result back to its placeholder: Dash for
        /// observation texts, empty for model and message texts, NaN for the cut-off angle and zero
        /// for the epoch counts.
        /// </summary>
        private void ResetGNSSKernelResult()
        {
            this.MessageImageKey = "AlrinorIcons.Transparent16";
            this.BeidouObservationsInfo = Dash;
            this.GalileoObservationsInfo = Dash;
            this.GlonassObservationsInfo = Dash;
            this.GPSObservationsInfo = Dash;
            this.QzssObservationsInfo = Dash;
            // Replacing these lazies with FastLazy.Empty discards any text deferred for the
            // previous kernel result, so no stale message can be evaluated later.
            this.ionosphericModel = FastLazy.Empty;
            this.message = FastLazy.Empty;
            this.StochasticModel = string.Empty;
            this.troposphericModel = FastLazy.Empty;
            // NaN marks the cut-off angle as unknown until processing parameters supply one.
            this.CutOffAngle = double.NaN;
            this.CommonEpochs = 0;
            this.FixedEpochs = 0;
        }

        /// <summary>
        /// Returns every value derived from the position to its placeholder, so a Set call that
        /// stops early still shows a consistent empty row.
        /// </summary>
        private void ResetGNSSPosition()
        {
            this.TargetPointId = string.Empty;
            this.ImageKey = string.Empty;
            this.AmbiguityStatus = string.Empty;
            this.AmbiguityStatusImageKey = string.Empty;
            this.AntennaHeight = double.NaN;
            this.SetupImageKey = "AlrinorIcons.Transparent16";
            this.SetupName = string.Empty;
            // This clears the solution, frequency, system, ephemeris and optimization texts,
            // including those that SetGNSSKernelResult writes for group rows.
            this.solutionOptimization = FastLazy.Empty;
            this.targetPointRole = FastLazy.Empty;
            this.beidouSatellitesInfo = FastLazy.Dash;
            this.ephemerisType = FastLazy.Empty;
            // Setting this to null makes every extended-position getter return NaN until a
            // non-Motion single position is set again.
            this.extendedGnssPosition = null;
            this.frequency = FastLazy.Empty;
            this.galileoSatellitesInfo = FastLazy.Dash;
            this.gdop = FastLazy.Dash;
            this.glonassSatellitesInfo = FastLazy.Dash;
            this.gnssType = FastLazy.Empty;
            this.gpsSatellitesInfo = FastLazy.Dash;
            this.hdop = FastLazy.Dash;
            this.occupationKind = FastLazy.Empty;
            this.pdop = FastLazy.Dash;
            this.qzssSatellitesInfo = FastLazy.Dash;
            this.solutionType = FastLazy.Empty;
            this.vdop = FastLazy.Dash;
            this.WGS84CartesianX = double.NaN;
            this.WGS84CartesianY = double.NaN;
            this.WGS84CartesianZ = double.NaN;
            // The chained assignment sets all three deltas and the slope distance to NaN.
            this.Dx = this.Dy = this.Dz = this.SlopeDistance = double.NaN;
            // MinValue serves as the no-time value for duration, start and end.
            this.Duration = TimeSpan.MinValue;
            this.EndTime = DateTime.MinValue;
            this.StartTime = DateTime.MinValue;
            // Group rows and rows under a parent kernel result get null, and all others get false.
            // The setter runs only if this differs from the current value, and it reads
            // GNSSPosition, which at this point still holds the previous position.
            this.IsStored = this.IsPositionGroup || this.ParentGNSSKernelResult != null ? (bool?)null : false;
        }

        /// <summary>
        /// Replaces the kernel result and rebuilds the texts derived from it: group aggregates,
        /// processing-model texts and the message column. The message part needs GNSSPosition to be
        /// set already.
        /// </summary>
        private void SetGNSSKernelResult(IGNSSKernelResult newGnsskernel)
        {
            // The reset comes first, so a null kernel result leaves placeholders and not the
            // previous result's values.
            this.ResetGNSSKernelResult();

            this.GNSSKernelResult = newGnsskernel;

            if (this.GNSSKernelResult == null)
            {
                return;
            }

            // Group rows show processing information aggregated over the whole kernel result,
            // computed by the static helper of GNSSKernelResultViewModel.
            if (this.IsPositionGroup)
            {
                string solutionType = null;
                string frequency = null;
                string gnssType = null;
                string ephemerisType = null;
                string solutionOptimization = null;
                Alrinor.Sprout.Dom.Windows.Gnss.GNSSKernelResultViewModel.AggregateProcessingInformation(this.GNSSKernelResult, out solutionType, out frequency, out gnssType, out ephemerisType, out solutionOptimization);
                this.solutionType = new FastLazy<string>(solutionType);
                this.frequency = new FastLazy<string>(frequency);
                this.gnssType = new FastLazy<string>(gnssType);
                this.ephemerisType = new FastLazy<string>(ephemerisType);
                this.solutionOptimization = new FastLazy<string>(solutionOptimization);
            }

            // Parameters can be absent; the cut-off angle and model texts then keep their reset
            // values.
            this.gnssProcessingParameter = this.GNSSKernelResult.UsedProcessingParameters;

            if (this.gnssProcessingParameter != null)
            {
                this.CutOffAngle = this.gnssProcessingParameter.CutOffAngle;
                this.troposphericModel = this.gnssProcessingParameter.TroposphericModel.GetLazyTranslation();
                this.ionosphericModel = this.gnssProcessingParameter.IonosphericModel.GetLazyTranslation();
            }

            // Processing errors are picked by the position's occupation window, so without a
            // position there is nothing more to fill.
            if (this.GNSSPosition == null)
            {
                return;
            }

            IList<IGNSSProcessingError> errors = null;

            // Only the concrete GNSSKernelResult type can list errors for a time span; other
            // implementations leave errors null and the message column empty.
            if (this.GNSSKernelResult is Alrinor.Sprout.Dom.Gnss.GNSSKernelResult result)
            {
                errors = result.GetGNSSProcessingErrors(this.GNSSPosition.StartOfOccupation, this.GNSSPosition.EndOfOccupation());
            }

            if (errors == null)
            {
                return;
            }

            // Only public messages affect the icon and the message text, though the total error
            // count below still decides whether any text is built.
            List<IGNSSProcessingError> publicMessages = errors.Where(e => e.IsPublic()).ToList();

            // Starts with the alert key if any public message exists, and with the same key
            // ResetGNSSKernelResult uses otherwise.
            this.MessageImageKey = publicMessages.Count > 0 ? "AlrinorIcons.Alert16" : "AlrinorIcons.Transparent16";

            // The first public message that is an error or a warning decides the key and ends the
            // loop, so a warning listed before an error leaves the warning key. Messages that are
            // neither keep the alert key.
            foreach (var publicMessage in publicMessages)
            {
                if (publicMessage.IsError())
                {
                    this.MessageImageKey = "<error image key>";
                    break;
                }

                if (publicMessage.IsWarning())
                {
                    this.MessageImageKey = "<warning image key>";
                    break;
                }
            }

            // The text is built only when the column is read. When errors exist but none are
            // public, it evaluates to null.
            this.message = errors.Count == 0 ? FastLazy.Empty : new FastLazy<string>(() => GetGNSSProcessingErrorsMessage(publicMessages));
        }

        /// <summary>
        /// Replaces the position and rebuilds every value derived from it. Group rows take a short
        /// branch based on the track; single rows fill DOPs, point id, deltas, coordinates and
        /// satellite texts.
        /// </summary>
        private void SetGNSSPosition(IGNSSPosition newGNSSPosition)
        {
            // The reset runs first, so every early return leaves placeholders rather than values
            // from the previous position.
            this.ResetGNSSPosition();

            this.GNSSPosition = newGNSSPosition;

            if (this.GNSSPosition == null)
            {
                return;
            }

            // Start is converted as local time and end is start plus occupation time; for example,
            // 10:00 with 30 minutes gives 10:30.
            this.StartTime = this.GNSSPosition.StartOfOccupation.ToDateTime(DateTimeKind.Local);
            this.Duration = this.GNSSPosition.OccupationTime;
            this.EndTime = this.StartTime.Add(this.GNSSPosition.OccupationTime);

            object setupSource;

            // SPP positions take their setup from Source; other positions take it from the target
            // instrument setup. The cast below yields null for anything that is not an instrument
            // setup.
            if (this.GNSSPosition.IsSPP())
            {
                setupSource = this.GNSSPosition.Source;
            }
            else
            {
                setupSource = this.GNSSPosition.TargetGNSSInstrumentSetup();
            }

            IGNSSInstrumentSetup setup = setupSource as IGNSSInstrumentSetup;

            // Without a setup, the occupation kind stays empty, the antenna type stays null and
            // the antenna height stays NaN from the reset.
            if (setup != null)
            {
                // The event and auto-point modes take priority over the setup's own occupation
                // kind.
                if (this.GNSSPosition.IsEvent())
                {
                    this.occupationKind = OccupationMode.Event.GetLazyTranslation();
                }
                else if (this.GNSSPosition.IsAutoPoint())
                {
                    this.occupationKind = OccupationMode.AutoPoint.GetLazyTranslation();
                }
                else
                {
                    // An Unknown occupation kind shows empty text rather than a translation of
                    // Unknown.
                    this.occupationKind = setup.OccupationKind != Alrinor.Sprout.Dom.Gnss.OccupationKind.Unknown ? setup.OccupationKind.GetLazyTranslation() : FastLazy.Empty;
                }

                // Any missing link in the chain from interval to antenna info leaves AntennaType
                // null.
                this.AntennaType = setup.Interval?.Track?.AntennaInfo?.GetDisplayIGSName();
                // The height helper is called with NaN as its argument.
                this.AntennaHeight = setup.TrueVerticalAntennaHeight(double.NaN);
            }

            // Group rows are labelled by track name and end in this branch. They get no DOPs,
            // deltas, coordinates or extended position, so those columns stay NaN or Dash.
            if (this.IsPositionGroup)
            {
                string trackName = this.GNSSPosition.TrackName();
                this.TargetPointId = trackName;
                this.Name = trackName;
                this.ImageKey = EntityRepresentationProvider.GetImageKeyForGNSSPosition(this.Context.QueryCache, this.GNSSPosition);
                // Repeats the time values assigned above with the same inputs.
                this.StartTime = this.GNSSPosition.StartOfOccupation.ToDateTime(DateTimeKind.Local);
                this.Duration = this.GNSSPosition.OccupationTime;
                this.EndTime = this.StartTime.Add(this.GNSSPosition.OccupationTime);

                // SPP groups get no setup name or image, so the reset values remain.
                if (!this.GNSSPosition.IsSPP() && this.GNSSPosition.Source != null)
                {
                    EntityRepresentation groupRepresentation = this.GNSSPosition.Source.Representation(this.Context.DocumentContext.Perspective);
                    this.SetupName = groupRepresentation.Label;
                    this.SetupImageKey = groupRepresentation.ImageKey;
                }

                // SPP groups use the source track and all others use the target track, mirroring
                // how the setup was chosen above.
                IGNSSTrack track = this.GNSSPosition.IsSPP() ? this.GNSSPosition.SourceTrack() : this.GNSSPosition.TargetTrack();
                // Overwrites the setup-based occupation kind with the track kind, computed from
                // the intervals the query cache maps to this track.
                this.occupationKind = track.TrackKind(this.Context.QueryCache.GNSSTrackToGNSSIntervals[track]).GetLazyTranslation();

                return;
            }

            // Single rows start as NotStored when there is no parent kernel result, and with a
            // null status otherwise. This replaces whatever the IsStored assignment in
            // ResetGNSSPosition produced.
            this.StoredStatus = this.ParentGNSSKernelResult == null ? NotStored : null;
            // RTK positions show the Predicted ephemeris kind and all others show Broadcast.
            this.ephemerisType = (this.GNSSPosition.BaselineFlags.HasFlag(GNSSBaselineFlags.Rtk) ? EphemerisKind.Predicted : EphemerisKind.Broadcast).GetLazyFlagsTranslation();
            // These lambdas read GNSSPosition when the column is first evaluated, not at this
            // point.
            this.solutionType = new FastLazy<string>(() => this.GNSSPosition.FormattedPositionKind());
            this.solutionOptimization = new FastLazy<string>(() => this.GNSSPosition.FormattedSolutionKind());
            this.frequency = new FastLazy<string>(() => FrequencyBandExtensions.ToString(this.GNSSPosition.FrequencyBand, this.GNSSPosition.SystemUsed));
            this.gnssType = this.GNSSPosition.SystemUsed.GetLazyFlagsTranslation();
            // DOP values are used only when they are GNSSDOP instances; any other type casts to
            // null and takes the Dash or range path in GetDOPInfo.
            this.gdop = GetDOPInfo(this.GNSSPosition.DOP as GNSSDOP, this.GNSSPosition.MinDOP as GNSSDOP, this.GNSSPosition.MaxDOP as GNSSDOP, DOPKind.GDOP);
            this.hdop = GetDOPInfo(this.GNSSPosition.DOP as GNSSDOP, this.GNSSPosition.MinDOP as GNSSDOP, this.GNSSPosition.MaxDOP as GNSSDOP, DOPKind.HDOP);
            this.pdop = GetDOPInfo(this.GNSSPosition.DOP as GNSSDOP, this.GNSSPosition.MinDOP as GNSSDOP, this.GNSSPosition.MaxDOP as GNSSDOP, DOPKind.PDOP);
            this.vdop = GetDOPInfo(this.GNSSPosition.DOP as GNSSDOP, this.GNSSPosition.MinDOP as GNSSDOP, this.GNSSPosition.MaxDOP as GNSSDOP, DOPKind.VDOP);

            // Without a Source, the target point id and setup name keep their empty reset values.
            if (this.GNSSPosition.Source != null)
            {
                // SPP positions use the source technical point's id, or a created point id when no
                // technical point exists.
                if (this.GNSSPosition.IsSPP())
                {
                    ITechnicalPoint technicalPoint = this.GNSSPosition.SourceTechnicalPoint();
                    this.TargetPointId = technicalPoint?.PointId() ?? this.GNSSPosition.CreatePointId();
                }
                else
                {
                    // Non-SPP rows show the Source's representation as the setup, then look for
                    // the point id on the instrument setup.
                    EntityRepresentation representation = this.GNSSPosition.Source.Representation(this.Context.DocumentContext.Perspective);
                    this.SetupName = representation.Label;
                    this.SetupImageKey = representation.ImageKey;

                    string pointId = setup?.TechnicalPoint?.PointId();

                    // A null setup, a missing technical point or an empty id all fall back to a
                    // point id created from the position.
                    if (string.IsNullOrEmpty(pointId))
                    {
                        pointId = this.GNSSPosition.CreatePointId();
                    }

                    this.TargetPointId = pointId;
                }
            }

            // Motion positions get NaN deltas and the warning key for the ambiguity icon, then
            // return. Their coordinates, extended position, ambiguity text, role and satellite
            // texts keep their reset values.
            if (this.GNSSPosition.BaselineFlags.HasFlag(GNSSBaselineFlags.Motion))
            {
                this.Dx = double.NaN;
                this.Dy = double.NaN;
                this.Dz = double.NaN;
                this.SlopeDistance = double.NaN;
                this.AmbiguityStatusImageKey = "<warning image key>";

                return;
            }

            // Deltas come straight from the position. The slope distance is computed by
            // CalculateLength.
            this.Dx = this.GNSSPosition.DX;
            this.Dy = this.GNSSPosition.DY;
            this.Dz = this.GNSSPosition.DZ;
            this.SlopeDistance = this.GNSSPosition.CalculateLength();

            this.WGS84CartesianX = this.GNSSPosition.X;
            this.WGS84CartesianY = this.GNSSPosition.Y;
            this.WGS84CartesianZ = this.GNSSPosition.Z;
            // The extended position is built lazily in the document's perspective, so the
            // coordinate and quality getters pay for it only when read.
            this.extendedGnssPosition = new FastLazy<ExtendedGNSSPosition>(() => new ExtendedGNSSPosition(this.GNSSPosition, this.Context.DocumentContext.Perspective));

            // The AmbiguityResolved flag alone decides between Yes and No.
            this.AmbiguityStatus = this.GNSSPosition.BaselineFlags.HasFlag(GNSSBaselineFlags.AmbiguityResolved) ? Yes : No;
            this.targetPointRole = this.GNSSPosition.EstablishPostProcessedPointRole().GetLazyTranslation();
            this.ImageKey = EntityRepresentationProvider.GetImageKeyForGNSSPosition(this.Context.QueryCache, this.GNSSPosition);

            // Each satellite system gets its own "used / available" text from its SV info.
            this.gpsSatellitesInfo = GetSatelliteInfo(this.GNSSPosition.GpsSvInfo);
            this.beidouSatellitesInfo = GetSatelliteInfo(this.GNSSPosition.BeidouSvInfo);
            this.galileoSatellitesInfo = GetSatelliteInfo(this.GNSSPosition.GalileoSvInfo);
            this.glonassSatellitesInfo = GetSatelliteInfo(this.GNSSPosition.GlonassSvInfo);
            this.qzssSatellitesInfo = GetSatelliteInfo(this.GNSSPosition.QzssSvInfo);
        }
        #endregion
    }
}
