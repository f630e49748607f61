namespace Alrinor.Sprout.Dom.Extended
{
    using System;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// Extended position type to handle conversions and various values.
    /// </summary>
    public sealed class ExtendedPosition : ExtendedDomainObject
    {
        /// <summary>
        /// Conversion provider function to recalculate the conversion.
        /// </summary>
        private readonly Func<ICoordinateTransformationResult> conversionProvider;

        /// <summary>
        /// Stored position.
        /// </summary>
        private readonly IPosition position;

        /// <summary>
        /// Convergence angle.
        /// </summary>
        private FastLazy<double> convergenceAngle;

        /// <summary>
        /// The coordinate transformation result.
        /// </summary>
        private Lazy<ICoordinateTransformationResult> coordinateTransformationResult;

        /// <summary>
        /// Elevation scale factor.
        /// </summary>
        private FastLazy<double> elevationScaleFactor;

        /// <summary>
        /// The extended quality.
        /// </summary>
        private Lazy<ExtendedQuality> extendedQuality;

        /// <summary>
        /// Projection scale factor.
        /// </summary>
        private FastLazy<double> projectionScaleFactor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPosition"/> class.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="ordinateProvider">The ordinate provider.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        public ExtendedPosition(IPosition position, OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider)
            : base(ordinateProvider, transformationSetProvider)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            this.position = position;
            // Without a data source there is nothing to convert from, so any getter that falls
            // through to the conversion result throws here. Getters answered directly from the
            // stored position still work.
            this.conversionProvider = () => { throw new InvalidOperationException("The position has no data source to convert from"); };
            // The Lazy defaults to thread-safe execution and caches an exception thrown by its
            // factory, so once this throws, every later read throws too until Reconvert replaces
            // the Lazy.
            this.coordinateTransformationResult = new Lazy<ICoordinateTransformationResult>(this.conversionProvider);
            // Built lazily because it takes this instance, and its values depend on the conversion
            // result, which is itself deferred.
            this.extendedQuality = new Lazy<ExtendedQuality>(() => new ExtendedQuality(this));
            this.projectionScaleFactor = new FastLazy<double>(this.ComputeProjectionScaleFactor);
            this.elevationScaleFactor = new FastLazy<double>(this.ComputeElevationScaleFactor);
            this.convergenceAngle = new FastLazy<double>(this.ComputeConvergenceAngle);

            // Hooks the wrapped position into validation; the other constructors also register the
            // data source or the technical point.
            this.TrySetValidationAggregator(position);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPosition"/> class.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="dataSource">The data source of the position.</param>
        /// <param name="ordinateProvider">The ordinate provider.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        public ExtendedPosition(IPosition position, IDataSource dataSource, OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider)
            : base(ordinateProvider, transformationSetProvider)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            this.position = position;

            // Reads TransformationSetProvider at call time rather than capturing it, so a provider
            // that is swapped or disposed after construction is seen on the next conversion.
            this.conversionProvider =
                () =>
                    {
                        var converter = this.TransformationSetProvider;
                        // A missing or disposed provider yields the empty result instead of
                        // throwing, so derived getters return whatever the empty result holds
                        // rather than failing.
                        return converter == null || converter.IsDisposed
                                   ? CoordinateTransformationResult.Empty
                                   : converter.Convert(dataSource, this.position);
                    };

            this.coordinateTransformationResult = new Lazy<ICoordinateTransformationResult>(this.conversionProvider);
            this.extendedQuality = new Lazy<ExtendedQuality>(() => new ExtendedQuality(this));
            this.projectionScaleFactor = new FastLazy<double>(this.ComputeProjectionScaleFactor);
            this.elevationScaleFactor = new FastLazy<double>(this.ComputeElevationScaleFactor);
            this.convergenceAngle = new FastLazy<double>(this.ComputeConvergenceAngle);

            this.TrySetValidationAggregator(position);
            // The data source is registered as well, so its validation state also feeds this
            // object.
            this.TrySetValidationAggregator(dataSource);
        }

        /// <summary>
        /// A position of the data source, converted with the perspective's transformation set provider.
        /// </summary>
        public ExtendedPosition(IPosition position, IDataSource dataSource, IPerspective perspective)
            : base(perspective)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            this.position = position;

            this.conversionProvider =
                () =>
                    {
                        var converter = this.TransformationSetProvider;
                        return converter == null || converter.IsDisposed
                                   ? CoordinateTransformationResult.Empty
                                   : converter.Convert(dataSource, this.position);
                    };

            this.coordinateTransformationResult = new Lazy<ICoordinateTransformationResult>(this.conversionProvider);
            this.extendedQuality = new Lazy<ExtendedQuality>(() => new ExtendedQuality(this));
            this.projectionScaleFactor = new FastLazy<double>(this.ComputeProjectionScaleFactor);
            this.elevationScaleFactor = new FastLazy<double>(this.ComputeElevationScaleFactor);
            this.convergenceAngle = new FastLazy<double>(this.ComputeConvergenceAngle);

            this.TrySetValidationAggregator(position);
            this.TrySetValidationAggregator(dataSource);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPosition"/> class.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="perspective">
        /// The perspective containing <see cref="ITransformationEvaluation"/>, <see cref="IOrdinateProvider"/>
        /// and <see cref="ITransformationSetProvider"/>.
        /// </param>
        public ExtendedPosition(ITechnicalPoint technicalPoint, IPerspective perspective)
            : base(perspective)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            // The position is read once here; later reassignment of technicalPoint.Position is not
            // followed by this wrapper.
            this.position = technicalPoint.Position;

            this.conversionProvider =
                () =>
                    {
                        var converter = this.TransformationSetProvider;
                        return converter == null || converter.IsDisposed
                                   ? CoordinateTransformationResult.Empty
                                   : converter.Convert(technicalPoint.DataSource(), this.position);
                    };

            this.coordinateTransformationResult = new Lazy<ICoordinateTransformationResult>(this.conversionProvider);
            this.extendedQuality = new Lazy<ExtendedQuality>(() => new ExtendedQuality(this));
            this.projectionScaleFactor = new FastLazy<double>(this.ComputeProjectionScaleFactor);
            this.elevationScaleFactor = new FastLazy<double>(this.ComputeElevationScaleFactor);
            this.convergenceAngle = new FastLazy<double>(this.ComputeConvergenceAngle);

            this.TrySetValidationAggregator(technicalPoint);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPosition"/> class.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="ordinateProvider">The ordinate provider.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        public ExtendedPosition(ITechnicalPoint technicalPoint, OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider)
            : base(ordinateProvider, transformationSetProvider)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            this.position = technicalPoint.Position;

            this.conversionProvider =
                () =>
                    {
                        var converter = this.TransformationSetProvider;
                        return converter == null || converter.IsDisposed
                                   ? CoordinateTransformationResult.Empty
                                   : converter.Convert(technicalPoint.DataSource(), this.position);
                    };

            this.coordinateTransformationResult = new Lazy<ICoordinateTransformationResult>(this.conversionProvider);
            this.extendedQuality = new Lazy<ExtendedQuality>(() => new ExtendedQuality(this));
            this.projectionScaleFactor = new FastLazy<double>(this.ComputeProjectionScaleFactor);
            this.elevationScaleFactor = new FastLazy<double>(this.ComputeElevationScaleFactor);
            this.convergenceAngle = new FastLazy<double>(this.ComputeConvergenceAngle);

            this.TrySetValidationAggregator(technicalPoint);
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public IPosition Position
        {
            get
            {
                return this.position;
            }
        }

        /// <summary>
        /// Gets the Cartesian X.
        /// </summary>
        /// <value>
        /// The Cartesian X.
        /// </value>
        public double CartesianX
        {
            get
            {
                // A local Cartesian position is returned as stored; every other type goes through
                // the conversion.
                if (!this.position.IsLocalCartesian())
                {
                    return this.coordinateTransformationResult.Value.CartesianX;
                }

                return this.position.X;
            }

            // Only a local Cartesian position may be edited through this property; converted
            // values are read-only.
            set
            {
                // In case of any change to this setter adopt the "IPosition.X" setter accordingly
                if (this.position.IsLocalCartesian())
                {
                    // Skips the write when the value is unchanged, NaN included, so a redundant
                    // set does not reconvert or raise change notification.
                    if (this.position.X.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Position is not converted but Cartesian");
                }

                this.position.X = value;

                // Every effective edit reconverts, because all derived values depend on the stored
                // ordinates.
                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets or sets the Cartesian Y.
        /// </summary>
        /// <value>
        /// The Cartesian Y.
        /// </value>
        public double CartesianY
        {
            get
            {
                if (!this.position.IsLocalCartesian())
                {
                    return this.coordinateTransformationResult.Value.CartesianY;
                }

                return this.position.Y;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Y" setter accordingly
                if (this.position.IsLocalCartesian())
                {
                    if (this.position.Y.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Position is not converted but Cartesian");
                }

                this.position.Y = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets or sets the Cartesian Z.
        /// </summary>
        /// <value>
        /// The Cartesian Z.
        /// </value>
        public double CartesianZ
        {
            get
            {
                if (!this.position.IsLocalCartesian())
                {
                    return this.coordinateTransformationResult.Value.CartesianZ;
                }

                return this.position.Z;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Z" setter accordingly
                if (this.position.IsLocalCartesian())
                {
                    if (this.position.Z.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Position is not converted but Cartesian");
                }

                this.position.Z = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets the convergence angle.
        /// </summary>
        /// <value>
        /// The convergence angle.
        /// </value>
        public double ConvergenceAngle
        {
            get
            {
                return this.convergenceAngle.Value;
            }
        }

        /// <summary>
        /// Gets the Easting (Y).
        /// </summary>
        /// <value>
        /// Easting.
        /// </value>
        public double Easting
        {
            get
            {
                // Grid and vertical positions both keep easting in Y. This is also why a vertical
                // position can be edited through Easting and Northing even though it is not a grid
                // position.
                if (this.position.IsLocalGrid())
                {
                    return this.position.Y;
                }

                if (this.position.IsVertical())
                {
                    return this.position.Y;
                }

                return this.coordinateTransformationResult.Value.Easting;
            }

            // A vertical position skips the equality check below, so it always writes and
            // reconverts, even when the value is the same.
            set
            {
                // In case of any change to this setter adopt the "IPosition.Y" setter accordingly
                if (this.position.IsLocalGrid())
                {
                    if (this.position.Y.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else if (!this.position.IsVertical())
                {
                    throw new InvalidOperationException("Position is neither projection nor global map coordinates");
                }

                this.position.Y = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets the height ellipsoidal (Z).
        /// </summary>
        /// <value>
        /// The height (Z).
        /// </value>
        public double EllipsoidalHeight
        {
            get
            {
                // A missing height, a non-local position or a Cartesian one all go through the
                // conversion. Only a local position that is stored with an ellipsoidal height
                // returns its own Z.
                if (double.IsNaN(this.position.Z) || !this.position.IsLocal() || this.position.IsCartesian())
                {
                    return this.coordinateTransformationResult.Value.EllipsoidalHeight;
                }

                if (this.position.IsHeightEllipsoidal())
                {
                    return this.position.Z;
                }

                return this.coordinateTransformationResult.Value.EllipsoidalHeight;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Z" setter accordingly
                if (this.position.IsLocal() || this.position.IsHeightEllipsoidal())
                {
                    if (this.position.Z.AlmostEqualNaNAware(value))
                    {
                        return;
                    }

                    this.position.Z = value;

                    this.Reconvert();
                }
                else
                {
                    throw new InvalidOperationException("Position is neither vertical nor local nor cartesian or already ellipsoidal");
                }
            }
        }

        /// <summary>
        /// Gets the first ordinate of the converted position.
        /// </summary>
        /// <value>
        /// The X ordinate.
        /// </value>
        public double FirstValue
        {
            get
            {
                // Without an ordinate provider the display order is unknown, so NaN is returned
                // instead of guessing.
                var ordinateProvider = this.OrdinateProvider;
                if (ordinateProvider == null)
                {
                    return double.NaN;
                }

                return ordinateProvider.GetFirstValue(this.coordinateTransformationResult.Value);
            }
        }

        /// <summary>
        /// Gets the geoid separation.
        /// </summary>
        /// <value>
        /// The geoid separation.
        /// </value>
        public double GeoidSeparation
        {
            get
            {
                return this.coordinateTransformationResult.Value.GeoidSeparation;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is convertible to WGS84].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is convertible to WGS84]; otherwise, <c>false</c>.
        /// </value>
        public bool IsConvertibleToWGS84
        {
            get
            {
                // A position already stored as WGS84 ellipsoidal needs no conversion, so the
                // answer is true without running one.
                if (this.position.IsWGS84Ellipsoidal())
                {
                    return true;
                }

                return this.coordinateTransformationResult.Value.IsConvertibleToWGS84;
            }
        }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>
        /// The latitude.
        /// </value>
        public double Latitude
        {
            get
            {
                if (!this.position.IsLocalEllipsoidal())
                {
                    return this.coordinateTransformationResult.Value.Latitude;
                }

                return this.position.X;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.X" setter accordingly
                if (this.position.IsLocalEllipsoidal())
                {
                    if (this.position.X.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Not applicable to non local ellipsoidal positions");
                }

                this.position.X = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets the local Cartesian position.
        /// </summary>
        /// <value>
        /// The local Cartesian position.
        /// </value>
        public IPosition LocalCartesianPosition
        {
            get
            {
                if (this.position.IsLocalCartesian())
                {
                    return this.position;
                }

                return this.coordinateTransformationResult.Value.LocalCartesianPosition;
            }
        }

        /// <summary>
        /// Gets the local ellipsoidal position.
        /// </summary>
        /// <value>
        /// The local ellipsoidal position.
        /// </value>
        public IPosition LocalEllipsoidalPosition
        {
            get
            {
                if (this.position.IsLocalEllipsoidal())
                {
                    return this.position;
                }

                return this.coordinateTransformationResult.Value.LocalEllipsoidalPosition;
            }
        }

        /// <summary>
        /// Gets the local grid position.
        /// </summary>
        /// <value>
        /// The local grid position.
        /// </value>
        public IPosition LocalGridPosition
        {
            get
            {
                if (this.position.IsLocalGrid())
                {
                    return this.position;
                }

                return this.coordinateTransformationResult.Value.LocalGridPosition;
            }
        }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>
        /// The longitude.
        /// </value>
        public double Longitude
        {
            get
            {
                if (!this.position.IsLocalEllipsoidal())
                {
                    return this.coordinateTransformationResult.Value.Longitude;
                }

                return this.position.Y;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Y" setter accordingly
                if (this.position.IsLocalEllipsoidal())
                {
                    if (this.position.Y.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Not applicable to non local ellipsoidal positions");
                }

                this.position.Y = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets the northing (X).
        /// </summary>
        /// <value>
        /// Northing.
        /// </value>
        public double Northing
        {
            get
            {
                if (this.position.IsLocalGrid())
                {
                    return this.position.X;
                }

                if (this.position.IsVertical())
                {
                    return this.position.X;
                }

                return this.coordinateTransformationResult.Value.Northing;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.X" setter accordingly
                if (this.position.IsLocalGrid())
                {
                    if (this.position.X.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else if (!this.position.IsVertical())
                {
                    throw new InvalidOperationException("Position is neither projection nor global map coordinates");
                }

                this.position.X = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets or sets the height orthometric (Z).
        /// </summary>
        /// <value>
        /// The height (Z).
        /// </value>
        public double OrthometricHeight
        {
            get
            {
                if (double.IsNaN(this.position.Z) || !this.position.IsLocal() || this.position.IsCartesian())
                {
                    return this.coordinateTransformationResult.Value.OrthometricHeight;
                }

                if (this.position.IsHeightOrthometric())
                {
                    return this.position.Z;
                }

                return this.coordinateTransformationResult.Value.OrthometricHeight;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Z" setter accordingly
                if (this.position.IsLocal() || this.position.IsHeightOrthometric())
                {
                    if (this.position.Z.AlmostEqualNaNAware(value))
                    {
                        return;
                    }

                    this.position.Z = value;

                    this.Reconvert();
                }
                else
                {
                    throw new InvalidOperationException("Position is not vertical nor local nor cartesian or already orthometric");
                }
            }
        }

        /// <summary>
        /// Gets the quality.
        /// </summary>
        /// <value>
        /// The quality.
        /// </value>
        public ExtendedQuality Quality
        {
            get
            {
                return this.extendedQuality.Value;
            }
        }

        /// <summary>
        /// Gets the second ordinate of the converted position.
        /// </summary>
        /// <value>
        /// The Y ordinate.
        /// </value>
        public double SecondValue
        {
            get
            {
                var ordinateProvider = this.OrdinateProvider;
                if (ordinateProvider == null)
                {
                    return double.NaN;
                }

                return ordinateProvider.GetSecondValue(this.coordinateTransformationResult.Value);
            }
        }

        /// <summary>
        /// Gets the standard deviation of the first ordinate of the position.
        /// </summary>
        /// <value>
        /// The standard deviation for the first ordinate.
        /// </value>
        public double StandardDeviationFirstValue
        {
            get
            {
                // With no provider the order falls back to Default, which lists easting (Y) first.
                // NorthingEasting swaps the order, and any other order gives NaN.
                var order = this.OrdinateProvider == null ? CoordinateOrder.EastingNorthing : this.OrdinateProvider.CoordinateOrder;
                if (order == CoordinateOrder.EastingNorthing)
                {
                    return this.Quality.StandardDeviationYLocalGridPosition;
                }

                if (order == CoordinateOrder.NorthingEasting)
                {
                    return this.Quality.StandardDeviationXLocalGridPosition;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation of the second ordinate of the position.
        /// </summary>
        /// <value>
        /// The standard deviation for the second ordinate.
        /// </value>
        public double StandardDeviationSecondValue
        {
            get
            {
                // This mirrors StandardDeviationFirstValue: Default puts northing (X) second.
                var order = this.OrdinateProvider == null ? CoordinateOrder.EastingNorthing : this.OrdinateProvider.CoordinateOrder;
                if (order == CoordinateOrder.EastingNorthing)
                {
                    return this.Quality.StandardDeviationXLocalGridPosition;
                }

                if (order == CoordinateOrder.NorthingEasting)
                {
                    return this.Quality.StandardDeviationYLocalGridPosition;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation of the third ordinate of the position.
        /// </summary>
        /// <value>
        /// The standard deviation for the third ordinate.
        /// </value>
        public double StandardDeviationThirdValue
        {
            get
            {
                // Height always comes third, so the coordinate order does not matter here.
                return this.Quality.StandardDeviationZLocalGridPosition;
            }
        }

        /// <summary>
        /// Gets the third ordinate of the converted position.
        /// </summary>
        /// <value>
        /// The Z ordinate.
        /// </value>
        public double ThirdValue
        {
            get
            {
                var ordinateProvider = this.OrdinateProvider;
                if (ordinateProvider == null)
                {
                    return double.NaN;
                }

                return ordinateProvider.GetThirdValue(this.coordinateTransformationResult.Value);
            }
        }

        /// <summary>
        /// Gets the WGS84 Cartesian position.
        /// </summary>
        /// <value>
        /// The WGS84 Cartesian position.
        /// </value>
        public IPosition WGS84CartesianPosition
        {
            get
            {
                if (this.position.IsWGS84Cartesian())
                {
                    return this.position;
                }

                return this.coordinateTransformationResult.Value.WGS84CartesianPosition;
            }
        }

        /// <summary>
        /// Gets the average combined scale factor.
        /// </summary>
        /// <value>
        /// The average combined scale factor.
        /// </value>
        public double AverageCombinedScaleFactor
        {
            get
            {
                // If either factor is NaN the product is NaN. For example, 0.9996 × 0.99998 ≈
                // 0.99958.
                return this.ProjectionScaleFactor * this.ElevationScaleFactor;
            }
        }

        /// <summary>
        /// Gets the projection scale factor.
        /// </summary>
        /// <value>
        /// The projection scale factor.
        /// </value>
        public double ProjectionScaleFactor
        {
            get
            {
                return this.projectionScaleFactor.Value;
            }
        }

        /// <summary>
        /// Gets the elevation scale factor.
        /// </summary>
        /// <value>
        /// The elevation scale factor.
        /// </value>
        public double ElevationScaleFactor
        {
            get
            {
                return this.elevationScaleFactor.Value;
            }
        }

        /// <summary>
        /// Gets the projection northing.
        /// </summary>
        /// <value>
        /// The projection northing.
        /// </value>
        public double ProjectNorthing
        {
            get
            {
                // Northing is read before the provider check, so it may run the conversion even
                // when the result ends up NaN.
                var localN = this.Northing;
                if (this.OrdinateProvider == null || double.IsNaN(this.OrdinateProvider.AverageCombinedFactor))
                {
                    return double.NaN;
                }

                // The local value is scaled back by the combined factor and then shifted. For
                // example, 1000 / 0.9996 + 500 ≈ 1500.4.
                return localN / this.OrdinateProvider.AverageCombinedFactor + this.OrdinateProvider.NorthingShfit;
            }
        }

        /// <summary>
        /// Gets the projection easting.
        /// </summary>
        /// <value>
        /// The projection easting.
        /// </value>
        public double ProjectEasting
        {
            get
            {
                var localE = this.Easting;
                if (this.OrdinateProvider == null || double.IsNaN(this.OrdinateProvider.AverageCombinedFactor))
                {
                    return double.NaN;
                }

                return localE / this.OrdinateProvider.AverageCombinedFactor + this.OrdinateProvider.EastingShift;
            }
        }

        /// <summary>
        /// Gets the projection of ordinate of the converted position.
        /// </summary>
        /// <value>
        /// The projection ordinate of the first ordinate of the converted position.
        /// </value>
        public double ProjectFirstValue
        {
            get
            {
                // Default returns easting first and NorthingEasting returns northing first,
                // matching StandardDeviationFirstValue. Any other order gives NaN.
                var order = this.OrdinateProvider == null ? CoordinateOrder.EastingNorthing : this.OrdinateProvider.CoordinateOrder;
                if (order == CoordinateOrder.EastingNorthing)
                {
                    return this.ProjectEasting;
                }

                if (order == CoordinateOrder.NorthingEasting)
                {
                    return this.ProjectNorthing;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets projection the projection of the second ordinate of the converted position.
        /// </summary>
        /// <value>
        /// The projection ordinate of the second ordinate of the converted position.
        /// </value>
        public double ProjectSecondValue
        {
            get
            {
                var order = this.OrdinateProvider == null ? CoordinateOrder.EastingNorthing : this.OrdinateProvider.CoordinateOrder;
                if (order == CoordinateOrder.EastingNorthing)
                {
                    return this.ProjectNorthing;
                }

                if (order == CoordinateOrder.NorthingEasting)
                {
                    return this.ProjectEasting;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 Cartesian X.
        /// </summary>
        /// <value>
        /// The WGS84 Cartesian X.
        /// </value>
        public double WGS84CartesianX
        {
            get
            {
                if (!this.position.IsWGS84Cartesian())
                {
                    return this.coordinateTransformationResult.Value.WGS84CartesianX;
                }

                return this.position.X;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.X" setter accordingly
                if (this.position.IsWGS84Cartesian())
                {
                    if (this.position.X.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Position is not converted but WGS84 Cartesian");
                }

                this.position.X = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 Cartesian Y.
        /// </summary>
        /// <value>
        /// The WGS84 Cartesian Y.
        /// </value>
        public double WGS84CartesianY
        {
            get
            {
                if (!this.position.IsWGS84Cartesian())
                {
                    return this.coordinateTransformationResult.Value.WGS84CartesianY;
                }

                return this.position.Y;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Y" setter accordingly
                if (this.position.IsWGS84Cartesian())
                {
                    if (this.position.Y.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Position is not converted but WGS84 Cartesian");
                }

                this.position.Y = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 Cartesian Z.
        /// </summary>
        /// <value>
        /// The WGS84 Cartesian Z.
        /// </value>
        public double WGS84CartesianZ
        {
            get
            {
                if (!this.position.IsWGS84Cartesian())
                {
                    return this.coordinateTransformationResult.Value.WGS84CartesianZ;
                }

                return this.position.Z;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Z" setter accordingly
                if (this.position.IsWGS84Cartesian())
                {
                    if (this.position.Z.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Position is not converted but WGS84 Cartesian");
                }

                this.position.Z = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets or sets the height WGS84 ellipsoidal (Z).
        /// </summary>
        /// <value>
        /// The height (Z).
        /// </value>
        public double WGS84EllipsoidalHeight
        {
            get
            {
                // The Z is returned directly only when it is present and the position is WGS84
                // ellipsoidal with an ellipsoidal height; every other case is converted.
                if (!double.IsNaN(this.position.Z) && this.position.IsWGS84Ellipsoidal() && this.position.IsHeightEllipsoidal())
                {
                    return this.position.Z;
                }

                return this.coordinateTransformationResult.Value.WGS84EllipsoidalHeight;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Z" setter accordingly
                if (this.position.IsWGS84Ellipsoidal() && this.position.IsHeightEllipsoidal())
                {
                    if (this.position.Z.AlmostEqualNaNAware(value))
                    {
                        return;
                    }

                    this.position.Z = value;

                    this.Reconvert();
                }
                else
                {
                    throw new InvalidOperationException("Not applicable to non WGS84 ellipsoidal positions");
                }
            }
        }

        /// <summary>
        /// Gets the WGS84 ellipsoidal position.
        /// </summary>
        /// <value>
        /// The WGS84 ellipsoidal position.
        /// </value>
        public IPosition WGS84EllipsoidalPosition
        {
            get
            {
                if (this.position.IsWGS84Ellipsoidal())
                {
                    return this.position;
                }

                return this.coordinateTransformationResult.Value.WGS84EllipsoidalPosition;
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 latitude.
        /// </summary>
        /// <value>
        /// The WGS84 latitude.
        /// </value>
        public double WGS84Latitude
        {
            get
            {
                if (!this.position.IsWGS84Ellipsoidal())
                {
                    return this.coordinateTransformationResult.Value.WGS84Latitude;
                }

                return this.position.X;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.X" setter accordingly
                if (this.position.IsWGS84Ellipsoidal())
                {
                    if (this.position.X.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Not applicable to non WGS84 ellipsoidal positions");
                }

                this.position.X = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 longitude.
        /// </summary>
        /// <value>
        /// The WGS84 longitude.
        /// </value>
        public double WGS84Longitude
        {
            get
            {
                if (!this.position.IsWGS84Ellipsoidal())
                {
                    return this.coordinateTransformationResult.Value.WGS84Longitude;
                }

                return this.position.Y;
            }

            set
            {
                // In case of any change to this setter adopt the "IPosition.Y" setter accordingly
                if (this.position.IsWGS84Ellipsoidal())
                {
                    if (this.position.Y.AlmostEqualNaNAware(value))
                    {
                        return;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Not applicable to non WGS84 ellipsoidal positions");
                }

                this.position.Y = value;

                this.Reconvert();
            }
        }

        /// <summary>
        /// Gets the stored value.
        /// </summary>
        /// <value>
        /// The stored value.
        /// </value>
        internal IPosition StoredValue
        {
            get
            {
                return this.position;
            }
        }

        /// <summary>
        /// Reconverts this instance.
        /// </summary>
        public void Reconvert()
        {
            // Swaps in fresh lazies rather than resetting them, so the next read of any derived
            // value runs the conversion again against the edited position. The quality and the
            // three scale or angle values read from the conversion result, so they are rebuilt
            // with it; leaving one out would keep serving a value computed from the old
            // coordinates.
            this.coordinateTransformationResult = new Lazy<ICoordinateTransformationResult>(this.conversionProvider);
            this.extendedQuality = new Lazy<ExtendedQuality>(() => new ExtendedQuality(this));
            this.projectionScaleFactor = new FastLazy<double>(this.ComputeProjectionScaleFactor);
            this.elevationScaleFactor = new FastLazy<double>(this.ComputeElevationScaleFactor);
            this.convergenceAngle = new FastLazy<double>(this.ComputeConvergenceAngle);

            // Raises change notification only after every cache is replaced, so listeners that
            // read properties in response see the reconverted values.
            this.Refresh();
        }

        /// <summary>
        /// Computes the projection scale factor.
        /// </summary>
        /// <returns>
        /// The projection scale factor.
        /// </returns>
        private double ComputeProjectionScaleFactor()
        {
            // With no grid form available, none of the projection quantities can be computed, so
            // NaN is returned. This read may itself run the conversion.
            if (this.LocalGridPosition == null)
            {
                return double.NaN;
            }

            // Like the FirstValue getter, a null OrdinateProvider is tolerated and gives NaN.
            var calc = this.OrdinateProvider == null ? null : this.OrdinateProvider.MasterProjectionEvaluator;
            if (calc == null)
            {
                return double.NaN;
            }

            // The leading true argument is passed through unchanged. Northing and Easting here
            // come from the grid form, either stored or converted.
            return !calc.CanCalculatePositionScaleFactor ? double.NaN : calc.CalculatePositionScaleFactor(true, this.Northing, this.Easting);
        }

        /// <summary>
        /// Computes the elevation scale factor.
        /// </summary>
        /// <returns>
        /// The elevation scale factor.
        /// </returns>
        private double ComputeElevationScaleFactor()
        {
            if (this.LocalGridPosition == null)
            {
                return double.NaN;
            }

            var calc = this.OrdinateProvider == null ? null : this.OrdinateProvider.MasterProjectionEvaluator;
            // Uses the ellipsoidal height when it is available and otherwise falls back to the
            // orthometric height. Latitude and Longitude come from the local ellipsoidal form.
            return calc != null && calc.CanCalculateHeightScaleFactor
                       ? calc.CalculateHeightScaleFactor(this.Latitude, this.Longitude, !double.IsNaN(this.EllipsoidalHeight) ? this.EllipsoidalHeight : this.OrthometricHeight)
                       : double.NaN;
        }

        /// <summary>
        /// Computes the convergence angle.
        /// </summary>
        /// <returns>
        /// The convergence angle.
        /// </returns>
        private double ComputeConvergenceAngle()
        {
            if (this.LocalGridPosition == null)
            {
                return double.NaN;
            }

            var calc = this.OrdinateProvider == null ? null : this.OrdinateProvider.MasterProjectionEvaluator;

            // Takes the same inputs as the projection scale factor and gives NaN when no evaluator
            // is available or it cannot compute the convergence.
            return calc == null || !calc.CanCalculateConvergence ? double.NaN : calc.CalculateConvergence(true, this.Northing, this.Easting);
        }
    }
}
