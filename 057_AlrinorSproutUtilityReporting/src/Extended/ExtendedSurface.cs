/*
 * Wraps an ISurface for reporting: boundary lists and counts are filtered from the wrapped
 * surface's Boundaries on every read, and area and perimeter figures come from nullable fields
 * held in this class. Volume, reference and comparison values are plain settable properties that
 * other code fills in, so nothing here derives them.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Geometry.Contracts;

#endregion

namespace Alrinor.Sprout.Utility.Reporting.Extended
{
    public class ExtendedSurface : ExtendedBase<ISurface>
    {
        #region Fields

        /// <summary>
        /// Same object handed to the base constructor, kept typed as ISurface so the override of
        /// Extended and the boundary queries can read it.
        /// </summary>
        private readonly ISurface surface;

        /// <summary>
        /// Backing values for the area and perimeter getters; each getter casts its field to
        /// double, which throws InvalidOperationException while the field has no value.
        /// </summary>
        private Double? area2D;

        private Double? area3D;

        private Double? perimeter2D;

        private Double? perimeter3D;

        private Double? toSurfaceArea2D;

        private Double? toSurfaceArea3D;

        private Double? toSurfacePerimeter2D;

        private Double? toSurfacePerimeter3D;

        #endregion

        #region Constructors and Destructors

        public ExtendedSurface(ISurface extended)
            : base(extended)
        {
            this.surface = extended;
        }

        #endregion

        #region Properties

        /// <summary>
        /// gets the extended surface
        /// </summary>
        public override ISurface Extended
        {
            get
            {
                return this.surface;
            }
        }

        public double Volume { get; set; }

        public string CalculationMethod { get; set; }

        public IList<IBoundary> OuterBoundaries
        {
            get
            {
                // Selects BoundaryThirdKindInner. Each call builds a new list, so editing the
                // result leaves the surface's boundaries unchanged.
                return this.surface.Boundaries.Where(p => p.Kind == BoundaryKind.BoundaryThirdKindInner).ToList();
            }
        }

        public IList<IBoundary> ToSurfaceOuterBoundaries
        {
            get
            {
                return this.surface.Boundaries.Where(p => p.Kind == BoundaryKind.BoundaryFourthKindInner).ToList();
            }
        }

        public IList<IBoundary> InnerBoundaries
        {
            get
            {
                return this.surface.Boundaries.Where(p => p.Kind == BoundaryKind.BoundaryThirdKindOuter).ToList();
            }
        }

        public IList<IBoundary> ToSurfaceInnerBoundaries
        {
            get
            {
                return this.surface.Boundaries.Where(p => p.Kind == BoundaryKind.BoundaryFourthKindOuter).ToList();
            }
        }

        public IList<TechnicalPoint> Technicalpoints
        {
            get
            {
                // Filters by runtime type only, across boundaries of every kind, unlike
                // ToSurfaceTechnicalPoints, which first keeps only BoundaryFourthKindOuter.
                return this.surface.Boundaries.OfType<TechnicalPoint>().ToList();
            }
        }

        public IList<TechnicalPoint> ToSurfaceTechnicalPoints
        {
            get
            {
                return this.surface.Boundaries.Where(p => p.Kind == BoundaryKind.BoundaryFourthKindOuter).OfType<TechnicalPoint>().ToList();
            }
        }

        public double Area
        {
            get
            {
                // Area reads the 3D field and Area2D the 2D one; Perimeter and Perimeter2D follow
                // the same pattern.
                return (double)this.area3D;
            }
        }

        public double Area2D
        {
            get
            {
                return (double)this.area2D;
            }
        }

        public double Perimeter
        {
            get
            {
                return (double)this.perimeter3D;
            }
        }

        public double Perimeter2D
        {
            get
            {
                return (double)this.perimeter2D;
            }
        }

        public ITechnicalPoint ReferencePoint { get; set; }

        public double ReferenceHeight { get; set; }

        public double VolumeBelow { get; set; }

        public double VolumeAbove { get; set; }

        /// <summary>
        /// Set independently of the ToSurface figures and counts below, which read this.surface's
        /// fields and boundaries rather than this property.
        /// </summary>
        public ISurface ToSurface { get; set; }

        public double ToSurfaceArea { get { return (double)this.toSurfaceArea3D; }}

        public double ToSurfaceArea2D { get { return (double)this.toSurfaceArea2D; }}

        public double ToSurfacePerimeter { get { return (double)this.toSurfacePerimeter3D; }}

        public double ToSurfacePerimeter2D { get { return (double)this.toSurfacePerimeter2D; }}
        
        /// <summary>
        /// The projection with as does not change the count: every BoundaryThirdKindOuter boundary
        /// is counted, so three such boundaries give 3 whatever their runtime type.
        /// </summary>
        public int EdgeCount { get { return this.surface.Boundaries.Where(p => p.Kind == BoundaryKind.BoundaryThirdKindOuter).Select(p => p as Edge).Count();} }

        /// <summary>
        /// Counts every BoundaryFourthKindOuter boundary of the wrapped surface in the same way.
        /// </summary>
        public int ToSurfaceEdgeCount { get { return this.surface.Boundaries.Where(p => p.Kind == BoundaryKind.BoundaryFourthKindOuter).Select(p => p as Edge).Count();} }
        #endregion
    }
}
