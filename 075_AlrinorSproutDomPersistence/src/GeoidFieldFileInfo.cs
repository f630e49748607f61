namespace Alrinor.Sprout.Dom.Persistence
{
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using NLog;
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Provides a subset of information which stored in the geoid field file.
    /// </summary>
    public sealed class GeoidFieldFileInfo
    {
        /// <summary>
        /// Built through the private constructor, so every field keeps its default value. Convert
        /// on this instance throws, since File.Exists on a null path is false.
        /// </summary>
        public static readonly GeoidFieldFileInfo Default = new GeoidFieldFileInfo();

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private bool applyOnLocalSide;

        private DateTime created;

        private string description;

        private IEllipsoid ellipsoid;

        private string fullPath;

        private GeoidInterpolationKind interpolationKind;

        private Vector2D northEastCorner;

        private Vector2D southWestCorner;

        private double spacingEastWest;

        private double spacingNorthSouth;

        private CoordinateSystemKind systemKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoidFieldFileInfo"/> class
        /// from the given geoid model.
        /// </summary>
        /// <param name="geoidModel">Instance of the geoid model, cannot be null.</param>
        internal GeoidFieldFileInfo(IGeoidModel geoidModel)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException(ExceptionStrings.ArgumentFilepath);
            }

            // A usable local file name wins. Otherwise the path comes from the model manager. That
            // path is not checked here, because Initialize logs and stops when the file is
            // missing.
            string geoidFileFullPath =
                !string.IsNullOrEmpty(geoidModel.LocalFileName) && File.Exists(geoidModel.LocalFileName) ? geoidModel.LocalFileName :
                GeoidModelManager.GetFullGeoidModelFileName(geoidModel);

            this.Initialize(geoidFileFullPath);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoidFieldFileInfo"/> class
        /// from the given geoid field file path.
        /// </summary>
        /// <param name="geoidFileFullPath">
        /// A full path to the file on the local machine, for example
        /// "AT_EVN06Geo1122.gsi" .
        /// </param>
        internal GeoidFieldFileInfo(string geoidFileFullPath)
        {
            this.Initialize(geoidFileFullPath);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoidFieldFileInfo"/> class
        /// from the given geoid field file.
        /// </summary>
        /// <param name="geoidFieldFile">The geoid field file, cannot be null.</param>
        internal GeoidFieldFileInfo(IGeoidFieldFile geoidFieldFile)
        {
            this.Initialize(geoidFieldFile);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoidFieldFileInfo"/> class.
        /// No initialization logic is there in the body of this constructor at all.
        /// Intentionally, this constructor is private.
        /// </summary>
        private GeoidFieldFileInfo()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the geoid file should be applied on
        /// the local side, i.e. it alters heights of points which are observed in the local system.
        /// </summary>
        /// <returns>True if the geoid file should be applied on
        /// the local side, false otherwise.</returns>
        public bool ApplyOnLocalSide
        {
            get
            {
                return this.applyOnLocalSide;
            }
        }

        /// <summary>
        /// Gets the date and time when the geoid field file was created.
        /// </summary>
        public DateTime Created
        {
            get
            {
                return this.created;
            }
        }

        /// <summary>
        /// Gets a custom comment which is stored in the file.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
        }

        /// <summary>
        /// Gets the reference ellipsoid of the geoid field file.
        /// </summary>
        public IEllipsoid Ellipsoid
        {
            get
            {
                return this.ellipsoid;
            }
        }

        /// <summary>
        /// Gets the full path to the geoid field file, for which this description
        /// was created.
        /// </summary>
        public string FullPath
        {
            get
            {
                return this.fullPath;
            }
        }

        /// <summary>
        /// Gets an interpolation kind to be used by in the instrument.
        /// </summary>
        public GeoidInterpolationKind InterpolationKind
        {
            get
            {
                return this.interpolationKind;
            }

            private set
            {
                this.interpolationKind = value;
            }
        }

        /// <summary>
        /// Gets the coordinate of the north-east corner of the geoid grid,
        /// which is basically an area in which the corrections defined. The area is in
        /// the local system.
        /// </summary>
        public Vector2D NorthEastCorner
        {
            get
            {
                return this.northEastCorner;
            }
        }

        /// <summary>
        /// Gets X ordinate of the north-east corner of the
        /// geoid area defined in the local system.
        /// </summary>
        public double NorthEastCornerX
        {
            get
            {
                return this.northEastCorner.X;
            }
        }

        /// <summary>
        /// Gets Y ordinate of the north-east corner of the
        /// geoid area defined in the local system.
        /// </summary>
        public double NorthEastCornerY
        {
            get
            {
                return this.northEastCorner.Y;
            }
        }

        /// <summary>
        /// Gets the coordinate of the south-west corner of the geoid grid,
        /// which is basically an area in which the corrections are defined. The area is in
        /// the local system.
        /// </summary>
        public Vector2D SouthWestCorner
        {
            get
            {
                return this.southWestCorner;
            }
        }

        /// <summary>
        /// Gets X ordinate of the south-west corner of the
        /// geoid area defined in the local system.
        /// </summary>
        public double SouthWestCornerX
        {
            get
            {
                return this.southWestCorner.X;
            }
        }

        /// <summary>
        /// Gets Y ordinate of the south-west corner of the
        /// geoid area defined in the local system.
        /// </summary>
        public double SouthWestCornerY
        {
            get
            {
                return this.southWestCorner.Y;
            }
        }

        /// <summary>
        /// Gets a spacing of the "grid" in the same units as the coordinates
        /// are.
        ///
        /// The spacing defines how far the columns are from each other.
        /// </summary>
        public double SpacingEastWest
        {
            get
            {
                return this.spacingEastWest;
            }
        }

        /// <summary>
        /// Gets a spacing of the "grid" in the same units as the coordinates are.
        /// </summary>
        /// <remarks>
        /// The spacing defines how far the rows are, from each other.
        /// </remarks>
        public double SpacingNorthSouth
        {
            get
            {
                return this.spacingNorthSouth;
            }
        }

        /// <summary>
        /// Gets a type of the coordinate system for the corrections.
        /// </summary>
        public CoordinateSystemKind SystemKind
        {
            get
            {
                return this.systemKind;
            }

            private set
            {
                this.systemKind = value;
            }
        }

        /// <summary>
        /// Converts the geoid field file using the given parameters.
        /// </summary>
        /// <param name="param">
        /// The conversion parameters.
        /// Cannot be null.
        /// </param>
        public void Convert(GeoidFieldFileConverterParam param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("param");
            }

            // Checked again at conversion time, since the file may have been moved or deleted
            // after this description was read.
            if (!File.Exists(this.fullPath))
            {
                throw new InvalidOperationException("The geoid field file does not exist.");
            }

            var converter = new GeoidFieldFileConverter();
            converter.Convert(this.fullPath, param);
        }

        /// <summary>
        /// Gets a value indicating whether the geoid field file can be assigned
        /// to the given transformation set.
        /// </summary>
        /// <param name="transformationSet">
        /// A transformation set to be tested.
        /// </param>
        public bool IsAssignable(ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                return false;
            }

            // Without an ellipsoid in the file, nothing can be compared. The file is then accepted
            // for any transformation set, as long as its system is WGS84 or local.
            if (this.ellipsoid == null)
            {
                return this.systemKind == CoordinateSystemKind.Wgs84Datum
                    || this.systemKind == CoordinateSystemKind.Local;
            }

            IEllipsoid transformationSetEllipsoid = transformationSet.Ellipsoid;

            var transformationSetKind = transformationSet.TransformationSetKind;
            var fileKind = this.systemKind;
            switch (fileKind)
            {
                case CoordinateSystemKind.Wgs84Datum:
                    {
                        // Compares against the built-in WGS84 ellipsoid. The semi-major axis must
                        // agree to 5 decimal places and the flattening to 11. Later comparisons
                        // against the set's ellipsoid allow 10 flattening places.
                        bool geoidEllipsoidMatchesWgs84Ellipsoid =
                            AlmostEqualInDecimalPlacesNaNAware(
                                this.ellipsoid,
                                Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid,
                                5,
                                11);

                        // A WGS84 geoid applied on the global side fits when there is no
                        // transformation, or when the transformation is Classic3D. For any other
                        // transformation kind it fits only if heights are kept above the
                        // ellipsoid.
                        if (geoidEllipsoidMatchesWgs84Ellipsoid && !this.applyOnLocalSide)
                        {
                            if (!transformationSet.HasTransformation() ||
                                transformationSetKind == TransformationSetKind.Classic3D)
                            {
                                return true;
                            }

                            return transformationSet.GetHeightKind() ==
                                HeightKind.Ellipsoidal;
                        }

                        // A WGS84-based geoid applied on the local side is accepted outright for a
                        // TwoStep set, without comparing the set's ellipsoid.
                        if (geoidEllipsoidMatchesWgs84Ellipsoid &&
                            transformationSetKind == TransformationSetKind.TwoStep)
                        {
                            return true;
                        }

                        // Every later branch needs the set's ellipsoid, so a set without one is
                        // rejected.
                        if (transformationSetEllipsoid == null)
                        {
                            return false;
                        }

                        // Only Classic3D, OneStep and Interpolation may carry a transformation
                        // here. A set with no transformation falls through to the plain ellipsoid
                        // comparison.
                        if (transformationSet.HasTransformation() &&
                            transformationSetKind != TransformationSetKind.Classic3D &&
                            transformationSetKind != TransformationSetKind.OneStep &&
                            transformationSetKind != TransformationSetKind.Interpolate)
                        {
                            return false;
                        }

                        return AlmostEqualInDecimalPlacesNaNAware(
                            this.ellipsoid, transformationSetEllipsoid, 5, 10);
                    }

                case CoordinateSystemKind.Local:
                    {
                        if (transformationSetEllipsoid == null)
                        {
                            return false;
                        }

                        // A local-system geoid needs a projection, or a TwoStep or Interpolation
                        // set. Even then, its ellipsoid must match the set's ellipsoid.
                        if (transformationSet.HasProjection() ||
                            transformationSetKind == TransformationSetKind.TwoStep ||
                            transformationSetKind == TransformationSetKind.Interpolate)
                        {
                            return AlmostEqualInDecimalPlacesNaNAware(
                                this.ellipsoid, transformationSetEllipsoid, 5, 10);
                        }

                        return false;
                    }

                // Any system kind other than WGS84 or local is never assignable.
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the geoid field file can be assigned
        /// to the given transformation set.
        /// </summary>
        /// <param name="transformationSet">
        /// A transformation set to be tested.
        /// </param>
        /// <param name="currentEllipsoid">
        /// An ellipsoid from the current project.
        /// </param>
        /// <param name="currentProjection">
        /// A projection from the current project.
        /// </param>
        public bool IsAssignable(
            ITransformationSet transformationSet,
            IEllipsoid currentEllipsoid,
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection currentProjection)
        {
            if (transformationSet == null)
            {
                return false;
            }

            // Without a project ellipsoid, only the file's system kind decides. This mirrors the
            // null-ellipsoid rule of the other overload.
            if (currentEllipsoid == null)
            {
                return this.systemKind == CoordinateSystemKind.Wgs84Datum
                    || this.systemKind == CoordinateSystemKind.Local;
            }

            var transformationSetKind = transformationSet.TransformationSetKind;
            var fileKind = this.systemKind;
            switch (fileKind)
            {
                case CoordinateSystemKind.Wgs84Datum:
                    {
                        // Without an ellipsoid in the file, nothing can be compared. As in the
                        // other overload, a WGS84 file is then accepted.
                        if (this.ellipsoid == null)
                        {
                            return true;
                        }

                        bool geoidEllipsoidMatchesWgs84Ellipsoid =
                            AlmostEqualInDecimalPlacesNaNAware(
                                this.ellipsoid,
                                Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid,
                                5,
                                11);

                        if (geoidEllipsoidMatchesWgs84Ellipsoid && !this.applyOnLocalSide)
                        {
                            if (!transformationSet.HasTransformation() ||
                                transformationSetKind == TransformationSetKind.Classic3D)
                            {
                                return true;
                            }

                            return transformationSet.GetHeightKind() ==
                                HeightKind.Ellipsoidal;
                        }

                        if (geoidEllipsoidMatchesWgs84Ellipsoid &&
                            transformationSetKind == TransformationSetKind.TwoStep)
                        {
                            return true;
                        }

                        if (transformationSet.HasTransformation() &&
                            transformationSetKind != TransformationSetKind.Classic3D &&
                            transformationSetKind != TransformationSetKind.OneStep &&
                            transformationSetKind != TransformationSetKind.Interpolate)
                        {
                            return false;
                        }

                        // The file's ellipsoid is compared with the project ellipsoid, not with
                        // the transformation set's ellipsoid.
                        return AlmostEqualInDecimalPlacesNaNAware(
                            this.ellipsoid, currentEllipsoid, 5, 10);
                    }

                case CoordinateSystemKind.Local:
                    {
                        // A projection counts only when it actually carries parameters.
                        bool hasProjectionParam =
                            currentProjection != null &&
                            currentProjection.ProjectionParam != null;

                        // A local geoid without its own ellipsoid is accepted when the project has
                        // projection parameters, or when the set is OneStep, TwoStep or
                        // Interpolation.
                        if (this.ellipsoid == null)
                        {
                            return hasProjectionParam ||
                                transformationSetKind == TransformationSetKind.OneStep ||
                                transformationSetKind == TransformationSetKind.TwoStep ||
                                transformationSetKind == TransformationSetKind.Interpolate;
                        }

                        // OneStep is missing from this list, so a local geoid with an ellipsoid
                        // needs projection parameters, TwoStep or Interpolation. In those cases
                        // its ellipsoid must also match the project's.
                        if (hasProjectionParam ||
                            transformationSetKind == TransformationSetKind.TwoStep ||
                            transformationSetKind == TransformationSetKind.Interpolate)
                        {
                            return AlmostEqualInDecimalPlacesNaNAware(
                                this.ellipsoid, currentEllipsoid, 5, 10);
                        }

                        return false;
                    }

                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Both arguments are cast to IEllipsoid, so anything else throws InvalidCastException.
        /// Ellipsoids match only when both the semi-major axis and the flattening agree to their
        /// own number of decimal places. The flattening is tested only if the axis already agrees.
        /// </summary>
        private static bool AlmostEqualInDecimalPlacesNaNAware(
            object first,
            object second,
            int decimalPlacesSemiMajorAxis,
            int decimalPlacesFlattening)
        {
            if (MathPrecision.AlmostEqualInDecimalPlacesNaNAware(
                    ((IEllipsoid)first).SemiMajorAxis,
                    ((IEllipsoid)second).SemiMajorAxis,
                    decimalPlacesSemiMajorAxis))
            {
                return MathPrecision.AlmostEqualInDecimalPlacesNaNAware(
                    ((IEllipsoid)first).Flattening,
                    ((IEllipsoid)second).Flattening,
                    decimalPlacesFlattening);
            }

            return false;
        }

        /// <summary>
        /// An empty or missing path is only logged, never thrown. The instance then keeps all
        /// default field values: a null FullPath and ellipsoid, zero spacing, and the default
        /// SystemKind and Created. Callers must cope with such a half-empty description.
        /// </summary>
        private void Initialize(string geoidFileFullPath)
        {
            if (string.IsNullOrEmpty(geoidFileFullPath))
            {
                Logger.Warn(string.Format(CultureInfo.InvariantCulture, "The geoid field file '{0}' does not exist.", geoidFileFullPath));
                return;
            }

            if (!File.Exists(geoidFileFullPath))
            {
                Logger.Warn(string.Format(CultureInfo.InvariantCulture, "The geoid field file '{0}' does not exist.", geoidFileFullPath));
                return;
            }

            // FullPath is set only once the file is known to exist, so a non-null FullPath means
            // the file was present when this instance was built.
            this.fullPath = geoidFileFullPath;

            GeoidFieldFile geoidFieldFile = null;

            // The file object is disposed even when reading its header throws. All values are
            // copied into fields first, so this instance never keeps the file open after
            // construction.
            try
            {
                geoidFieldFile = new GeoidFieldFile(geoidFileFullPath);
                this.Initialize((IGeoidFieldFile)geoidFieldFile);
            }
            finally
            {
                if (geoidFieldFile != null)
                {
                    ((IDisposable)geoidFieldFile).Dispose();
                }
            }
        }

        /// <summary>
        /// Only copies header values. The caller keeps ownership of the file object and remains
        /// responsible for disposing it.
        /// </summary>
        private void Initialize(IGeoidFieldFile geoidFieldFile)
        {
            if (geoidFieldFile == null)
            {
                throw new ArgumentNullException("geoidFieldFile");
            }

            this.applyOnLocalSide = geoidFieldFile.ApplyOnLocalSide;
            this.created = geoidFieldFile.Created;
            this.description = geoidFieldFile.Description;
            // The file reports its ellipsoid as some other type, and it is cast here. Anything
            // stored in this field must implement IEllipsoid, because the comparison helper casts
            // it again.
            this.ellipsoid = (IEllipsoid)geoidFieldFile.Ellipsoid;
            this.interpolationKind = geoidFieldFile.InterpolationKind;
            this.northEastCorner = geoidFieldFile.NorthEastCorner;
            this.southWestCorner = geoidFieldFile.SouthWestCorner;
            this.spacingEastWest = geoidFieldFile.SpacingEastWest;
            this.spacingNorthSouth = geoidFieldFile.SpacingNorthSouth;
            this.systemKind = geoidFieldFile.SystemKind;
        }
    }
}
