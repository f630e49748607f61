using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    /// <summary>
    /// Used to hold a computed bounded shape area as well as various dimensional properties such as area, perimeter, and elevation.
    /// </summary>
    public sealed class ExtendedArea : ExtendedFeature
    {
        private readonly IArea area;
        private double? area2DValue;
        private double? areaValue;
        private double? maxElev, minElev;
        private double? perimeter;
        private double? perimeter2D;

        #region Constructors

        /// <summary>
        /// Create an area and associate it with a perspective.
        /// </summary>
        /// <param name="area">An area, whose polyline forms a closed shape.</param>
        /// <param name="perspective">A perspective to associate this area with.</param>
        public ExtendedArea(IArea area, IPerspective perspective)
            : base(area, perspective)
        {
            // The base constructor has already received the area by the time it is checked here,
            // so a null area is only rejected after the base has run.
            if (area == null)
            {
                throw new ArgumentNullException("area");
            }

            this.area = area;

            Initialize();
        }

        /// <summary>
        /// Create an area and associate it with a perspective.
        /// </summary>
        /// <param name="area">An area, whose polyline forms a closed shape.</param>
        /// <param name="perspective">A perspective to associate this area with.</param>
        /// <param name="forceComputation">Forces immediate computation of area, area2D, perimeter and elevations.</param>
        public ExtendedArea(IArea area, IPerspective perspective, bool forceComputation)
            : base(area, perspective)
        {
            if (area == null)
            {
                throw new ArgumentNullException("area");
            }

            this.area = area;

            Initialize();

            if (forceComputation)
            {
                // When forced, every value is computed on the calling thread before the
                // constructor returns, so the first reads of the properties never return NaN while
                // pending.
                ComputeArea();
                ComputeArea2D();
                ComputePerimeter();
                ComputePerimeter2D();
                ComputeMaxElev();
                ComputeMinElev();
            }
        }

        /// <summary>
        /// Create an area and associate it with transformation set.
        /// </summary>
        /// <param name="area">An area, whose polyline forms a closed shape.</param>
        /// <param name="transformationSetProvider">The transformation set, for coordinate transforms.</param>
        public ExtendedArea(IArea area, ITransformationSetProvider transformationSetProvider)
            : base(area, transformationSetProvider)
        {
            if (area == null)
            {
                throw new ArgumentNullException("area");
            }

            this.area = area;

            Initialize();
        }

        /// <summary>
        /// Create an area and associate it with transformation set.
        /// </summary>
        /// <param name="area">An area, whose polyline forms a closed shape.</param>
        /// <param name="transformationSetProvider">The transformation set, for coordinate transforms.</param>
        /// <param name="forceComputation">Forces immediate computation of area, area2D, perimeter and elevations.</param>
        public ExtendedArea(IArea area, ITransformationSetProvider transformationSetProvider, bool forceComputation)
            : base(area, transformationSetProvider)
        {
            if (area == null)
            {
                throw new ArgumentNullException("area");
            }

            this.area = area;

            Initialize();

            if (forceComputation)
            {
                ComputeArea();
                ComputeArea2D();
                ComputePerimeter();
                ComputePerimeter2D();
                ComputeMaxElev();
                ComputeMinElev();
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets area of the area.
        /// </summary>
        public double Area
        {
            get
            {
                if (!areaValue.HasValue)
                {
                    // The first read starts a background computation and returns NaN; the field is
                    // set and a change notification for "Area" follows when that computation
                    // finishes, so bindings pick up the real value later. Every read made before
                    // then starts another computation.
                    Task.Factory.StartNew(ComputeArea).ContinueWithErrorLogging();

                    return double.NaN;
                }

                return areaValue.Value;
            }
        }

        /// <summary>
        /// Gets 2 dimensional area of the area.
        /// </summary>
        public double Area2D
        {
            get
            {
                if (!area2DValue.HasValue)
                {
                    Task.Factory.StartNew(ComputeArea2D).ContinueWithErrorLogging();
                    return double.NaN;
                }

                return area2DValue.Value;
            }
        }

        /// <summary>
        /// Gets the local grid <see cref="IFace"/> of the <see cref="ExtendedArea"/>.
        /// </summary>
        public Lazy<IFace> LocalGridShape { get; private set; }

        ///<summary>
        /// Gets the max elevation of the <see cref="ExtendedArea"/>.
        ///</summary>
        public double MaxElev
        {
            get
            {
                if (!maxElev.HasValue)
                {
                    Task.Factory.StartNew(ComputeMaxElev).ContinueWithErrorLogging();
                    return double.NaN;
                }

                return maxElev.Value;
            }
        }

        ///<summary>
        /// Gets the min elevation of the <see cref="ExtendedArea"/>.
        ///</summary>
        public double MinElev
        {
            get
            {
                if (!minElev.HasValue)
                {
                    Task.Factory.StartNew(ComputeMinElev).ContinueWithErrorLogging();
                    return double.NaN;
                }

                return minElev.Value;
            }
        }

        /// <summary>
        /// Gets perimeter of the area.
        /// </summary>
        public double Perimeter
        {
            get
            {
                if (!perimeter.HasValue)
                {
                    Task.Factory.StartNew(ComputePerimeter).ContinueWithErrorLogging();
                    return double.NaN;
                }

                return perimeter.Value;
            }
        }

        /// <summary>
        /// Gets perimeter2D of the area.
        /// </summary>
        public double Perimeter2D
        {
            get
            {
                if (!perimeter2D.HasValue)
                {
                    Task.Factory.StartNew(ComputePerimeter2D).ContinueWithErrorLogging();
                    return double.NaN;
                }

                return perimeter2D.Value;
            }
        }

        /// <summary>
        /// Gets and sets <see cref="IShape"/> of the <see cref="ExtendedArea"/>.
        /// </summary>
        public IShape Shape
        {
            get => (IShape)this.area.Shape;
            set
            {
                // Assigning an equal shape does nothing, so no change notification is raised.
                if (Equals(value, this.area.Shape))
                {
                    return;
                }

                // The cached measures and LocalGridShape are left untouched here; they follow the
                // new shape only after RefreshAsync.
                this.area.Shape = value;
                NotifyOfPropertyChange(nameof(Shape));
            }
        }

        #endregion Public Properties

        /// <summary>
        /// A thread-safe method to refresh and respond to computing area, perimeter and elevations, on a background thread.
        /// </summary>
        public override void RefreshAsync()
        {
            // Initialize runs first so the background computations below read a freshly converted
            // face rather than one built from an earlier shape.
            Initialize();

            Task.Factory.StartNew(() =>
                                      {
                                          ComputeArea();
                                          ComputeArea2D();
                                          ComputePerimeter();
                                          ComputePerimeter2D();
                                          ComputeMaxElev();
                                          ComputeMinElev();
                                      }).ContinueWithErrorLogging();
        }

        private void ComputeArea()
        {
            var face = LocalGridShape.Value;
            // A null face, from a failed or impossible conversion, stores NaN, and because
            // HasValue is then true, later reads return NaN without starting another computation.
            areaValue = face != null ? face.GetArea() : double.NaN;
            NotifyOfPropertyChange("Area");
        }

        private void ComputeArea2D()
        {
            var face = LocalGridShape.Value;
            // DimensionKind.XY measures the face in plan view and ignores elevation, while the
            // call without a dimension in ComputeArea gives the full value.
            area2DValue = face != null ? face.GetArea(DimensionKind.XY) : double.NaN;
            NotifyOfPropertyChange("Area2D");
        }

        private void ComputeMaxElev()
        {
            // Elevations are only worked out for a Polygon; any other face type gives NaN.
            var poly = LocalGridShape.Value as Polygon;
            if (poly == null)
            {
                maxElev = double.NaN;
                NotifyOfPropertyChange("MaxElev");
                return;
            }

            // With exactly one outer boundary, a boundary that is null, or that has a null
            // Boundary, gives NaN instead of throwing inside Max.
            if (poly.OuterBoundaryCount == 1)
            {
                var poly2 = poly.OuterBoundaries.First();
                maxElev = poly2?.Boundary != null ? poly2.GetVertices().Max(c => c.GetZ()) : double.NaN;
            }
            else if (poly.OuterBoundaryCount > 1)
            {
                // With several outer boundaries the result is the highest of each boundary's own
                // maximum; only outer boundaries are considered, never inner ones.
                maxElev = poly.OuterBoundaries.Select(p => p.GetVertices().Max(c => c.GetZ())).Max();
            }
            else
            {
                // A polygon with no outer boundaries has no elevation, so NaN is stored.
                maxElev = double.NaN;
            }

            NotifyOfPropertyChange("MaxElev");
        }

        private void ComputeMinElev()
        {
            var poly = LocalGridShape.Value as Polygon;
            if (poly == null)
            {
                minElev = double.NaN;
                NotifyOfPropertyChange("MinElev");
                return;
            }

            if (poly.OuterBoundaryCount == 1)
            {
                var poly2 = poly.OuterBoundaries.First();
                // With exactly one outer boundary, a boundary that is null, or that has a null
                // Boundary, gives NaN instead of throwing inside Min.
                minElev = poly2?.Boundary != null ? poly2.GetVertices().Min(c => c.GetZ()) : double.NaN;
            }
            else if (poly.OuterBoundaryCount > 1)
            {
                // With several outer boundaries the result is the lowest of each boundary's own
                // minimum, so for minima of 10 and 12 the result is 10.
                minElev = poly.OuterBoundaries.Select(p => p.GetVertices().Min(c => c.GetZ())).Min();
            }
            else
            {
                minElev = double.NaN;
            }

            NotifyOfPropertyChange("MinElev");
        }

        private void ComputePerimeter()
        {
            var face = LocalGridShape.Value;
            perimeter = face != null ? face.GetPerimeter() : double.NaN;
            NotifyOfPropertyChange("Perimeter");
        }

        private void ComputePerimeter2D()
        {
            var face = LocalGridShape.Value;
            // DimensionKind.XY measures the boundary length in plan view and ignores elevation,
            // while ComputePerimeter measures it in 3D.
            perimeter2D = face != null ? face.GetPerimeter(DimensionKind.XY) : double.NaN;
            NotifyOfPropertyChange("Perimeter2D");
        }

        private void Initialize()
        {
            // Each call replaces the Lazy, so the conversion to the local grid runs once per
            // Initialize and again on the next refresh; values computed earlier stay cached until
            // recomputed.
            LocalGridShape = new Lazy<IFace>(() =>
            {
                if (area.IsLocalGrid())
                {
                    return (IFace)area.Shape;
                }

                var transformationSetProvider = TransformationSetProvider;

                // A disposed transformation set cannot convert the shape, so the face stays null
                // and every computed value becomes NaN rather than throwing.
                if (transformationSetProvider != null && transformationSetProvider.IsDisposed)
                {
                    return null;
                }

                var shape = ((IShape)area.Shape).Clone();

                if (shape == null)
                {
                    return null;
                }

                if (shape.Transform(
                    new ShapeTransform((IFeature)area, transformationSetProvider)))
                {
                    // Transform returns false when the conversion fails, and the value then falls
                    // through to null, which again yields NaN for every measure.
                    return (IFace)shape;
                }

                return null;
            });
        }
    }
}
