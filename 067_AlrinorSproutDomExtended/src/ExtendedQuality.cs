namespace Alrinor.Sprout.Dom.Extended
{
  using System;
  using Caliburn.Micro;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Math;

  /// <summary>Holds the position quality for a extended domain object.</summary>
  public sealed class ExtendedQuality : ExtendedDomainObject
  {
    /// <summary>The extended position.</summary>
    private readonly ExtendedPosition position;
    
    /// <summary>The quality of the local Cartesian position's 1D position.</summary>
    private double quality1DLocalCartesianPosition;
    
    /// <summary>The quality of the local ellipsoidal position's 1D position.</summary>
    private double quality1DLocalEllipsoidalPosition;
    
    /// <summary>The quality of the local grid position's 1D position.</summary>
    private double quality1DLocalGridPosition;
    
    /// <summary>The quality of the WGS84 Cartesian position's 1D position.</summary>
    private double quality1DWGS84CartesianPosition;
    
    /// <summary>The quality of the WGS84 ellipsoidal position's 1D position.</summary>
    private double quality1DWGS84EllipsoidalPosition;
    
    /// <summary>The quality of the local Cartesian position's 2D position.</summary>
    private double quality2DLocalCartesianPosition;
    
    /// <summary>The quality of the local ellipsoidal position's 2D position.</summary>
    private double quality2DLocalEllipsoidalPosition;
    
    /// <summary>The quality of the local grid position's 2D position.</summary>
    private double quality2DLocalGridPosition;
    
    /// <summary>The quality of the WGS84 Cartesian position's 2D position.</summary>
    private double quality2DWGS84CartesianPosition;
    
    /// <summary>The quality of the WGS84 ellipsoidal position's 2D position.</summary>
    private double quality2DWGS84EllipsoidalPosition;
    
    /// <summary>The quality of the local Cartesian position's 3D position.</summary>
    private double quality3DLocalCartesianPosition;
    
    /// <summary>The quality of the local ellipsoidal position's 3D position.</summary>
    private double quality3DLocalEllipsoidalPosition;
    
    /// <summary>The quality of the local grid position's 3D position.</summary>
    private double quality3DLocalGridPosition;
    
    /// <summary>The quality of the WGS84 Cartesian position's 3D position.</summary>
    private double quality3DWGS84CartesianPosition;
    
    /// <summary>The quality of the WGS84 ellipsoidal position's 3D position.</summary>
    private double quality3DWGS84EllipsoidalPosition;
    
    /// <summary>A flag indicating whether the stored quality is valid for the local Cartesian position (if it's not, it needs to be recalculated).</summary>
    private bool isQualityLocalCartesianPositionCalculated;
    
    /// <summary>A flag indicating whether the stored quality is valid for the local ellipsoidal position (if it's not, it needs to be recalculated).</summary>
    private bool isQualityLocalEllipsoidalPositionCalculated;
    
    /// <summary>A flag indicating whether the stored quality is valid for the local grid position (if it's not, it needs to be recalculated).</summary>
    private bool isQualityLocalGridPositionCalculated;
    
    /// <summary>A flag indicating whether the stored quality is valid for the WGS84 Cartesian position (if it's not, it needs to be recalculated).</summary>
    private bool isQualityWGS84CartesianPositionCalculated;
    
    /// <summary>A flag indicating whether the stored quality is valid for the WGS84 ellipsoidal position (if it's not, it needs to be recalculated).</summary>
    private bool isQualityWGS84EllipsoidalPositionCalculated;
    
    /// <summary>A flag indicating whether the calculations for the local Cartesian position's standard derivations are up-to-date.</summary>
    private bool isStandardDeviationLocalCartesianPositionCalculated;
    
    /// <summary>A flag indicating whether the calculations for the local ellipsoidal position's standard derivations are up-to-date.</summary>
    private bool isStandardDeviationLocalEllipsoidalPositionCalculated;
    
    /// <summary>A flag indicating whether the calculations for the local grid position's standard derivations are up-to-date.</summary>
    private bool isStandardDeviationLocalGridPositionCalculated;
    
    /// <summary>A flag indicating whether the calculations for the WGS84 Cartesian position's standard derivations are up-to-date.</summary>
    private bool isStandardDeviationWGS84CartesianPositionCalculated;
    
    /// <summary>A flag indicating whether the calculations for the WGS84 ellipsoidal position's standard derivations are up-to-date.</summary>
    private bool isStandardDeviationWGS84EllipsoidalPositionCalculated;
    
    /// <summary>The standard deviation of the X position for the local Cartesian position.</summary>
    private double standardDeviationXLocalCartesianPosition;
    
    /// <summary>The standard deviation of the X position for the local ellipsoidal position.</summary>
    private double standardDeviationXLocalEllipsoidalPosition;
    
    /// <summary>The standard deviation of the X position for the local grid position.</summary>
    private double standardDeviationXLocalGridPosition;
    
    /// <summary>The standard deviation of the X position for the WGS 84 Cartesian position.</summary>
    private double standardDeviationXWGS84CartesianPosition;
    
    /// <summary>The standard deviation of the X position for the WGS 84 ellipsoidal position.</summary>
    private double standardDeviationXWGS84EllipsoidalPosition;
    
    /// <summary>The standard deviation of the Y position.</summary>
    private double standardDeviationYLocalCartesianPosition;
    
    /// <summary>The standard deviation of the Y position  for the local ellipsoidal position.</summary>
    private double standardDeviationYLocalEllipsoidalPosition;
    
    /// <summary>The standard deviation of the Y position  for the local grid position.</summary>
    private double standardDeviationYLocalGridPosition;
    
    /// <summary>The standard deviation of the Y position for the WGS 84 Cartesian position.</summary>
    private double standardDeviationYWGS84CartesianPosition;
    
    /// <summary>The standard deviation of the Y position for the WGS 84 ellipsoidal position.</summary>
    private double standardDeviationYWGS84EllipsoidalPosition;
   
    /// <summary>The standard deviation of the Z position for the local Cartesian position.</summary>
    private double standardDeviationZLocalCartesianPosition;
    
    /// <summary>The standard deviation of the Z position for the local ellipsoidal position.</summary>
    private double standardDeviationZLocalEllipsoidalPosition;
    
    /// <summary>The standard deviation of the Z position for the local grid position.</summary>
    private double standardDeviationZLocalGridPosition;
    
    /// <summary>The standard deviation of the Z position for the WGS 84 Cartesian position.</summary>
    private double standardDeviationZWGS84CartesianPosition;
    
    /// <summary>The standard deviation of the Z position for the WGS 84 ellipsoidal position.</summary>
    private double standardDeviationZWGS84EllipsoidalPosition;

    /// <summary>A flag indicating whether the quality is being changed.</summary>
    private bool isChanging;

    /// <summary>
    /// Creates the quality figures of a position, with the position's providers.
    /// </summary>
    /// <param name="position">The position whose qualities are worked out.</param>
    internal ExtendedQuality(ExtendedPosition position)
      : base(position.OrdinateProvider, position.TransformationSetProvider)
    {
      this.position = position;
    }

    #region Properties

    /// <summary>
    /// Gets the quality of the 1D position.
    /// </summary>
    /// <value>The quality of the 1D position.</value>
    /// <remarks>The returned value is the one that matches the coordinate reference system of the stored
    /// position. If there is no stored position or its coordinate reference system is not supported, the returned
    /// value will be <see cref="System.Double.NaN"/>.</remarks>
    public double Quality1D
    {
      get
      {
        // Both a missing stored value and a stored value without a CRS end here as NaN.
        var crs = this.position.StoredValue?.CRS;
        if (crs == null)
        {
          return double.NaN;
        }

        // Only five pairs of datum and coordinate system are mapped. WGS84 grid and any other
        // datum fall through to NaN.
        switch (crs.GeodeticDatum)
        {
          case GeodeticDatumKind.WGS84:
            switch (crs.CoordinateSystem)
            {
              case CoordinateSystemKind.Cartesian:
                return this.Quality1DWGS84CartesianPosition;
              case CoordinateSystemKind.Ellipsoidal:
                return this.Quality1DWGS84EllipsoidalPosition;
            }

            // The break leads to the NaN at the end when a WGS84 CRS has a coordinate system other
            // than Cartesian or ellipsoidal.
            break;
          case GeodeticDatumKind.Local:
            switch (crs.CoordinateSystem)
            {
              case CoordinateSystemKind.Cartesian:
                return this.Quality1DLocalCartesianPosition;
              case CoordinateSystemKind.Ellipsoidal:
                return this.Quality1DLocalEllipsoidalPosition;
              case CoordinateSystemKind.Grid:
                return this.Quality1DLocalGridPosition;
            }

            break;
        }

        // A CRS that is not supported gives NaN instead of an exception, so views can bind to this
        // property for any point.
        return double.NaN;
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local Cartesian position's 1D position.
    /// </summary>
    /// <value>The quality of the local Cartesian position's 1D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local Cartesian coordinate system.
    /// </exception>
    public double Quality1DLocalCartesianPosition
    {
      get
      {
        // While a local ellipsoidal quality exists, the local Cartesian figure is the ellipsoidal
        // one, and the Cartesian cache is not used.
        if (this.LocalEllipsoidalPositionQuality != null)
        {
          return this.Quality1DLocalEllipsoidalPosition;
        }

        if (!this.isQualityLocalCartesianPositionCalculated)
        {
          this.ComputeQualityLocalCartesianPosition();
        }

        return this.quality1DLocalCartesianPosition;
      }

      set
      {
        // Editing is allowed only when the point itself is local Cartesian. A figure for another
        // system cannot be written through this setter.
        if (!this.position.Position.IsLocalCartesian())
        {
          throw new System.InvalidOperationException("Position is not in a local Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.Quality1DLocalEllipsoidalPosition, value))
        {
          return;
        }

        // The argument order is 2D, 1D, 3D. The new value goes in the middle, and the other two
        // figures are kept as they currently are.
        this.TryUpdateQuality(() =>
          this.LocalCartesianPositionQuality.UpdateFromCoordinateQualities(
            this.Quality2DLocalCartesianPosition, value, this.Quality3DLocalCartesianPosition));
      }
    }

    /// <summary>
    /// Gets or sets the quality of the local ellipsoidal position's 1D position.
    /// </summary>
    /// <value>The quality of the local ellipsoidal position's 1D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local ellipsoidal coordinate system.
    /// </exception>
    public double Quality1DLocalEllipsoidalPosition
    {
      get
      {
        // The first read after ReCalculate fills all three local ellipsoidal figures in one call.
        if (!this.isQualityLocalEllipsoidalPositionCalculated)
        {
          this.ComputeQualityLocalEllipsoidalPosition();
        }

        return this.quality1DLocalEllipsoidalPosition;
      }
      
      set
      {
        // This throws unless the point is local ellipsoidal.
        if (!this.position.Position.IsLocalEllipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a local ellipsoidal coordinate system");
        }

        // Values that are nearly equal, or both NaN, count as no change, so no update and no
        // notification happen.
        if (MathPrecision.AlmostEqualNaNAware(this.quality1DLocalEllipsoidalPosition, value))
        {
          return;
        }

        // The update uses the cached 2D and 3D fields directly rather than the getters, so it does
        // not start a computation.
        this.TryUpdateQuality(
          () => this.LocalEllipsoidalPositionQuality.UpdateFromCoordinateQualities(
            this.quality2DLocalEllipsoidalPosition, value, this.quality3DLocalEllipsoidalPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local grid position's 1D position.
    /// </summary>
    /// <value>The quality of the local grid position's 1D position</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local grid coordinate system.
    /// </exception>
    public double Quality1DLocalGridPosition
    {
      get
      {
        // All three local grid figures are computed together on the first read.
        if (!this.isQualityLocalGridPositionCalculated)
        {
          this.ComputeQualityLocalGridPosition();
        }

        return this.quality1DLocalGridPosition;
      }

      set
      {
        // This throws unless the point is local grid.
        if (!this.position.Position.IsLocalGrid())
        {
          throw new System.InvalidOperationException("Position is not in a local grid coordinate system");
        }

        // A nearly equal value, or NaN against NaN, is ignored.
        if (MathPrecision.AlmostEqualNaNAware(this.quality1DLocalGridPosition, value))
        {
          return;
        }

        // The new 1D value is passed in the middle position, with the cached 2D and 3D unchanged.
        this.TryUpdateQuality(
          () => this.LocalGridPositionQuality.UpdateFromCoordinateQualities(
            this.quality2DLocalGridPosition, value, this.quality3DLocalGridPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the WGS84 Cartesian position's 1D position.
    /// </summary>
    /// <value>The quality of the WGS84 Cartesian position's 1D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 Cartesian coordinate system.
    /// </exception>
    public double Quality1DWGS84CartesianPosition
    {
      get
      {
        // While a WGS84 ellipsoidal quality exists, the WGS84 Cartesian figure is taken from it.
        if (this.WGS84EllipsoidalPositionQuality != null)
        {
          return this.Quality1DWGS84EllipsoidalPosition;
        }

        if (!this.isQualityWGS84CartesianPositionCalculated)
        {
          this.ComputeQualityWGS84CartesianPosition();
        }

        return this.quality1DWGS84CartesianPosition;
      }

      set
      {
        // This throws unless the point is WGS84 Cartesian.
        if (!this.position.Position.IsWGS84Cartesian())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 Cartesian coordinate system");
        }
        
        if (MathPrecision.AlmostEqualNaNAware(this.Quality1DWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // The argument order is 2D, 1D, 3D, with the new value as the 1D figure.
        this.TryUpdateQuality(
          () => this.WGS84CartesianPositionQuality.UpdateFromCoordinateQualities(
          this.Quality2DWGS84CartesianPosition, value, this.Quality3DWGS84CartesianPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the WGS84 ellipsoidal position's 1D position.
    /// </summary>
    /// <value>The quality of the WGS84 ellipsoidal position's 1D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 ellipsoidal coordinate system.
    /// </exception>
    public double Quality1DWGS84EllipsoidalPosition
    {
      get
      {
        // All three WGS84 ellipsoidal figures are computed together when first read.
        if (!this.isQualityWGS84EllipsoidalPositionCalculated)
        {
          this.ComputeQualityWGS84EllipsoidalPosition();
        }

        return this.quality1DWGS84EllipsoidalPosition;
      }
      
      set
      {
        // This throws unless the point is WGS84 ellipsoidal.
        if (!this.position.Position.IsWGS84Ellipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 ellipsoidal coordinate system");
        }

        // Nearly equal values, or NaN against NaN, leave the quality untouched.
        if (MathPrecision.AlmostEqualNaNAware(this.quality1DWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // The cached 2D and 3D fields are passed around the new 1D value.
        this.TryUpdateQuality(
          () => this.WGS84EllipsoidalPositionQuality.UpdateFromCoordinateQualities(
            this.quality2DWGS84EllipsoidalPosition, value, this.quality3DWGS84EllipsoidalPosition));
      }
    }

    /// <summary>
    /// Gets the quality of the 2D position.
    /// </summary>
    /// <value>The quality of the 2D position.</value>
    /// <remarks>The returned value is the one that matches the coordinate reference system of the stored
    /// position. If there is no stored position or its coordinate reference system is not supported, the returned
    /// value will be <see cref="System.Double.NaN"/>.</remarks>
    public double Quality2D
    {
      get
      {
        // This returns NaN when there is no stored value or no CRS, the same way as Quality1D.
        var crs = this.position.StoredValue?.CRS;
        if (crs == null)
        {
          return double.NaN;
        }

        // This is the same datum and system mapping as Quality1D. The WGS84 grid case gives NaN.
        switch (crs.GeodeticDatum)
        {
          case GeodeticDatumKind.WGS84:
            switch (crs.CoordinateSystem)
            {
              case CoordinateSystemKind.Cartesian:
                return this.Quality2DWGS84CartesianPosition;
              case CoordinateSystemKind.Ellipsoidal:
                return this.Quality2DWGS84EllipsoidalPosition;
            }

            break;
          case GeodeticDatumKind.Local:
            switch (crs.CoordinateSystem)
            {
              case CoordinateSystemKind.Cartesian:
                return this.Quality2DLocalCartesianPosition;
              case CoordinateSystemKind.Ellipsoidal:
                return this.Quality2DLocalEllipsoidalPosition;
              case CoordinateSystemKind.Grid:
                return this.Quality2DLocalGridPosition;
            }

            break;
        }

        // A datum or system that is not supported gives NaN.
        return double.NaN;
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local Cartesian position's 2D position.
    /// </summary>
    /// <value>The quality of the local Cartesian position's 2D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local Cartesian coordinate system.
    /// </exception>
    public double Quality2DLocalCartesianPosition
    {
      get
      {
        // The ellipsoidal figure takes the place of the Cartesian one whenever a local ellipsoidal
        // quality exists.
        if (this.LocalEllipsoidalPositionQuality != null)
        {
          return this.Quality2DLocalEllipsoidalPosition;
        }

        if (!this.isQualityLocalCartesianPositionCalculated)
        {
          this.ComputeQualityLocalCartesianPosition();
        }

        return this.quality2DLocalCartesianPosition;
      }

      set
      {
        // This throws unless the point is local Cartesian.
        if (!this.position.Position.IsLocalCartesian())
        {
          throw new System.InvalidOperationException("Position is not in a local Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.Quality2DLocalEllipsoidalPosition, value))
        {
          return;
        }

        // The new value is the first argument, which is the 2D position. The current 1D and 3D
        // figures are passed unchanged.
        this.TryUpdateQuality(() =>
          this.LocalCartesianPositionQuality.UpdateFromCoordinateQualities(
            value, this.Quality1DLocalCartesianPosition, this.Quality3DLocalCartesianPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local ellipsoidal position's 2D position.
    /// </summary>
    /// <value>The quality of the local ellipsoidal position's 2D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local ellipsoidal coordinate system.
    /// </exception>
    public double Quality2DLocalEllipsoidalPosition
    {
      get
      {
        // The 2D figure comes from the same cached computation as 1D and 3D.
        if (!this.isQualityLocalEllipsoidalPositionCalculated)
        {
          this.ComputeQualityLocalEllipsoidalPosition();
        }

        return this.quality2DLocalEllipsoidalPosition;
      }
      
      set
      {
        // This throws unless the point is local ellipsoidal.
        if (!this.position.Position.IsLocalEllipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a local ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.quality2DLocalEllipsoidalPosition, value))
        {
          return;
        }

        // The new 2D value is placed first, with the cached 1D and 3D fields after it.
        this.TryUpdateQuality(() =>
          this.LocalEllipsoidalPositionQuality.UpdateFromCoordinateQualities(
            value, this.quality1DLocalEllipsoidalPosition, this.quality3DLocalEllipsoidalPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local grid position's 2D position.
    /// </summary>
    /// <value>The quality of the local grid position's 2D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local grid coordinate system.
    /// </exception>
    public double Quality2DLocalGridPosition
    {
      get
      {
        // The 2D local grid figure shares one computation with 1D and 3D.
        if (!this.isQualityLocalGridPositionCalculated)
        {
          this.ComputeQualityLocalGridPosition();
        }

        return this.quality2DLocalGridPosition;
      }

      set
      {
        // This throws unless the point is local grid.
        if (!this.position.Position.IsLocalGrid())
        {
          throw new System.InvalidOperationException("Position is not in a local grid coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.quality2DLocalGridPosition, value))
        {
          return;
        }

        // The new 2D value goes first, followed by the cached 1D and 3D.
        this.TryUpdateQuality(() =>
          this.LocalGridPositionQuality.UpdateFromCoordinateQualities(
            value, this.quality1DLocalGridPosition, this.quality3DLocalGridPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the WGS84 Cartesian position's 2D position.
    /// </summary>
    /// <value>The quality of the WGS84 Cartesian position's 2D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 Cartesian coordinate system.
    /// </exception>
    public double Quality2DWGS84CartesianPosition
    {
      get
      {
        // A WGS84 ellipsoidal quality, when present, supplies the WGS84 Cartesian 2D figure.
        if (this.WGS84EllipsoidalPositionQuality != null)
        {
          return this.Quality2DWGS84EllipsoidalPosition;
        }

        if (!this.isQualityWGS84CartesianPositionCalculated)
        {
          this.ComputeQualityWGS84CartesianPosition();
        }

        return this.quality2DWGS84CartesianPosition;
      }

      set
      {
        // This throws unless the point is WGS84 Cartesian.
        if (!this.position.Position.IsWGS84Cartesian())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 Cartesian coordinate system");
        }
        
        if (MathPrecision.AlmostEqualNaNAware(this.Quality2DWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // The new 2D value goes first, with the current 1D and 3D figures.
        this.TryUpdateQuality(
          () => this.WGS84CartesianPositionQuality.UpdateFromCoordinateQualities(
            value, this.Quality1DWGS84CartesianPosition, this.Quality3DWGS84CartesianPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the WGS84 ellipsoidal position's 2D position.
    /// </summary>
    /// <value>The quality of the WGS84 ellipsoidal position's 2D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 ellipsoidal coordinate system.
    /// </exception>
    public double Quality2DWGS84EllipsoidalPosition
    {
      get
      {
        // The 2D figure is read from the shared WGS84 ellipsoidal cache.
        if (!this.isQualityWGS84EllipsoidalPositionCalculated)
        {
          this.ComputeQualityWGS84EllipsoidalPosition();
        }

        return this.quality2DWGS84EllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is WGS84 ellipsoidal.
        if (!this.position.Position.IsWGS84Ellipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.quality2DWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // The new 2D value goes first, followed by the cached 1D and 3D fields.
        this.TryUpdateQuality(
          () => this.WGS84EllipsoidalPositionQuality.UpdateFromCoordinateQualities(
            value, this.quality1DWGS84EllipsoidalPosition, this.quality3DWGS84EllipsoidalPosition));
      }
    }
   
    /// <summary>
    /// Gets the quality of the 3D position.
    /// </summary>
    /// <value>The quality of the 3D position.</value>
    /// <remarks>The returned value is the one that matches the coordinate reference system of the stored
    /// position. If there is no stored position or its coordinate reference system is not supported, the returned
    /// value will be <see cref="System.Double.NaN"/>.</remarks>
    public double Quality3D
    {
      get
      {
        // A missing stored value or CRS gives NaN.
        var crs = this.position.StoredValue?.CRS;
        if (crs == null)
        {
          return double.NaN;
        }

        // The mapping is the same as for 1D and 2D, and unsupported pairs give NaN.
        switch (crs.GeodeticDatum)
        {
          case GeodeticDatumKind.WGS84:
            switch (crs.CoordinateSystem)
            {
              case CoordinateSystemKind.Cartesian:
                return this.Quality3DWGS84CartesianPosition;
              case CoordinateSystemKind.Ellipsoidal:
                return this.Quality3DWGS84EllipsoidalPosition;
            }

            break;
          case GeodeticDatumKind.Local:
            switch (crs.CoordinateSystem)
            {
              case CoordinateSystemKind.Cartesian:
                return this.Quality3DLocalCartesianPosition;
              case CoordinateSystemKind.Ellipsoidal:
                return this.Quality3DLocalEllipsoidalPosition;
              case CoordinateSystemKind.Grid:
                return this.Quality3DLocalGridPosition;
            }

            break;
        }

        return double.NaN;
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local Cartesian position's 3D position.
    /// </summary>
    /// <value>The quality of the local Cartesian position's 3D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local Cartesian coordinate system.
    /// </exception>
    public double Quality3DLocalCartesianPosition
    {
      get
      {
        // A local ellipsoidal quality, when present, supplies this figure.
        if (this.LocalEllipsoidalPositionQuality != null)
        {
          return this.Quality3DLocalEllipsoidalPosition;
        }

        if (!this.isQualityLocalCartesianPositionCalculated)
        {
          this.ComputeQualityLocalCartesianPosition();
        }

        return this.quality3DLocalCartesianPosition;
      }

      set
      {
        // This throws unless the point is local Cartesian.
        if (!this.position.Position.IsLocalCartesian())
        {
          throw new System.InvalidOperationException("Position is not in a local Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.Quality3DLocalEllipsoidalPosition, value))
        {
          return;
        }

        // The 2D and 1D figures are dropped only when both are known. For example, with 2D = 0.01,
        // 1D = 0.02 and a new 3D = 0.05, the update gets (NaN, NaN, 0.05). With 2D = NaN and 1D =
        // 0.02, it gets (NaN, 0.02, 0.05).
        var overrideIndividualQualities = !double.IsNaN(this.Quality2DLocalCartesianPosition) &&
          !double.IsNaN(this.Quality1DLocalCartesianPosition);

        // The new 3D value is always the last argument, whether or not the 2D and 1D figures are
        // dropped.
        this.TryUpdateQuality(() =>
          this.LocalCartesianPositionQuality.UpdateFromCoordinateQualities(
            overrideIndividualQualities ? double.NaN : this.Quality2DLocalCartesianPosition,
            overrideIndividualQualities ? double.NaN : this.Quality1DLocalCartesianPosition,
            value));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local ellipsoidal position's 3D position.
    /// </summary>
    /// <value>The quality of the local ellipsoidal position's 3D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local ellipsoidal coordinate system.
    /// </exception>
    public double Quality3DLocalEllipsoidalPosition
    {
      get
      {
        // The 3D figure shares the local ellipsoidal cache.
        if (!this.isQualityLocalEllipsoidalPositionCalculated)
        {
          this.ComputeQualityLocalEllipsoidalPosition();
        }

        return this.quality3DLocalEllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is local ellipsoidal.
        if (!this.position.Position.IsLocalEllipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a local ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.quality3DLocalEllipsoidalPosition, value))
        {
          return;
        }

        // When both cached 2D and 1D are numbers, they are replaced by NaN, so the 3D value is the
        // only figure given. If either one is NaN, both are passed as they are.
        var overrideIndividualQualities = !double.IsNaN(this.quality2DLocalEllipsoidalPosition) &&
          !double.IsNaN(this.quality1DLocalEllipsoidalPosition);

        // The argument order is 2D, 1D, 3D.
        this.TryUpdateQuality(() =>
          this.LocalEllipsoidalPositionQuality.UpdateFromCoordinateQualities(
            overrideIndividualQualities ? double.NaN : this.quality2DLocalEllipsoidalPosition,
            overrideIndividualQualities ? double.NaN : this.quality1DLocalEllipsoidalPosition,
            value));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the local grid position's 3D position.
    /// </summary>
    /// <value>The quality of the local grid position's 3D position</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local grid coordinate system.
    /// </exception>
    public double Quality3DLocalGridPosition
    {
      get
      {
        // The 3D figure shares the local grid cache.
        if (!this.isQualityLocalGridPositionCalculated)
        {
          this.ComputeQualityLocalGridPosition();
        }

        return this.quality3DLocalGridPosition;
      }

      set
      {
        // This throws unless the point is local grid.
        if (!this.position.Position.IsLocalGrid())
        {
          throw new System.InvalidOperationException("Position is not in a local grid coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.quality3DLocalGridPosition, value))
        {
          return;
        }

        // This uses the same rule as the other 3D setters: known 2D and 1D figures are both
        // replaced by NaN.
        var overrideIndividualQualities = !double.IsNaN(this.quality2DLocalGridPosition) &&
          !double.IsNaN(this.quality1DLocalGridPosition);

        // The new 3D value is passed last.
        this.TryUpdateQuality(() =>
          this.LocalGridPositionQuality.UpdateFromCoordinateQualities(
            overrideIndividualQualities ? double.NaN : this.quality2DLocalGridPosition,
            overrideIndividualQualities ? double.NaN : this.quality1DLocalGridPosition,
            value));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the WGS84 Cartesian position's 3D position.
    /// </summary>
    /// <value>The quality of the WGS84 Cartesian position's 3D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 Cartesian coordinate system.
    /// </exception>
    public double Quality3DWGS84CartesianPosition
    {
      get
      {
        // A WGS84 ellipsoidal quality, when present, supplies this figure.
        if (this.WGS84EllipsoidalPositionQuality != null)
        {
          return this.Quality3DWGS84EllipsoidalPosition;
        }

        if (!this.isQualityWGS84CartesianPositionCalculated)
        {
          this.ComputeQualityWGS84CartesianPosition();
        }

        return this.quality3DWGS84CartesianPosition;
      }

      set
      {
        // This throws unless the point is WGS84 Cartesian.
        if (!this.position.Position.IsWGS84Cartesian())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.Quality3DWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // Reading the 2D and 1D getters here can run a computation, or return the ellipsoidal
        // figures when a WGS84 ellipsoidal quality exists.
        var overrideIndividualQualities = !double.IsNaN(this.Quality2DWGS84CartesianPosition) &&
          !double.IsNaN(this.Quality1DWGS84CartesianPosition);

        // When both figures are known, only the 3D value reaches the update, with NaN in the first
        // two positions.
        this.TryUpdateQuality(() =>
          this.WGS84CartesianPositionQuality.UpdateFromCoordinateQualities(
            overrideIndividualQualities ? double.NaN : this.Quality2DWGS84CartesianPosition,
            overrideIndividualQualities ? double.NaN : this.Quality1DWGS84CartesianPosition,
            value));
      }
    }
    
    /// <summary>
    /// Gets or sets the quality of the WGS84 ellipsoidal position's 3D position.
    /// </summary>
    /// <value>The quality of the WGS84 ellipsoidal position's 3D position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 ellipsoidal coordinate system.
    /// </exception>
    public double Quality3DWGS84EllipsoidalPosition
    {
      get
      {
        // The 3D figure shares the WGS84 ellipsoidal cache.
        if (!this.isQualityWGS84EllipsoidalPositionCalculated)
        {
          this.ComputeQualityWGS84EllipsoidalPosition();
        }

        return this.quality3DWGS84EllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is WGS84 ellipsoidal.
        if (!this.position.Position.IsWGS84Ellipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.quality3DWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // Known 2D and 1D figures are both replaced by NaN. Otherwise the cached fields are passed
        // as they are.
        var overrideIndividualQualities = !double.IsNaN(this.quality2DWGS84EllipsoidalPosition) &&
          !double.IsNaN(this.quality1DWGS84EllipsoidalPosition);

        // The argument order is 2D, 1D, 3D.
        this.TryUpdateQuality(() =>
          this.WGS84EllipsoidalPositionQuality.UpdateFromCoordinateQualities(
            overrideIndividualQualities ? double.NaN : this.quality2DWGS84EllipsoidalPosition,
            overrideIndividualQualities ? double.NaN : this.quality1DWGS84EllipsoidalPosition,
            value));
      }
    }
    
    /// <summary>Gets a value indicating whether this instance is changing.</summary>
    /// <value><c>true</c> if this instance is changing; otherwise, <c>false</c>.</value>
    public bool IsChanging
    {
      get
      {
        return this.isChanging;
      }

      private set
      {
        this.isChanging = value;
      }
    }

    /// <summary>Gets the quality of the local Cartesian position.</summary>
    /// <value>The local Cartesian position quality.</value>
    public IQuality LocalCartesianPositionQuality => this.position.LocalCartesianPosition?.Quality;

    /// <summary>Gets the quality of the local ellipsoidal position.</summary>
    /// <value>The local ellipsoidal position quality.</value>
    public IQuality LocalEllipsoidalPositionQuality => this.position.LocalEllipsoidalPosition?.Quality;

    /// <summary>Gets the quality of the local grid position.</summary>
    /// <value>The local grid position quality.</value>
    public IQuality LocalGridPositionQuality => this.position.LocalGridPosition?.Quality;
    
    /// <summary>
    /// Gets or sets the standard deviation of the X position for the local Cartesian position.
    /// </summary>
    /// <value>The standard deviation of the X position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local Cartesian coordinate system.
    /// </exception>
    public double StandardDeviationXLocalCartesianPosition
    {
      get
      {
        // X, Y and Z are computed together the first time any one of them is read.
        if (!this.isStandardDeviationLocalCartesianPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalCartesianPosition();
        }

        return this.standardDeviationXLocalCartesianPosition;
      }

      set
      {
        // This throws unless the point is local Cartesian.
        if (!this.position.Position.IsLocalCartesian())
        {
          throw new System.InvalidOperationException("Position is not in a local Cartesian coordinate system");
        }

        // Nearly equal values, or NaN against NaN, are ignored.
        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationXLocalCartesianPosition, value))
        {
          return;
        }

        // A missing Y takes the new X value. For example, setting X = 0.02 while Y is NaN sends
        // (0.02, 0.02, Z). Z is passed as cached, even if it is NaN.
        this.TryUpdateQuality(() =>
          this.LocalCartesianPositionQuality.UpdateFromStandardDeviations(value,
            double.IsNaN(this.standardDeviationYLocalCartesianPosition) ? value :
            this.standardDeviationYLocalCartesianPosition, this.standardDeviationZLocalCartesianPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the X position for the local ellipsoidal position.
    /// </summary>
    /// <value>The standard deviation of the X position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local ellipsoidal coordinate system.
    /// </exception>
    public double StandardDeviationXLocalEllipsoidalPosition
    {
      get
      {
        // X, Y and Z share one local ellipsoidal computation.
        if (!this.isStandardDeviationLocalEllipsoidalPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalEllipsoidalPosition();
        }

        return this.standardDeviationXLocalEllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is local ellipsoidal.
        if (!this.position.Position.IsLocalEllipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a local ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationXLocalEllipsoidalPosition, value))
        {
          return;
        }

        // If Y is NaN, the new X is also used for Y. Z is passed unchanged.
        this.TryUpdateQuality(() =>
          this.LocalEllipsoidalPositionQuality.UpdateFromStandardDeviations(value,
            double.IsNaN(this.standardDeviationYLocalEllipsoidalPosition) ? value :
              this.standardDeviationYLocalEllipsoidalPosition,
            this.standardDeviationZLocalEllipsoidalPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the X position for the local grid position.
    /// </summary>
    /// <value>The standard deviation of the X position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local grid coordinate system.
    /// </exception>
    public double StandardDeviationXLocalGridPosition
    {
      get
      {
        // X, Y and Z share one local grid computation.
        if (!this.isStandardDeviationLocalGridPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalGridPosition();
        }

        return this.standardDeviationXLocalGridPosition;
      }

      set
      {
        // This throws unless the point is local grid.
        if (!this.position.Position.IsLocalGrid())
        {
          throw new System.InvalidOperationException("Position is not in a local grid coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationXLocalGridPosition, value))
        {
          return;
        }

        // A NaN Y is filled with the new X value.
        this.TryUpdateQuality(() =>
          this.LocalGridPositionQuality.UpdateFromStandardDeviations(value,
            double.IsNaN(this.standardDeviationYLocalGridPosition) ? value : this.standardDeviationYLocalGridPosition,
            this.standardDeviationZLocalGridPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the X position for the WGS84 Cartesian position.
    /// </summary>
    /// <value>The standard deviation of the X position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 Cartesian coordinate system.
    /// </exception>
    public double StandardDeviationXWGS84CartesianPosition
    {
      get
      {
        // X, Y and Z share one WGS84 Cartesian computation.
        if (!this.isStandardDeviationWGS84CartesianPositionCalculated)
        {
          this.ComputeStandardDerivationsWGS84CartesianPosition();
        }

        return this.standardDeviationXWGS84CartesianPosition;
      }

      set
      {
        // This throws unless the point is WGS84 Cartesian.
        if (!this.position.Position.IsWGS84Cartesian())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationXWGS84CartesianPosition, value))
        {
          return;
        }

        // A NaN Y is filled with the new X, and Z is kept.
        this.TryUpdateQuality(() =>
          this.WGS84CartesianPositionQuality.UpdateFromStandardDeviations(value,
            double.IsNaN(this.standardDeviationYWGS84CartesianPosition) ? value : this.standardDeviationYWGS84CartesianPosition,
            this.standardDeviationZWGS84CartesianPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the X position for the WGS84 ellipsoidal position.
    /// </summary>
    /// <value>The standard deviation of the X position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 ellipsoidal coordinate system.
    /// </exception>
    public double StandardDeviationXWGS84EllipsoidalPosition
    {
      get
      {
        // X, Y and Z share one WGS84 ellipsoidal computation.
        if (!this.isStandardDeviationWGS84EllipsoidalPositionCalculated)
        {
          this.ComputeStandardDerivationsWGS84EllipsoidalPosition();
        }

        return this.standardDeviationXWGS84EllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is WGS84 ellipsoidal.
        if (!this.position.Position.IsWGS84Ellipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationXWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // A NaN Y is filled with the new X value.
        this.TryUpdateQuality(() =>
          this.WGS84EllipsoidalPositionQuality.UpdateFromStandardDeviations(value,
            double.IsNaN(this.standardDeviationYWGS84EllipsoidalPosition) ? value :
              this.standardDeviationYWGS84EllipsoidalPosition,
            this.standardDeviationZWGS84EllipsoidalPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Y position for the local Cartesian position.
    /// </summary>
    /// <value>The standard deviation of the Y position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local Cartesian coordinate system.
    /// </exception>
    public double StandardDeviationYLocalCartesianPosition
    {
      get
      {
        // Reading Y fills X and Z as well.
        if (!this.isStandardDeviationLocalCartesianPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalCartesianPosition();
        }

        return this.standardDeviationYLocalCartesianPosition;
      }
      
      set
      {
        // This throws unless the point is local Cartesian.
        if (!this.position.Position.IsLocalCartesian())
        {
          throw new System.InvalidOperationException("Position is not in a local Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationYLocalCartesianPosition, value))
        {
          return;
        }

        // A missing X takes the new Y value. For example, setting Y = 0.03 while X is NaN sends
        // (0.03, 0.03, Z).
        this.TryUpdateQuality(() =>
          this.LocalCartesianPositionQuality.UpdateFromStandardDeviations(
            double.IsNaN(this.standardDeviationXLocalCartesianPosition) ? value :
            this.standardDeviationXLocalCartesianPosition, value, this.standardDeviationZLocalCartesianPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Y position for the local ellipsoidal position.
    /// </summary>
    /// <value>The standard deviation of the Y position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local ellipsoidal coordinate system.
    /// </exception>
    public double StandardDeviationYLocalEllipsoidalPosition
    {
      get
      {
        // Reading Y fills X and Z as well.
        if (!this.isStandardDeviationLocalEllipsoidalPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalEllipsoidalPosition();
        }

        return this.standardDeviationYLocalEllipsoidalPosition;
      }
      
      set
      {
        // This throws unless the point is local ellipsoidal.
        if (!this.position.Position.IsLocalEllipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a local ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationYLocalEllipsoidalPosition, value))
        {
          return;
        }

        // A NaN X is filled with the new Y, and Z is passed unchanged.
        this.TryUpdateQuality(() =>
          this.LocalEllipsoidalPositionQuality.UpdateFromStandardDeviations(
            double.IsNaN(this.standardDeviationXLocalEllipsoidalPosition) ? value :
              this.standardDeviationXLocalEllipsoidalPosition, value,
            this.standardDeviationZLocalEllipsoidalPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Y position for the local grid position.
    /// </summary>
    /// <value>The standard deviation of the Y position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local grid coordinate system.
    /// </exception>
    public double StandardDeviationYLocalGridPosition
    {
      get
      {
        // Reading Y fills X and Z as well.
        if (!this.isStandardDeviationLocalGridPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalGridPosition();
        }

        return this.standardDeviationYLocalGridPosition;
      }
      
      set
      {
        // This throws unless the point is local grid.
        if (!this.position.Position.IsLocalGrid())
        {
          throw new System.InvalidOperationException("Position is not in a local grid coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationYLocalGridPosition, value))
        {
          return;
        }

        // A NaN X is filled with the new Y value.
        this.TryUpdateQuality(() =>
          this.LocalGridPositionQuality.UpdateFromStandardDeviations(
            double.IsNaN(this.standardDeviationXLocalGridPosition) ? value : this.standardDeviationXLocalGridPosition,
            value,
            this.standardDeviationZLocalGridPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Y position for the WGS84 Cartesian position.
    /// </summary>
    /// <value>The standard deviation of the Y position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 Cartesian coordinate system.
    /// </exception>
    public double StandardDeviationYWGS84CartesianPosition
    {
      get
      {
        // Reading Y fills X and Z as well.
        if (!this.isStandardDeviationWGS84CartesianPositionCalculated)
        {
          this.ComputeStandardDerivationsWGS84CartesianPosition();
        }

        return this.standardDeviationYWGS84CartesianPosition;
      }
      
      set
      {
        // This throws unless the point is WGS84 Cartesian.
        if (!this.position.Position.IsWGS84Cartesian())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationYWGS84CartesianPosition, value))
        {
          return;
        }

        // A NaN X is filled with the new Y value.
        this.TryUpdateQuality(() =>
          this.WGS84CartesianPositionQuality.UpdateFromStandardDeviations(
            double.IsNaN(this.standardDeviationXWGS84CartesianPosition) ? value :
              this.standardDeviationXWGS84CartesianPosition, value,
            this.standardDeviationZWGS84CartesianPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Y position for the WGS84 ellipsoidal position.
    /// </summary>
    /// <value>The standard deviation of the Y position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 ellipsoidal coordinate system.
    /// </exception>
    public double StandardDeviationYWGS84EllipsoidalPosition
    {
      get
      {
        // Reading Y fills X and Z as well.
        if (!this.isStandardDeviationWGS84EllipsoidalPositionCalculated)
        {
          this.ComputeStandardDerivationsWGS84EllipsoidalPosition();
        }

        return this.standardDeviationYWGS84EllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is WGS84 ellipsoidal.
        if (!this.position.Position.IsWGS84Ellipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationYWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // A NaN X is filled with the new Y value.
        this.TryUpdateQuality(() =>
          this.WGS84EllipsoidalPositionQuality.UpdateFromStandardDeviations(
            double.IsNaN(this.standardDeviationXWGS84EllipsoidalPosition) ? value :
              this.standardDeviationXWGS84EllipsoidalPosition, value,
            this.standardDeviationZWGS84EllipsoidalPosition));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Z position for the local Cartesian position.
    /// </summary>
    /// <value>The standard deviation of the Z position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local Cartesian coordinate system.
    /// </exception>
    public double StandardDeviationZLocalCartesianPosition
    {
      get
      {
        // Reading Z fills X and Y as well.
        if (!this.isStandardDeviationLocalCartesianPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalCartesianPosition();
        }

        return this.standardDeviationZLocalCartesianPosition;
      }

      set
      {
        // This throws unless the point is local Cartesian.
        if (!this.position.Position.IsLocalCartesian())
        {
          throw new System.InvalidOperationException("Position is not in a local Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationZLocalCartesianPosition, value))
        {
          return;
        }

        // Unlike the X and Y setters, this does not fill a NaN X or Y. The cached X and Y are
        // passed as they are, with the new Z.
        this.TryUpdateQuality(() =>
          this.LocalCartesianPositionQuality.UpdateFromStandardDeviations(this.standardDeviationXLocalCartesianPosition,
            this.standardDeviationYLocalCartesianPosition, value));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Z position for the local ellipsoidal position.
    /// </summary>
    /// <value>The standard deviation of the Z position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local ellipsoidal coordinate system.
    /// </exception>
    public double StandardDeviationZLocalEllipsoidalPosition
    {
      get
      {
        // Reading Z fills X and Y as well.
        if (!this.isStandardDeviationLocalEllipsoidalPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalEllipsoidalPosition();
        }

        return this.standardDeviationZLocalEllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is local ellipsoidal.
        if (!this.position.Position.IsLocalEllipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a local ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationZLocalEllipsoidalPosition, value))
        {
          return;
        }

        // X and Y are passed as cached, even if they are NaN.
        this.TryUpdateQuality(() =>
          this.LocalEllipsoidalPositionQuality.UpdateFromStandardDeviations(
            this.standardDeviationXLocalEllipsoidalPosition, this.standardDeviationYLocalEllipsoidalPosition,
            value));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Z position for the local grid position.
    /// </summary>
    /// <value>The standard deviation of the Z position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a local grid coordinate system.
    /// </exception>
    public double StandardDeviationZLocalGridPosition
    {
      get
      {
        // Reading Z fills X and Y as well.
        if (!this.isStandardDeviationLocalGridPositionCalculated)
        {
          this.ComputeStandardDerivationsLocalGridPosition();
        }

        return this.standardDeviationZLocalGridPosition;
      }

      set
      {
        // This throws unless the point is local grid.
        if (!this.position.Position.IsLocalGrid())
        {
          throw new System.InvalidOperationException("Position is not in a local grid coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationZLocalGridPosition, value))
        {
          return;
        }

        // X and Y are passed as cached, with the new Z.
        this.TryUpdateQuality(() =>
          this.LocalGridPositionQuality.UpdateFromStandardDeviations(this.standardDeviationXLocalGridPosition,
            this.standardDeviationYLocalGridPosition, value));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Z position for the WGS84 Cartesian position.
    /// </summary>
    /// <value>The standard deviation of the Z position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 Cartesian coordinate system.
    /// </exception>
    public double StandardDeviationZWGS84CartesianPosition
    {
      get
      {
        // Reading Z fills X and Y as well.
        if (!this.isStandardDeviationWGS84CartesianPositionCalculated)
        {
          this.ComputeStandardDerivationsWGS84CartesianPosition();
        }

        return this.standardDeviationZWGS84CartesianPosition;
      }

      set
      {
        // This throws unless the point is WGS84 Cartesian.
        if (!this.position.Position.IsWGS84Cartesian())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 Cartesian coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationZWGS84CartesianPosition, value))
        {
          return;
        }

        // X and Y are passed as cached, with the new Z.
        this.TryUpdateQuality(() =>
          this.WGS84CartesianPositionQuality.UpdateFromStandardDeviations(
            this.standardDeviationXWGS84CartesianPosition, this.standardDeviationYWGS84CartesianPosition, value));
      }
    }
    
    /// <summary>
    /// Gets or sets the standard deviation of the Z position for the WGS84 ellipsoidal position.
    /// </summary>
    /// <value>The standard deviation of the Z position.</value>
    /// <exception cref="System.InvalidOperationException">
    /// The position of the domain object is not in a WGS84 ellipsoidal coordinate system.
    /// </exception>
    public double StandardDeviationZWGS84EllipsoidalPosition
    {
      get
      {
        // Reading Z fills X and Y as well.
        if (!this.isStandardDeviationWGS84EllipsoidalPositionCalculated)
        {
          this.ComputeStandardDerivationsWGS84EllipsoidalPosition();
        }

        return this.standardDeviationZWGS84EllipsoidalPosition;
      }

      set
      {
        // This throws unless the point is WGS84 ellipsoidal.
        if (!this.position.Position.IsWGS84Ellipsoidal())
        {
          throw new System.InvalidOperationException("Position is not in a WGS84 ellipsoidal coordinate system");
        }

        if (MathPrecision.AlmostEqualNaNAware(this.standardDeviationZWGS84EllipsoidalPosition, value))
        {
          return;
        }

        // X and Y are passed as cached, with the new Z.
        this.TryUpdateQuality(() =>
          this.WGS84EllipsoidalPositionQuality.UpdateFromStandardDeviations(
            this.standardDeviationXWGS84EllipsoidalPosition, this.standardDeviationYWGS84EllipsoidalPosition, value));
      }
    }

    /// <summary>Gets the quality of the WGS84 Cartesian position.</summary>
    /// <value>The WGS84 Cartesian position quality.</value>
    public IQuality WGS84CartesianPositionQuality => this.position.WGS84CartesianPosition?.Quality;

    /// <summary>Gets the quality of the WGS84 ellipsoidal position.</summary>
    /// <value>The WGS84 ellipsoidal position quality.</value>
    public IQuality WGS84EllipsoidalPositionQuality => this.position.WGS84EllipsoidalPosition?.Quality;

    #endregion
    
    #region Methods
    
    /// <summary>
    /// Marks all stored qualities and standard deviations as outdated and refreshes the view bound observers.
    /// </summary>
    public void ReCalculate()
    {
      // Every cache flag is cleared, not only the one for the edited system. A change in one
      // system can alter the figures derived for the others, so the next read of any figure asks
      // its quality object again.
      this.isQualityLocalCartesianPositionCalculated = false;
      this.isQualityLocalEllipsoidalPositionCalculated = false;
      this.isQualityLocalGridPositionCalculated = false;
      this.isQualityWGS84CartesianPositionCalculated = false;
      this.isQualityWGS84EllipsoidalPositionCalculated = false;
      this.isStandardDeviationLocalCartesianPositionCalculated = false;
      this.isStandardDeviationLocalEllipsoidalPositionCalculated = false;
      this.isStandardDeviationLocalGridPositionCalculated = false;
      this.isStandardDeviationWGS84CartesianPositionCalculated = false;
      this.isStandardDeviationWGS84EllipsoidalPositionCalculated = false;
      // Refresh comes after the flags are cleared. Bindings that read the properties again during
      // the refresh then trigger a fresh computation instead of getting old cached values.
      this.Refresh();
    }

    /// <summary>
    /// Computes the quality of the local Cartesian position.<remarks>If the
    /// <see cref="LocalCartesianPositionQuality"/> is <c>null</c>, all three quality
    /// values (1D, 2D &amp; 3D) are set to NaN.</remarks>
    /// </summary>
    private void ComputeQualityLocalCartesianPosition()
    {
      // A missing quality object still marks the figures as calculated. They stay NaN until
      // ReCalculate runs, even if the position gains a quality later.
      if (this.LocalCartesianPositionQuality is null)
      {
        this.quality2DLocalCartesianPosition = this.quality1DLocalCartesianPosition =
        this.quality3DLocalCartesianPosition = double.NaN;
      }
      else
      {
        // The ref arguments are in the order 2D, 1D, 3D. This matches the order used by
        // UpdateFromCoordinateQualities in the setters and must stay in step with it.
        this.LocalCartesianPositionQuality.ComputeCoordinateQuality(out this.quality2DLocalCartesianPosition,
          out this.quality1DLocalCartesianPosition, out this.quality3DLocalCartesianPosition);
      }

      // The flag is set after both branches, so each cache is filled at most once between two
      // ReCalculate calls.
      this.isQualityLocalCartesianPositionCalculated = true;
    }
    
    /// <summary>
    /// Computes the quality of the local ellipsoidal position.<remarks>If the
    /// <see cref="LocalEllipsoidalPositionQuality"/>is <c>null</c>, all
    /// three quality values (1D, 2D &amp; 3D) are set to NaN.</remarks>
    /// </summary>
    private void ComputeQualityLocalEllipsoidalPosition()
    {
      // When the local ellipsoidal quality is absent, all three figures become NaN and are cached
      // as calculated.
      if (this.LocalEllipsoidalPositionQuality is null)
      {
        this.quality2DLocalEllipsoidalPosition = this.quality1DLocalEllipsoidalPosition =
        this.quality3DLocalEllipsoidalPosition = double.NaN;
      }
      else
      {
        // The argument order is 2D, 1D, 3D, the same as for every other system.
        this.LocalEllipsoidalPositionQuality.ComputeCoordinateQuality(
          out this.quality2DLocalEllipsoidalPosition, out this.quality1DLocalEllipsoidalPosition,
          out this.quality3DLocalEllipsoidalPosition);
      }

      this.isQualityLocalEllipsoidalPositionCalculated = true;
    }

    /// <summary>
    /// Computes the quality of the local grid position.<remarks>
    /// If the <see cref="LocalGridPositionQuality"/> is <c>null</c>, all
    /// three quality values (1D, 2D &amp; 3D) are set to NaN.</remarks>
    /// </summary>
    private void ComputeQualityLocalGridPosition()
    {
      // A missing grid quality gives NaN for 1D, 2D and 3D until the next ReCalculate.
      if (this.LocalGridPositionQuality is null)
      {
        this.quality2DLocalGridPosition = this.quality1DLocalGridPosition = this.quality3DLocalGridPosition =
          double.NaN;
      }
      else
      {
        // The argument order is 2D, 1D, 3D.
        this.LocalGridPositionQuality.ComputeCoordinateQuality(out this.quality2DLocalGridPosition,
          out this.quality1DLocalGridPosition, out this.quality3DLocalGridPosition);
      }

      this.isQualityLocalGridPositionCalculated = true;
    }

    /// <summary>
    /// Computes the quality of the WGS84 Cartesian position.<remarks>If the
    /// <see cref="WGS84CartesianPositionQuality"/> is <c>null</c>, all three
    /// quality values (1D, 2D &amp; 3D) are set to NaN.</remarks>
    /// </summary>
    private void ComputeQualityWGS84CartesianPosition()
    {
      // A missing WGS84 Cartesian quality gives NaN for all three figures, and they are cached as
      // calculated.
      if (this.WGS84CartesianPositionQuality is null)
      {
        this.quality2DWGS84CartesianPosition = this.quality1DWGS84CartesianPosition =
          this.quality3DWGS84CartesianPosition = double.NaN;
      }
      else
      {
        this.WGS84CartesianPositionQuality.ComputeCoordinateQuality(out this.quality2DWGS84CartesianPosition,
          out this.quality1DWGS84CartesianPosition, out this.quality3DWGS84CartesianPosition);
      }

      this.isQualityWGS84CartesianPositionCalculated = true;
    }
    
    /// <summary>
    /// Computes the quality of the WGS84 ellipsoidal position.<remarks>If the
    /// <see cref="WGS84EllipsoidalPositionQuality"/>is <c>null</c>, all
    /// three quality values (1D, 2D &amp; 3D) are set to NaN.</remarks>
    /// </summary>
    private void ComputeQualityWGS84EllipsoidalPosition()
    {
      // A missing WGS84 ellipsoidal quality gives NaN for all three figures. This also makes the
      // WGS84 Cartesian getters fall back to their own computation.
      if (this.WGS84EllipsoidalPositionQuality is null)
      {
        this.quality2DWGS84EllipsoidalPosition = this.quality1DWGS84EllipsoidalPosition =
        this.quality3DWGS84EllipsoidalPosition = double.NaN;
      }
      else
      {
        this.WGS84EllipsoidalPositionQuality.ComputeCoordinateQuality(out this.quality2DWGS84EllipsoidalPosition,
          out this.quality1DWGS84EllipsoidalPosition, out this.quality3DWGS84EllipsoidalPosition);
      }

      this.isQualityWGS84EllipsoidalPositionCalculated = true;
    }

    /// <summary>
    /// Computes the standard derivations for the local Cartesian position.<remarks>If the
    /// <see cref="LocalCartesianPositionQuality"/>is <c>null</c>, all
    /// three values (X, Y &amp; Z) are set to NaN.</remarks>
    /// </summary>
    private void ComputeStandardDerivationsLocalCartesianPosition()
    {
      // The standard deviations have their own cache flag, separate from the 1D/2D/3D figures.
      // Reading one group does not fill the other.
      if (this.LocalCartesianPositionQuality is null)
      {
        this.standardDeviationXLocalCartesianPosition = this.standardDeviationYLocalCartesianPosition =
        this.standardDeviationZLocalCartesianPosition = double.NaN;
      }
      else
      {
        // The ref arguments are in the order X, Y, Z, the same order UpdateFromStandardDeviations
        // takes.
        this.LocalCartesianPositionQuality.ComputeStandardDeviations(
          out this.standardDeviationXLocalCartesianPosition, out this.standardDeviationYLocalCartesianPosition,
          out this.standardDeviationZLocalCartesianPosition);
      }

      // The flag is set even when the values are NaN, so a missing quality is not asked for again
      // until ReCalculate.
      this.isStandardDeviationLocalCartesianPositionCalculated = true;
    }

    /// <summary>
    /// Computes the standard derivations for the local ellipsoidal position.<remarks>If the
    /// <see cref="LocalEllipsoidalPositionQuality"/> is <c>null</c>, all
    /// three values (X, Y &amp; Z) are set to NaN.</remarks>
    /// </summary>
    private void ComputeStandardDerivationsLocalEllipsoidalPosition()
    {
      // A missing local ellipsoidal quality sets X, Y and Z to NaN.
      if (this.LocalEllipsoidalPositionQuality is null)
      {
        this.standardDeviationXLocalEllipsoidalPosition = this.standardDeviationYLocalEllipsoidalPosition =
          this.standardDeviationZLocalEllipsoidalPosition = double.NaN;
      }
      else
      {
        this.LocalEllipsoidalPositionQuality.ComputeStandardDeviations(
          out this.standardDeviationXLocalEllipsoidalPosition, out this.standardDeviationYLocalEllipsoidalPosition,
          out this.standardDeviationZLocalEllipsoidalPosition);
      }

      this.isStandardDeviationLocalEllipsoidalPositionCalculated = true;
    }
    
    /// <summary>
    /// Computes the standard derivations for the local grid position.<remarks>If the
    /// <see cref="LocalGridPositionQuality"/> is <c>null</c>, all
    /// three values (X, Y &amp; Z) are set to NaN.</remarks>
    /// </summary>
    private void ComputeStandardDerivationsLocalGridPosition()
    {
      // A missing local grid quality sets X, Y and Z to NaN.
      if (this.LocalGridPositionQuality is null)
      {
        this.standardDeviationXLocalGridPosition = this.standardDeviationYLocalGridPosition =
          this.standardDeviationZLocalGridPosition = double.NaN;
      }
      else
      {
        this.LocalGridPositionQuality.ComputeStandardDeviations(
          out this.standardDeviationXLocalGridPosition, out this.standardDeviationYLocalGridPosition,
          out this.standardDeviationZLocalGridPosition);
      }

      this.isStandardDeviationLocalGridPositionCalculated = true;
    }

    /// <summary>
    /// Computes the standard derivations for the WGS84 Cartesian position.<remarks>If the
    /// <see cref="WGS84CartesianPositionQuality"/> is <c>null</c>, all
    /// three values (X, Y &amp; Z) are set to NaN.</remarks>
    /// </summary>
    private void ComputeStandardDerivationsWGS84CartesianPosition()
    {
      // A missing WGS84 Cartesian quality sets X, Y and Z to NaN.
      if (this.WGS84CartesianPositionQuality is null)
      {
        this.standardDeviationXWGS84CartesianPosition = this.standardDeviationYWGS84CartesianPosition =
          this.standardDeviationZWGS84CartesianPosition = double.NaN;
      }
      else
      {
        this.WGS84CartesianPositionQuality.ComputeStandardDeviations(
          out this.standardDeviationXWGS84CartesianPosition, out this.standardDeviationYWGS84CartesianPosition,
          out this.standardDeviationZWGS84CartesianPosition);
      }

      this.isStandardDeviationWGS84CartesianPositionCalculated = true;
    }
    
    /// <summary>
    /// Computes the standard derivations for the WGS84 ellipsoidal position.<remarks>If the
    /// <see cref="WGS84EllipsoidalPositionQuality"/> is <c>null</c>, all
    /// three values (X, Y &amp; Z) are set to NaN.</remarks>
    /// </summary>
    private void ComputeStandardDerivationsWGS84EllipsoidalPosition()
    {
      // A missing WGS84 ellipsoidal quality sets X, Y and Z to NaN.
      if (this.WGS84EllipsoidalPositionQuality is null)
      {
        this.standardDeviationXWGS84EllipsoidalPosition = this.standardDeviationYWGS84EllipsoidalPosition =
          this.standardDeviationZWGS84EllipsoidalPosition = double.NaN;
      }
      else
      {
        this.WGS84EllipsoidalPositionQuality.ComputeStandardDeviations(
          out this.standardDeviationXWGS84EllipsoidalPosition, out this.standardDeviationYWGS84EllipsoidalPosition,
          out this.standardDeviationZWGS84EllipsoidalPosition);
      }

      this.isStandardDeviationWGS84EllipsoidalPositionCalculated = true;
    }

    /// <summary>
    /// Tries to update the quality of this and notifies all view bound observers.
    /// </summary>
    /// <param name="action">A <see cref="System.Func{TResult}">Func</see> that
    /// contains a call to update the quality. If the call resulted in an actual change
    /// (that is, the quality was changed), the function must return <c>true</c> for the
    /// quality to be re-calculated.</param>
    /// <remarks>This method re-calculates the quality's dependent values if the update
    /// <paramref name="action"/> resulted in an actual update to the quality; otherwise it
    /// notifies the view bound observers that the quality changed.</remarks>
    private void TryUpdateQuality(System.Func<bool> action)
    {
      // IsChanging is true only while the update call runs. Observers reacting to changes made by
      // that call can see that the change comes from this object. If the update call throws, the
      // flag stays true, because there is no try/finally.
      this.IsChanging = true;
      // A null action counts as "no change", so the quality is not recalculated and only the
      // "quality" notification is raised.
      var isPointQualityChanged = action?.Invoke() ?? false;
      this.IsChanging = false;
      // Only a real change to the underlying quality clears all cached figures and refreshes every
      // property. Otherwise views are told just that "quality" changed, and the cached figures
      // stay as they are.
      if (isPointQualityChanged)
      {
        this.ReCalculate();
      }
      else
      {
        this.NotifyOfPropertyChange("quality");
      }
    }
    
    #endregion
  }
}
