/*
 * Converts coordinates between WGS84 and local datum frames (cartesian, ellipsoidal, grid and math
 * grid) and between ellipsoidal and orthometric heights. It uses one native converter built from
 * the transformation set and an ellipsoid. Public entry points either take reference systems or
 * name the frames directly. For reference systems, TryGetFrame maps each one to a native frame and
 * IsOrtho supplies the height flag. Every path ends in the private Transform, which calls the
 * converter under cvtSync and turns failure into NaN outputs. Height changes use the position's
 * undulation or ask the converter for one. ReleaseResources frees the native objects once,
 * converter first.
 */
namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using System;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Geometry.Shapes;
    using F = NativeCoordinateTypes.CoordinateFrameT;
    using CV = NativeCoordinateTypes;

    /// <summary>
    /// The evaluator's managed members: each conversion names its source and target frame and hands the
    /// point to the native converter built from the transformation set.
    /// </summary>
    public sealed partial class TransformationSetEvaluator
    {
        /// <summary>
        /// These are used only when the transformation set has no ellipsoid: the WGS84 semi-major
        /// axis in metres and its flattening.
        /// </summary>
        private const double Wgs84SemiMajorAxis = 6378137.0;
        private const double Wgs84Flattening = 1.0 / 298.257223563;

        public unsafe TransformationSetEvaluator(ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException("transformationSet");
            }
            // cvtSync serialises every call into the converter and the release of the native
            // objects.
            this.cvtSync = new object();
            IEllipsoid ellipsoid = transformationSet.Ellipsoid;
            this.cvtEllipsoid = (null != ellipsoid)
                                    ? Module1.CreateEllipsoid(ellipsoid.SemiMajorAxis, ellipsoid.Flattening)
                                    : Module1.CreateEllipsoid(Wgs84SemiMajorAxis, Wgs84Flattening);
            // Only the Interpolate kind selects the collocation set; every other kind uses the
            // standard one.
            CV.TransformationSetC.KindT kind = (transformationSet.TransformationSetKind == TransformationSetKind.Interpolate)
                                    ? CV.TransformationSetC.KindT.iCollocation
                                    : CV.TransformationSetC.KindT.iStandard;
            // The native set receives only its kind and whether a datum transformation exists.
            this.cvtTransformationSet = Module1.CreateTransformationSet(kind, null != transformationSet.DatumTransformation);
            // The converter is created last because it takes both the set and the ellipsoid.
            this.cvtConverter = Module1.CreateConverter(this.cvtTransformationSet, this.cvtEllipsoid);
        }

        ~TransformationSetEvaluator()
        {
            Dispose(false);
        }

        private unsafe void ReleaseResources()
        {
            lock (this.cvtSync)
            {
                // The disposed flag is checked under the lock, so a second release does nothing.
                if (!this.disposed)
                {
                    // The converter is deleted first, then the set and the ellipsoid it was built
                    // from, and each pointer is nulled after deletion.
                    Module1.Delete(this.cvtConverter);
                    Module1.Delete(this.cvtTransformationSet);
                    Module1.Delete(this.cvtEllipsoid);
                    this.cvtConverter = null;
                    this.cvtTransformationSet = null;
                    this.cvtEllipsoid = null;
                    this.disposed = true;
                }
            }
        }

        /// <summary>
        /// Every conversion in this class ends here. Both frames, both height flags and the
        /// undulation are decided by the caller.
        /// </summary>
        private unsafe bool Transform(F source, F target, double inputX, double inputY, double inputZ,
                                      bool sourceOrthoHeight, bool targetOrthoHeight, double undulation, bool isValidUndulation,
                                      out double outputX, out double outputY, out double outputZ)
        {
            // Rejects a disposed evaluator before the converter pointer is used.
            ThrowIfDisposed();
            // Stack buffers of three doubles (X, Y, Z) exist only for this call; the converter
            // writes its result into output.
            double* input = stackalloc double[3];
            double* output = stackalloc double[3];
            input[0] = inputX;
            input[1] = inputY;
            input[2] = inputZ;
            bool converted;
            // Only the native call is locked, because packing and unpacking use per-call buffers.
            lock (this.cvtSync)
            {
                converted = Module1.ConvertCoordinate(this.cvtConverter, source, target, input, sourceOrthoHeight, targetOrthoHeight,
                                                      undulation, isValidUndulation, output);
            }
            // On failure all three outputs are NaN whatever the converter wrote, so callers can
            // test either the return value or the coordinates.
            outputX = converted ? output[0] : double.NaN;
            outputY = converted ? output[1] : double.NaN;
            outputZ = converted ? output[2] : double.NaN;
            return converted;
        }

        private bool Transform(F source, F target, double x, double y, double z, bool isOrthoHeight, double undulation,
                               bool isValidUndulation, out double outputX, out double outputY, out double outputZ)
        {
            // One height flag is applied to both the source and the target side.
            return Transform(source, target, x, y, z, isOrthoHeight, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        }

        /// <summary>
        /// The frame of a reference system: WGS84 or local datum, Cartesian, ellipsoidal or grid.
        /// </summary>
        private static bool TryGetFrame(ICoordinateReferenceSystem crs, out F frame)
        {
            // frame is always assigned, so callers must check the return value. On false it may
            // hold any frame.
            frame = F.WGS84Cartesian;
            if (crs == null)
            {
                return false;
            }
            // Each datum is matched by two enum values. A datum that is neither makes every
            // coordinate system return false.
            bool wgs84 = crs.GeodeticDatum == GeodeticDatumKind.WGS84 || crs.GeodeticDatum == GeodeticDatumKind.Wgs84;
            bool local = crs.GeodeticDatum == GeodeticDatumKind.Local || crs.GeodeticDatum == GeodeticDatumKind.Local2;
            switch (crs.CoordinateSystem)
            {
                case CoordinateSystemKind.Cartesian:
                    // Any datum other than WGS84 maps to the local frame, but only a WGS84 or
                    // local datum returns true.
                    frame = wgs84 ? F.WGS84Cartesian : F.LocalCartesian;
                    return wgs84 || local;
                case CoordinateSystemKind.Ellipsoidal:
                case CoordinateSystemKind.Geographic:
                    frame = wgs84 ? F.WGS84Ellipsoidal : F.LocalEllipsoidal;
                    return wgs84 || local;
                // Grids exist only in the local datum, so a WGS84 grid returns false. Example: a
                // local datum with a Grid system gives LocalGrid and true.
                case CoordinateSystemKind.Grid:
                    frame = F.LocalGrid;
                    return local;
                default:
                    return false;
            }
        }

        private static bool IsOrtho(ICoordinateReferenceSystem crs)
        {
            // A null CRS counts as ellipsoidal.
            return crs != null && crs.HeightKind == HeightKind.Orthometric;
        }

        public bool ConvertCoordinates(double inputX, double inputY, double inputZ, ICoordinateReferenceSystem sourceCRS, ref double undulation, ref bool isValidUndulation, ref ICoordinateReferenceSystem targetCRS, out double outputX, out double outputY, out double outputZ)
        {
            F source, target;
            // Both systems must map to a frame. Otherwise all outputs are NaN and the converter is
            // never called.
            if (!TryGetFrame(sourceCRS, out source) || !TryGetFrame(targetCRS, out target))
            {
                outputX = outputY = outputZ = double.NaN;
                return false;
            }
            // The source and target height flags are passed separately, so the converter learns
            // each side's height kind. The ref arguments are only read here and return unchanged.
            return Transform(source, target, inputX, inputY, inputZ, IsOrtho(sourceCRS), IsOrtho(targetCRS), undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        }

        public bool ConvertCoordinates(double inputX, double inputY, double inputZ, ICoordinateReferenceSystem sourceCRS, ref ICoordinateReferenceSystem targetCRS, out double outputX, out double outputY, out double outputZ)
        {
            // No undulation is supplied: the value is NaN and the valid flag is false.
            double undulation = double.NaN;
            bool isValidUndulation = false;
            return ConvertCoordinates(inputX, inputY, inputZ, sourceCRS, ref undulation, ref isValidUndulation, ref targetCRS, out outputX, out outputY, out outputZ);
        }

        public bool ConvertCoordinates(IPosition input, ICoordinateReferenceSystem targetCRS, out IPosition output)
        {
            output = null;
            // The input's CRS is not checked here; a null CRS makes the frame lookup fail, and the
            // call returns false.
            if (input == null || targetCRS == null)
            {
                return false;
            }
            double undulation = input.Undulation;
            // A stored undulation is used whenever it is a number.
            bool isValidUndulation = !double.IsNaN(undulation);
            double x, y, z;
            if (!ConvertCoordinates(input.X, input.Y, input.Z, input.CRS, ref undulation, ref isValidUndulation, ref targetCRS, out x, out y, out z))
            {
                return false;
            }
            // The result is built on a CoordinateReferenceSystem made from targetCRS and keeps the
            // input's dimension and undulation.
            output = new Position(new CoordinateReferenceSystem(targetCRS), x, y, z, input.Dimension) { Undulation = input.Undulation };
            return true;
        }

        public bool ConvertCoordinates(ref IPosition input, ICoordinateReferenceSystem targetCRS)
        {
            IPosition output;
            if (!ConvertCoordinates(input, targetCRS, out output))
            {
                return false;
            }
            // The caller's position is replaced only on success; on failure it is left as it was.
            input = output;
            return true;
        }

        public bool ConvertCoordinates(ICoordinateReferenceSystem sourceCRS, ref Point3 input, ICoordinateReferenceSystem targetCRS)
        {
            double x, y, z;
            // A Point3 carries no CRS, so the source system is passed separately, and no
            // undulation is supplied.
            if (input == null || !ConvertCoordinates(input.X, input.Y, input.Z, sourceCRS, ref targetCRS, out x, out y, out z))
            {
                return false;
            }
            // A new point replaces the caller's point and keeps the original dimension.
            input = new Point3(x, y, z, input.Dimension);
            return true;
        }

        public bool ConvertHeight(ICoordinateReferenceSystem targetCRS, ref IPosition position)
        {
            if (targetCRS == null || position == null)
            {
                return false;
            }
            // Any target that is not orthometric is treated as ellipsoidal.
            return IsOrtho(targetCRS) ? ToOrthometricHeight(ref position) : ToEllipsoidalHeight(ref position);
        }

        public bool ToEllipsoidalHeight(ref IPosition position)
        {
            // Ellipsoidal height is orthometric height plus undulation, hence the positive sign.
            return ChangeHeight(ref position, HeightKind.Ellipsoidal, 1.0);
        }

        public bool ToOrthometricHeight(ref IPosition position)
        {
            // Orthometric height is ellipsoidal height minus undulation. Example: a height of 100
            // with an undulation of 40 gives 60.
            return ChangeHeight(ref position, HeightKind.Orthometric, -1.0);
        }

        /// <summary>
        /// Moves the height between ellipsoid and geoid by the position's undulation (or the geoid model's).
        /// </summary>
        private bool ChangeHeight(ref IPosition position, HeightKind heightKind, double sign)
        {
            if (position == null || position.CRS == null)
            {
                return false;
            }
            // If the position already has the requested height kind, it is returned untouched and
            // the call counts as a success.
            if (position.CRS.HeightKind == heightKind)
            {
                return true;
            }
            double undulation = position.Undulation;
            // The position's own undulation is preferred. The converter is asked only when it is
            // NaN, and a failed lookup leaves the position unchanged.
            if (double.IsNaN(undulation) && !TryCalculateUndulation(position, out undulation))
            {
                return false;
            }
            // A new CRS is built from the old one with the new height kind. X, Y and the dimension
            // carry over, and the undulation used is stored on the result.
            CoordinateReferenceSystem crs = new CoordinateReferenceSystem(position.CRS) { HeightKind = heightKind };
            position = new Position(crs, position.X, position.Y, position.Z + (sign * undulation), position.Dimension) { Undulation = undulation };
            return true;
        }

        public unsafe bool TryCalculateUndulation(double inputX, double inputY, double inputZ, ICoordinateReferenceSystem sourceCRS, out double undulation)
        {
            ThrowIfDisposed();
            F source;
            // undulation stays NaN unless the converter reports a value.
            undulation = double.NaN;
            if (!TryGetFrame(sourceCRS, out source))
            {
                return false;
            }
            double* input = stackalloc double[3];
            input[0] = inputX;
            input[1] = inputY;
            input[2] = inputZ;
            lock (this.cvtSync)
            {
                // X, Y and Z are read in the source frame, and the converter's success flag is
                // returned under the lock.
                return Module1.CalculateUndulation(this.cvtConverter, source, input, out undulation);
            }
        }

        public bool TryCalculateUndulation(IPosition position, out double undulation)
        {
            // Unlike the other position overloads, this one throws on null instead of returning
            // false.
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }
            return TryCalculateUndulation(position.X, position.Y, position.Z, position.CRS, out undulation);
        }

        private bool ToFrame(IPosition input, GeodeticDatumKind datum, CoordinateSystemKind system, out IPosition output)
        {
            // The target keeps the input's height kind, or ellipsoidal when the input has no CRS,
            // so only the frame changes.
            HeightKind heightKind = (input != null && input.CRS != null) ? input.CRS.HeightKind : HeightKind.Ellipsoidal;
            return ConvertCoordinates(input, new CoordinateReferenceSystem(datum, system, heightKind), out output);
        }

        /// <summary>
        /// Each of these names the datum and coordinate system of the target and goes through the
        /// CRS-based conversion.
        /// </summary>
        public bool ToLocalCartesian(IPosition input, out IPosition output) => ToFrame(input, GeodeticDatumKind.Local, CoordinateSystemKind.Cartesian, out output);
        public bool ToLocalEllipsoidal(IPosition input, out IPosition output) => ToFrame(input, GeodeticDatumKind.Local, CoordinateSystemKind.Ellipsoidal, out output);
        public bool ToLocalGrid(IPosition input, out IPosition output) => ToFrame(input, GeodeticDatumKind.Local, CoordinateSystemKind.Grid, out output);
        public bool ToWGS84Cartesian(IPosition input, out IPosition output) => ToFrame(input, GeodeticDatumKind.WGS84, CoordinateSystemKind.Cartesian, out output);
        public bool ToWGS84Ellipsoidal(IPosition input, out IPosition output) => ToFrame(input, GeodeticDatumKind.WGS84, CoordinateSystemKind.Ellipsoidal, out output);

        public bool ToLocalMathGrid(IPosition input, out IPosition output)
        {
            F source;
            double x, y, z;
            output = null;
            // A successful frame lookup guarantees that input.CRS is not null when the output is
            // built below.
            if (input == null || !TryGetFrame(input.CRS, out source)
                || !Transform(source, F.LocalMathGrid, input.X, input.Y, input.Z, IsOrtho(input.CRS), input.Undulation, !double.IsNaN(input.Undulation), out x, out y, out z))
            {
                return false;
            }
            // A math grid result is labelled as a local grid CRS with the input's height kind, and
            // the input's undulation is not copied to it.
            output = new Position(new CoordinateReferenceSystem(GeodeticDatumKind.Local, CoordinateSystemKind.Grid, input.CRS.HeightKind), x, y, z, input.Dimension);
            return true;
        }

        /// <summary>
        /// In these frame-named conversions the source and target are fixed, one height flag serves
        /// both sides, and the ref arguments are only read.
        /// </summary>
        public bool ConvertLocalCartesianToEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalCartesian, F.LocalEllipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool ConvertLocalCartesianToGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalCartesian, F.LocalGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool ConvertLocalEllipsoidalToCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalEllipsoidal, F.LocalCartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool ConvertLocalEllipsoidalToGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalEllipsoidal, F.LocalGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool ConvertLocalGridToCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalGrid, F.LocalCartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool ConvertLocalGridToEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalGrid, F.LocalEllipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool ConvertWGS84CartesianToEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Cartesian, F.WGS84Ellipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        /// <summary>
        /// This conversion takes no height flag and always passes ellipsoidal height to both sides.
        /// </summary>
        public bool ConvertWGS84EllipsoidalToCartesian(double inputX, double inputY, double inputZ, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Ellipsoidal, F.WGS84Cartesian, inputX, inputY, inputZ, false, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalCartesianToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalCartesian, F.LocalMathGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalCartesianToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalCartesian, F.WGS84Cartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalCartesianToWGS84Ellipsoid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalCartesian, F.WGS84Ellipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalEllipsoidalToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalEllipsoidal, F.LocalMathGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalEllipsoidalToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalEllipsoidal, F.WGS84Cartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalEllipsoidalToWGS84Ellipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalEllipsoidal, F.WGS84Ellipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalGridToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalGrid, F.LocalMathGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalGridToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalGrid, F.WGS84Cartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalGridToWGS84Ellipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalGrid, F.WGS84Ellipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalMathGridToLocalCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalMathGrid, F.LocalCartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalMathGridToLocalEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalMathGrid, F.LocalEllipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        /// <summary>
        /// Math grid to grid passes no height flag and no undulation.
        /// </summary>
        public bool TransformLocalMathGridToLocalGrid(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalMathGrid, F.LocalGrid, inputX, inputY, inputZ, false, double.NaN, false, out outputX, out outputY, out outputZ);
        public bool TransformLocalMathGridToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalMathGrid, F.WGS84Cartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformLocalMathGridToWGS84Ellipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.LocalMathGrid, F.WGS84Ellipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformWGS84CartesianToLocalCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Cartesian, F.LocalCartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformWGS84CartesianToLocalEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Cartesian, F.LocalEllipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformWGS84CartesianToLocalGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Cartesian, F.LocalGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformWGS84CartesianToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Cartesian, F.LocalMathGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformWGS84EllipsoidalToLocalCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Ellipsoidal, F.LocalCartesian, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformWGS84EllipsoidalToLocalEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Ellipsoidal, F.LocalEllipsoidal, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        public bool TransformWGS84EllipsoidalToLocalGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Ellipsoidal, F.LocalGrid, inputX, inputY, inputZ, isOrthoHeight, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
        /// <summary>
        /// As in the WGS84 ellipsoidal to cartesian case, ellipsoidal height is passed and there is
        /// no height flag.
        /// </summary>
        public bool TransformWGS84EllipsoidalToLocalMathGrid(double inputX, double inputY, double inputZ, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ) => Transform(F.WGS84Ellipsoidal, F.LocalMathGrid, inputX, inputY, inputZ, false, undulation, isValidUndulation, out outputX, out outputY, out outputZ);
    }
}
