/*
 * Maps a project's coordinate settings (coordinate system kind, geodetic datum, height kind and
 * grid axis order) onto three ordinate slots, and gives each slot a column header, a short header,
 * a value read from a transformation result and a setter that writes into a position. Technical
 * points and data-source positions are first converted by the perspective's transformation set
 * provider. The ICoordinateTransformationResult overloads then pick the property that fits the
 * current settings. The settings sit in the crs object and the coordinateOrder field, and both
 * constructors subscribe the instance to the perspective's event aggregator so that each
 * settings-changing message overwrites them. Combinations the switches don't match give null
 * headers, NaN values or exceptions from the setters.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Properties;
using System;
using System.Globalization;

namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Every header and ordinate member reads the current settings each time it is called, so
    /// results follow the latest settings message without being rebuilt.
    /// </summary>
    public sealed class OrdinateProvider : IWeakEventListener<ISettingsChangingEventArgs<ProjectSettings>>
    {
        /// <summary>
        /// Holds the coordinate system kind, geodetic datum and height kind. Reads lock on this
        /// object, and Listen writes these three properties when project settings change.
        /// </summary>
        private readonly ICoordinateReferenceSystem crs;
        private readonly IPerspective perspective;
        /// <summary>
        /// Decides whether grid Northing or Easting fills the first slot. It is not readonly
        /// because Listen replaces it.
        /// </summary>
        private CoordinateOrder coordinateOrder;
        /// <summary>
        /// The two shifts and the combined factor are only stored and exposed here: no header or
        /// ordinate computation in this class uses them.
        /// </summary>
        private double northingShift;
        private double eastingShift;
        private double averageCombinedFactor;

        /// <summary>
        /// Both arguments are required and throw ArgumentNullException when null. The shifts and
        /// combined factor stay at 0 until the first settings-changing message arrives.
        /// </summary>
        public OrdinateProvider(IPerspective perspective, ICoordinateReferenceSystem crs, CoordinateOrder coordinateOrder)
        {
            if (perspective == null) throw new ArgumentNullException(nameof(perspective));
            if (crs == null) throw new ArgumentNullException(nameof(crs));

            this.perspective = perspective;
            // Wraps the passed system in a CoordinateReferenceSystem because Listen later assigns
            // its properties through this field.
            this.crs = new CoordinateReferenceSystem(crs);
            this.coordinateOrder = coordinateOrder;
            // Subscribes last, so a settings message can only reach a fully assigned instance.
            perspective.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Builds the reference system and the numeric settings from a settings object instead of
        /// taking an existing system. Both arguments must be non-null.
        /// </summary>
        public OrdinateProvider(IPerspective perspective, ICoordinateSystemSettings coordinateSystemSettings)
        {
            if (perspective == null) throw new ArgumentNullException(nameof(perspective));
            if (coordinateSystemSettings == null) throw new ArgumentNullException(nameof(coordinateSystemSettings));

            this.perspective = perspective;
            this.coordinateOrder = coordinateSystemSettings.CoordinateOrder;
            // Fills a new reference system field by field from the settings, the same three
            // properties that Listen later overwrites.
            var crs = new CoordinateReferenceSystem();
            crs.CoordinateSystem = coordinateSystemSettings.CoordinateSystem;
            crs.GeodeticDatum = coordinateSystemSettings.GeodeticDatum;
            crs.HeightKind = coordinateSystemSettings.HeightKind;
            this.crs = crs;
            // Unlike the first constructor, this one also copies the northing and easting shifts
            // and the average combined factor from the settings.
            this.NorthingShfit = coordinateSystemSettings.ProjectCoordinatesNorthingShift;
            this.EastingShift = coordinateSystemSettings.ProjectCoordinatesEastingShift;
            this.AverageCombinedFactor = coordinateSystemSettings.AverageCombinedFactor;
            perspective.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Static defaults name Easting, Northing and Orthometric height in that order, and they
        /// don't depend on any instance's settings.
        /// </summary>
        public static string DefaultFirstHeader => Resources.OrdinateProvider_Easting;
        public static string DefaultSecondHeader => Resources.OrdinateProvider_Northing;
        public static string DefaultThirdHeader => Resources.OrdinateProvider_Orthometric_Height;

        /// <summary>
        /// Read-only to callers; only a settings-changing message can change it after construction.
        /// </summary>
        public CoordinateOrder CoordinateOrder
        {
            get { return coordinateOrder; }
        }

        /// <summary>
        /// The private setter leaves the constructor and Listen as the only writers.
        /// </summary>
        public double NorthingShfit
        {
            get { return northingShift; }
            private set
            { northingShift = value; }
        }

        public double EastingShift
        {
            get { return eastingShift; }
            private set
            { eastingShift = value; }
        }

        public double AverageCombinedFactor
        {
            get { return averageCombinedFactor; }
            private set
            { averageCombinedFactor = value; }
        }

        /// <summary>
        /// The null argument is cast to IDataSource so the call resolves to that overload of
        /// GetProjectionEvaluator.
        /// </summary>
        public IProjectionEvaluator MasterProjectionEvaluator
        {
            get
            {
                return
               perspective.TransformationSetProvider.GetProjectionEvaluator((IDataSource)null);
            }
        }

        /// <summary>
        /// Each header getter and value method switches on this first and then on datum, height
        /// kind or order.
        /// </summary>
        public CoordinateSystemKind CoordinateSystemKind
        {
            get
            {
                // Reads the kind under a lock on the crs object.
                lock (crs)
                {
                    return crs.CoordinateSystem;
                }
            }
        }

        /// <summary>
        /// Long label for the first slot. For example, Grid with NorthingEasting gives the Northing
        /// label and Grid with EastingNorthing gives the Easting label, matching what GetFirstValue
        /// returns.
        /// </summary>
        public string FirstHeader
        {
            get
            {
                var cs = CoordinateSystemKind;
                switch (cs)
                {
                    // Cartesian and Ellipsoidal labels depend on the datum: WGS84 and Local each
                    // have their own resource, and any other datum gives null.
                    case CoordinateSystemKind.Cartesian:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_X
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_X
                            : null;
                    case CoordinateSystemKind.Ellipsoidal:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_Latitude
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_Latitude
                            : null;
                    // For a grid system the axis order decides which of the two horizontal axes is
                    // labelled first, and an order that is neither value gives null.
                    case CoordinateSystemKind.Grid:
                        {
                            var order = CoordinateOrder;
                            switch (order)
                            {
                                case CoordinateOrder.NorthingEasting:
                                    return Resources.OrdinateProvider_Northing;
                                case CoordinateOrder.EastingNorthing:
                                    return Resources.OrdinateProvider_Easting;
                                default:
                                    return null;
                            }
                        }
                    // In a Local system the first slot carries the elevation, so its label is
                    // Elevation. GetFirstValue returns a height for the same case.
                    case CoordinateSystemKind.Local:
                        return Resources.OrdinateProvider_Elevation;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Follows the same switch as FirstHeader but uses abbreviated resources: Lat for
        /// ellipsoidal and N or E for grid. Cartesian and Local use the same resources as the long
        /// form.
        /// </summary>
        public string FirstHeaderShort
        {
            get
            {
                var cs = CoordinateSystemKind;
                switch (cs)
                {
                    case CoordinateSystemKind.Cartesian:
                        return
                             GeodeticDatum == GeodeticDatumKind.WGS84
                             ? Resources.OrdinateProvider_WGS84_X
                             : GeodeticDatum == GeodeticDatumKind.Local
                             ? Resources.OrdinateProvider_X
                             : null;
                    case CoordinateSystemKind.Ellipsoidal:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_Lat
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_Lat
                            : null;
                    case CoordinateSystemKind.Grid:
                        {
                            var order = CoordinateOrder;
                            switch (order)
                            {
                                case CoordinateOrder.NorthingEasting:
                                    return Resources.OrdinateProvider_N;
                                case CoordinateOrder.EastingNorthing:
                                    return Resources.OrdinateProvider_E;
                                default:
                                    return null;
                            }
                        }
                    case CoordinateSystemKind.Local:
                        return Resources.OrdinateProvider_Elevation;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Returns the datum read under the crs lock. The local copy and the field refer to the
        /// same object because the field is readonly.
        /// </summary>
        public GeodeticDatumKind GeodeticDatum
        {
            get
            {
                var crs = this.crs;
                lock (crs)
                {
                    return this.crs.GeodeticDatum;
                }
            }
        }

        /// <summary>
        /// Read under the same lock as the other crs properties. Only the third-slot members
        /// consult it.
        /// </summary>
        public HeightKind HeightKind
        {
            get
            {
                var crs = this.crs;
                lock (crs)
                {
                    return this.crs.HeightKind;
                }
            }
        }

        /// <summary>
        /// Label for the second slot. A grid system labels whichever horizontal axis the first slot
        /// did not take, and a Local system gives null because it has only the elevation ordinate.
        /// </summary>
        public string SecondHeader
        {
            get
            {
                var cs = CoordinateSystemKind;
                switch (cs)
                {
                    case CoordinateSystemKind.Cartesian:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_Y
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_Y
                            : null;
                    case CoordinateSystemKind.Ellipsoidal:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_Longitude
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_Longitude
                            : null;
                    case CoordinateSystemKind.Grid:
                        {
                            var order = CoordinateOrder;
                            switch (order)
                            {
                                case CoordinateOrder.NorthingEasting:
                                    return Resources.OrdinateProvider_Easting;
                                case CoordinateOrder.EastingNorthing:
                                    return Resources.OrdinateProvider_Northing;
                                default:
                                    return null;
                            }
                        }
                    // Local and any unlisted kind have no second label.
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Short form of SecondHeader, using Long for ellipsoidal and E or N for grid.
        /// </summary>
        public string SecondHeaderShort
        {
            get
            {
                var cs = CoordinateSystemKind;
                switch (cs)
                {
                    case CoordinateSystemKind.Cartesian:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_Y
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_Y
                            : null;
                    case CoordinateSystemKind.Ellipsoidal:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_Long
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_Long
                            : null;
                    case CoordinateSystemKind.Grid:
                        {
                            var order = CoordinateOrder;
                            switch (order)
                            {
                                case CoordinateOrder.NorthingEasting:
                                    return Resources.OrdinateProvider_E;
                                case CoordinateOrder.EastingNorthing:
                                    return Resources.OrdinateProvider_N;
                                default:
                                    return null;
                            }
                        }
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Always the H resource, whatever the coordinate system kind.
        /// </summary>
        public string ThirdHeaderShort
        {
            get { return Resources.OrdinateProvider_H; }
        }

        /// <summary>
        /// Label for the third slot: Z for Cartesian, a height label for Ellipsoidal, and Elevation
        /// for Grid.
        /// </summary>
        public string ThirdHeader
        {
            get
            {
                var cs = CoordinateSystemKind;
                switch (cs)
                {
                    case CoordinateSystemKind.Cartesian:
                        return
                            GeodeticDatum == GeodeticDatumKind.WGS84
                            ? Resources.OrdinateProvider_WGS84_Z
                            : GeodeticDatum == GeodeticDatumKind.Local
                            ? Resources.OrdinateProvider_Z
                            : null;
                    // With the WGS84 datum the label is always ellipsoidal height. With the Local
                    // datum the height kind chooses between ellipsoidal and orthometric, and any
                    // other height kind gives null.
                    case CoordinateSystemKind.Ellipsoidal:
                        {
                            var geoDatum = GeodeticDatum;
                            switch (geoDatum)
                            {
                                case GeodeticDatumKind.WGS84:
                                    return Resources.OrdinateProvider_WGS84_Ellipsoidal_Height;
                                case GeodeticDatumKind.Local:
                                    {
                                        var heightKind = HeightKind;
                                        switch (heightKind)
                                        {
                                            case HeightKind.Ellipsoidal: return Resources.OrdinateProvider_Ellipsoidal_Height;
                                            case HeightKind.Orthometric: return Resources.OrdinateProvider_Orthometric_Height;
                                            default: return null;
                                        }
                                    }
                                default: return null;
                            }
                        }
                    // For Grid the label is Elevation for either height kind, although
                    // GetThirdValue picks ellipsoidal or orthometric height by HeightKind.
                    case CoordinateSystemKind.Grid:
                        return Resources.OrdinateProvider_Elevation;
                    // A Local system gives no third label.
                    case CoordinateSystemKind.Local:
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Looked up from the perspective on each use, never cached.
        /// </summary>
        private ITransformationSetProvider TransformationSetProvider
        {
            get { return perspective.TransformationSetProvider; }
        }

        /// <summary>
        /// Once the perspective is disposed this returns NaN without converting. Otherwise it
        /// converts the point and passes the result to the overload that selects the ordinate.
        /// </summary>
        public double GetFirstValue(ITechnicalPoint technicalPoint)
        {
            if (perspective == null || perspective.IsDisposed) return double.NaN;

            return GetFirstValue(TransformationSetProvider.Convert(technicalPoint));
        }

        public double GetFirstValue(IDataSource dataSource, IPosition position)
        {
            if (perspective == null || perspective.IsDisposed) return double.NaN;

            return GetFirstValue(TransformationSetProvider.Convert(dataSource, position));
        }

        /// <summary>
        /// Picks the first ordinate from a conversion result. For example, with Grid and
        /// NorthingEasting, a result with Northing 5000 and Easting 2000 returns 5000, and with
        /// EastingNorthing it returns 2000. A null result throws, and unmatched kinds, datums or
        /// orders return NaN.
        /// </summary>
        public double GetFirstValue(ICoordinateTransformationResult coordinateTransformationResult)
        {
            if (coordinateTransformationResult == null) throw new ArgumentNullException("coordinateTransformationResult");

            var cs = CoordinateSystemKind;
            switch (cs)
            {
                case CoordinateSystemKind.Cartesian:
                    {
                        var geoDatum = GeodeticDatum;
                        switch (geoDatum)
                        {
                            case GeodeticDatumKind.WGS84: return coordinateTransformationResult.WGS84CartesianX;
                            case GeodeticDatumKind.Local: return coordinateTransformationResult.CartesianX;
                            default: return double.NaN;
                        }
                    }
                case CoordinateSystemKind.Ellipsoidal:
                    {
                        var geoDatum = GeodeticDatum;
                        switch (geoDatum)
                        {
                            case GeodeticDatumKind.WGS84: return coordinateTransformationResult.WGS84Latitude;
                            case GeodeticDatumKind.Local: return coordinateTransformationResult.Latitude;
                            default: return double.NaN;
                        }
                    }
                // The grid order here must stay in step with FirstHeader, so the header names the
                // value returned.
                case CoordinateSystemKind.Grid:
                    {
                        var order = CoordinateOrder;
                        switch (order)
                        {
                            case CoordinateOrder.EastingNorthing:
                                return coordinateTransformationResult.Easting;
                            case CoordinateOrder.NorthingEasting:
                                return coordinateTransformationResult.Northing;
                            default:
                                return double.NaN;
                        }
                    }
                // In a Local system the first slot is the result's combined
                // orthometric-or-ellipsoidal height.
                case CoordinateSystemKind.Local:
                    {
                        return coordinateTransformationResult.OrthometricOrEllipsoidalHeight;
                    }
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Calls the value methods one by one, so each reads the settings again. A settings change
        /// between the calls could mix two configurations.
        /// </summary>
        public void GetOrdinates(ICoordinateTransformationResult coordinateTransformationResult, out double firstValue, out double secondValue)
        {
            firstValue = GetFirstValue(coordinateTransformationResult);
            secondValue = GetSecondValue(coordinateTransformationResult);
        }

        /// <summary>
        /// Same as the two-value form, with GetThirdValue for the third slot.
        /// </summary>
        public void GetOrdinates(ICoordinateTransformationResult coordinateTransformationResult, out double firstValue, out double secondValue, out double thirdValue)
        {
            firstValue = GetFirstValue(coordinateTransformationResult);
            secondValue = GetSecondValue(coordinateTransformationResult);
            thirdValue = GetThirdValue(coordinateTransformationResult);
        }

        /// <summary>
        /// When the perspective is disposed, both outputs are set to NaN before returning, as C#
        /// requires of out parameters. Otherwise the position is converted once and both ordinates
        /// are read from that single result.
        /// </summary>
        public void GetOrdinates(IDataSource dataSource, IPosition position, out double firstValue, out double secondValue)
        {
            if (perspective == null || perspective.IsDisposed)
            {
                firstValue = double.NaN;
                secondValue = double.NaN;
                return;
            }
            GetOrdinates(TransformationSetProvider.Convert(dataSource, position), out firstValue, out secondValue);
        }

        /// <summary>
        /// Three-value form of the data-source overload: it converts once and fills all three
        /// outputs, or fills NaN after disposal.
        /// </summary>
        public void GetOrdinates(IDataSource dataSource, IPosition position, out double firstValue, out double secondValue, out double thirdValue)
        {
            if (perspective == null || perspective.IsDisposed)
            {
                firstValue = double.NaN;
                secondValue = double.NaN;
                thirdValue = double.NaN;
                return;
            }
            GetOrdinates(TransformationSetProvider.Convert(dataSource, position), out firstValue, out secondValue, out thirdValue);
        }

        /// <summary>
        /// Same pattern for a technical point: a single conversion feeds both ordinates.
        /// </summary>
        public void GetOrdinates(ITechnicalPoint technicalPoint, out double firstValue, out double secondValue)
        {
            if (perspective == null || perspective.IsDisposed)
            {
                firstValue = double.NaN;
                secondValue = double.NaN;
                return;
            }

            GetOrdinates(TransformationSetProvider.Convert(technicalPoint), out firstValue, out secondValue);
        }

        public void GetOrdinates(ITechnicalPoint technicalPoint, out double firstValue, out double secondValue, out double thirdValue)
        {
            if (perspective == null || perspective.IsDisposed)
            {
                firstValue = double.NaN;
                secondValue = double.NaN;
                thirdValue = double.NaN;
                return;
            }

            GetOrdinates(TransformationSetProvider.Convert(technicalPoint), out firstValue, out secondValue, out thirdValue);
        }

        /// <summary>
        /// Only builds a FastLazy whose lambda captures the data source and position. Conversion
        /// and the disposal check happen when the lambda runs, so they use the settings in force at
        /// that moment, not at this call.
        /// </summary>
        public void GetOrdinates(IDataSource dataSource, IPosition position, out FastLazy<Vector3D> result)
        {
            result = new FastLazy<Vector3D>(() =>
                {
                    Vector3D vector3D;

                    // Writing all three out arguments into the local struct's fields makes it
                    // definitely assigned, which lets it be returned without initialization. X, Y
                    // and Z receive the first, second and third slots, not fixed axes.
                    GetOrdinates(dataSource, position, out vector3D.X, out vector3D.Y, out vector3D.Z);

                    return vector3D;
                });
        }

        /// <summary>
        /// Lazy form for a technical point. It works like the data-source version and captures the
        /// point until the value is produced.
        /// </summary>
        public void GetOrdinates(ITechnicalPoint technicalPoint, out FastLazy<Vector3D> result)
        {
            result = new FastLazy<Vector3D>(() =>
                {
                    Vector3D vector3D;

                    GetOrdinates(technicalPoint, out vector3D.X, out vector3D.Y, out vector3D.Z);

                    return vector3D;
                });
        }

        /// <summary>
        /// Returns NaN after disposal. Otherwise it converts and selects the second ordinate.
        /// </summary>
        public double GetSecondValue(ITechnicalPoint technicalPoint)
        {
            if (perspective == null || perspective.IsDisposed) return double.NaN;

            return GetSecondValue(TransformationSetProvider.Convert(technicalPoint));
        }
        public double GetSecondValue(IDataSource dataSource, IPosition position)
        {
            if (perspective == null || perspective.IsDisposed) return double.NaN;

            return GetSecondValue(TransformationSetProvider.Convert(dataSource, position));
        }

        /// <summary>
        /// Mirrors GetFirstValue for the second slot: Cartesian Y, longitude, or the grid axis the
        /// first slot did not take. A null result throws.
        /// </summary>
        public double GetSecondValue(ICoordinateTransformationResult coordinateTransformationResult)
        {
            if (coordinateTransformationResult == null)
                throw new ArgumentNullException("coordinateTransformationResult");

            var cs = CoordinateSystemKind;
            switch (cs)
            {
                case CoordinateSystemKind.Cartesian:
                    {
                        var geoDatum = GeodeticDatum;
                        switch (geoDatum)
                        {
                            case GeodeticDatumKind.WGS84: return coordinateTransformationResult.WGS84CartesianY;
                            case GeodeticDatumKind.Local: return coordinateTransformationResult.CartesianY;
                            default: return double.NaN;
                        }
                    }
                case CoordinateSystemKind.Ellipsoidal:
                    {
                        var geoDatum = GeodeticDatum;
                        switch (geoDatum)
                        {
                            case GeodeticDatumKind.WGS84: return coordinateTransformationResult.WGS84Longitude;
                            case GeodeticDatumKind.Local: return coordinateTransformationResult.Longitude;
                            default: return double.NaN;
                        }
                    }
                // For a grid the axes swap against GetFirstValue: EastingNorthing returns Northing
                // here and Easting there.
                case CoordinateSystemKind.Grid:
                    {
                        var order = CoordinateOrder;
                        switch (order)
                        {
                            case CoordinateOrder.EastingNorthing:
                                return coordinateTransformationResult.Northing;
                            case CoordinateOrder.NorthingEasting:
                                return coordinateTransformationResult.Easting;
                            default:
                                return double.NaN;
                        }
                    }
                // A Local system has no second ordinate, so it yields NaN.
                case CoordinateSystemKind.Local:
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Returns NaN after disposal. Otherwise it converts and selects the third ordinate.
        /// </summary>
        public double GetThirdValue(ITechnicalPoint technicalPoint)
        {
            if (perspective == null || perspective.IsDisposed) return double.NaN;

            return GetThirdValue(TransformationSetProvider.Convert(technicalPoint));
        }

        public double GetThirdValue(IDataSource dataSource, IPosition position)
        {
            if (perspective == null || perspective.IsDisposed) return double.NaN;

            return GetThirdValue(TransformationSetProvider.Convert(dataSource, position));
        }

        /// <summary>
        /// Third ordinate: Cartesian Z, a height for Ellipsoidal and Grid, or the combined height
        /// for Local. Unmatched datum or height kind gives NaN, and a null result throws.
        /// </summary>
        public double GetThirdValue(ICoordinateTransformationResult coordinateTransformationResult)
        {
            if (coordinateTransformationResult == null)
                throw new ArgumentNullException("coordinateTransformationResult");

            var cs = CoordinateSystemKind;
            switch (cs)
            {
                case CoordinateSystemKind.Cartesian:
                    {
                        var geoDatum = GeodeticDatum;
                        switch (geoDatum)
                        {
                            case GeodeticDatumKind.WGS84: return coordinateTransformationResult.WGS84CartesianZ;
                            case GeodeticDatumKind.Local: return coordinateTransformationResult.CartesianZ;
                            default: return double.NaN;
                        }
                    }
                case CoordinateSystemKind.Ellipsoidal:
                    {
                        var geoDatum = GeodeticDatum;
                        switch (geoDatum)
                        {
                            case GeodeticDatumKind.WGS84:
                                return coordinateTransformationResult.WGS84EllipsoidalHeight;
                            case GeodeticDatumKind.Local:
                                {
                                    var heightKind = HeightKind;
                                    switch (heightKind)
                                    {
                                        case HeightKind.Ellipsoidal: return coordinateTransformationResult.EllipsoidalHeight;
                                        case HeightKind.Orthometric: return coordinateTransformationResult.OrthometricHeight;
                                        default: return double.NaN;
                                    }
                                }
                            default:
                                return double.NaN;
                        }
                    }
                // For Grid, the height kind alone picks ellipsoidal or orthometric height, with no
                // datum check.
                case CoordinateSystemKind.Grid:
                    {
                        var heightKind = HeightKind;
                        switch (heightKind)
                        {
                            case HeightKind.Ellipsoidal: return coordinateTransformationResult.EllipsoidalHeight;
                            case HeightKind.Orthometric: return coordinateTransformationResult.OrthometricHeight;
                            default: return double.NaN;
                        }
                    }
                // Local returns the same combined height that GetFirstValue returns, so both slots
                // report one value in that case.
                case CoordinateSystemKind.Local:
                    return coordinateTransformationResult.OrthometricOrEllipsoidalHeight;
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Writes the first-slot value into a position after checking that the position suits the
        /// current coordinate system kind, and throws InvalidOperationException when it doesn't.
        /// The position argument is not null-checked.
        /// </summary>
        public void SetFirstValue(IPosition position, double value)
        {
            var cs = CoordinateSystemKind;
            switch (cs)
            {
                case CoordinateSystemKind.Cartesian:
                    {
                        if (!position.IsCartesian()) throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error1);
                        position.X = value;
                        break;
                    }
                case CoordinateSystemKind.Ellipsoidal:
                    {
                        if (!position.IsEllipsoidal()) throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error2);
                        position.X = value;
                        break;
                    }
                // In a Local system the first slot is the elevation, so the value goes into Z
                // after checking that the position is vertical.
                case CoordinateSystemKind.Local:
                    {
                        if (!position.IsVertical()) throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error4);
                        position.Z = value;
                    }
                    break;
                case CoordinateSystemKind.Grid:
                    {
                        // Accepts a position that is local, or one that is both grid and vertical.
                        // Any other position throws.
                        if (!position.IsLocal() && !(position.IsGrid() && position.IsVertical()))
                            throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error3);

                        // Positions keep northing in X and easting in Y, as both setters assume.
                        // With EastingNorthing the first (easting) value goes to Y, and with
                        // NorthingEasting it goes to X. An order that matches neither case writes
                        // nothing.
                        var order = CoordinateOrder;
                        switch (order)
                        {
                            case CoordinateOrder.EastingNorthing:
                                position.Y = value;
                                break;
                            case CoordinateOrder.NorthingEasting:
                                position.X = value;
                                break;
                        }
                    }
                    break;
                default:
                    // Any kind without a case above throws NotSupportedException, with the kind
                    // formatted into the message.
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, Resources.OrdinateProvider_SetSecondValue_Error1, CoordinateSystemKind));
            }
        }

        /// <summary>
        /// Counterpart of SetFirstValue for the second slot. It uses the same checks, but a Local
        /// system has no case here and throws NotSupportedException.
        /// </summary>
        public void SetSecondValue(IPosition position, double value)
        {
            var cs = CoordinateSystemKind;
            switch (cs)
            {
                case CoordinateSystemKind.Cartesian:
                    {
                        // The break sits inside the success branch; the else branch throws, so
                        // control never falls through to the next case.
                        if (position.IsCartesian())
                        {
                            position.Y = value;
                            break;
                        }
                        else
                            throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error1);
                    }
                case CoordinateSystemKind.Ellipsoidal:
                    {
                        if (position.IsEllipsoidal())
                        {
                            position.Y = value;
                            break;
                        }
                        else
                            throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error2);
                    }
                // The grid check is the same as in SetFirstValue, so a position accepted there is
                // accepted here.
                case CoordinateSystemKind.Grid:
                    {
                        if (!position.IsLocal() && !(position.IsGrid() && position.IsVertical()))
                            throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error3);

                        // Writes the other axis: EastingNorthing puts the second (northing) value
                        // in X, and NorthingEasting puts the easting value in Y.
                        var order = CoordinateOrder;
                        switch (order)
                        {
                            case CoordinateOrder.EastingNorthing:
                                position.X = value;
                                break;
                            case CoordinateOrder.NorthingEasting:
                                position.Y = value;
                                break;
                        }
                        break;
                    }
                // Local and any unlisted kind are rejected.
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, Resources.OrdinateProvider_SetSecondValue_Error1, CoordinateSystemKind));
            }
        }

        /// <summary>
        /// Writes the height slot into Z once the position's kind has been checked. A Local system
        /// has no case here and throws NotSupportedException, even though its first slot is also a
        /// height.
        /// </summary>
        public void SetThirdValue(IPosition position, double value)
        {
            var cs = CoordinateSystemKind;
            switch (cs)
            {
                case CoordinateSystemKind.Cartesian:
                    {
                        if (position.IsCartesian())
                        {
                            position.Z = value;
                        }
                        else
                            throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error1);
                        break;
                    }
                // Grid requires IsLocalGrid here, a different test from the local-or-grid-vertical
                // check in the first two setters.
                case CoordinateSystemKind.Grid:
                    {
                        if (position.IsLocalGrid())
                        {
                            position.Z = value;
                        }
                        else
                            throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error3);
                    }
                    break;
                case CoordinateSystemKind.Ellipsoidal:
                    {
                        if (position.IsEllipsoidal())
                        {
                            position.Z = value;
                        }
                        else
                            throw new InvalidOperationException(Resources.OrdinateProvider_SetFirstValue_Error2);
                    }
                    break;

                // Every kind other than Cartesian, Grid and Ellipsoidal ends here.
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, Resources.OrdinateProvider_SetSecondValue_Error1, CoordinateSystemKind));
            }
        }

        /// <summary>
        /// Receives settings-changing messages from the subscription made in the constructor.
        /// Because it is an explicit interface implementation, callers reach it only through the
        /// listener interface.
        /// </summary>
        void IWeakEventListener<ISettingsChangingEventArgs<ProjectSettings>>.Listen(object sender, ISettingsChangingEventArgs<ProjectSettings> message)
        {
            // Every value below is read from the coordinate-system part of the incoming project
            // settings.
            var pj = message.Settings;
            // Order and the three crs properties are overwritten in place, so header and value
            // calls after this follow the new settings.
            this.coordinateOrder = pj.CoordinateSystemSettings.CoordinateOrder;
            this.crs.CoordinateSystem = pj.CoordinateSystemSettings.CoordinateSystem;
            this.crs.GeodeticDatum = pj.CoordinateSystemSettings.GeodeticDatum;
            this.crs.HeightKind = pj.CoordinateSystemSettings.HeightKind;
            // The message also refreshes the shifts and combined factor, which the first
            // constructor left at 0.
            this.NorthingShfit = pj.CoordinateSystemSettings.ProjectCoordinatesNorthingShift;
            this.EastingShift = pj.CoordinateSystemSettings.ProjectCoordinatesEastingShift;
            this.AverageCombinedFactor = pj.CoordinateSystemSettings.AverageCombinedFactor;
        }
    }
}
