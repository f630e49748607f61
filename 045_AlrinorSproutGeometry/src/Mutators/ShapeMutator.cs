/*
 * Defines the common base for point-by-point shape editors. Each mutator holds a shape, its
 * dimension and a link to the mutator it came from, and its Append, Prepend, Insert and Close
 * operations return a ShapeMutator rather than void, which in LineMutator is a new instance.
 * FromExisting chooses the concrete mutator for a shape by looking at its outermost last primitive
 * through GetExteriorPrimitiveShape. Failure is represented by the shared Invalid instance, which
 * has no shape and returns itself from every operation, so a chain of calls that fails once stays
 * invalid. Insertion indexes and Reference are settable state that callers fill in before calling.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using System.Linq;

namespace Alrinor.Sprout.Geometry.Mutators
{
    public abstract class ShapeMutator
    {
        #region Private Fields

        /// <summary>
        /// Single shared instance behind Invalid, so callers can compare a result against
        /// ShapeMutator.Invalid by reference.
        /// </summary>
        private static readonly ShapeMutator _invalid = new InvalidShapeMutator();

        private readonly DimensionKind _dimension;

        /// <summary>
        /// Set only from the constructor; following Previous walks back through the mutators that
        /// produced this one.
        /// </summary>
        private ShapeMutator _previous;
        private readonly IShape _shape;
        private MutationReference _reference;
        private int _insertionIndex;
        private int _insertionCurveIndex;
        private bool _isDegeneratedShape;

        #endregion Private Fields

        #region Protected Constructors

        protected ShapeMutator(IShape shape, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
        {
            _shape = shape;
            Previous = previous;
            _dimension = dimension;
        }

        #endregion Protected Constructors

        #region Public Properties

        public static ShapeMutator Invalid
        {
            get { return _invalid; }
        }

        public DimensionKind Dimension => _dimension;

        public abstract bool CanCloseShape { get; }

        public abstract bool CanFinish { get; }

        public ShapeMutator Previous
        {
            get { return _previous; }
            private set { _previous = value; }
        }

        /// <summary>
        /// A mutator is valid exactly when it holds a shape, so Invalid and a LineMutator built
        /// with no shape both report false.
        /// </summary>
        public bool IsValid => Shape != null;

        public IShape Shape => _shape;
        public virtual MutationReference Reference { get => _reference; set => _reference = value; }

        /// <summary>
        /// Read by InsertPoint as the position within the target strip; LineMutator returns Invalid
        /// when it is negative.
        /// </summary>
        public virtual int InsertionIndex { get => _insertionIndex; set => _insertionIndex = value; }

        /// <summary>
        /// Selects which curve of a Polyline InsertPoint edits; it is not used when the shape is
        /// itself a line strip.
        /// </summary>
        public virtual int InsertionCurveIndex { get => _insertionCurveIndex; set => _insertionCurveIndex = value; }

        #endregion Public Properties

        /// <summary>
        /// Only subclasses can set this flag.
        /// </summary>
        public virtual bool IsDegeneratedShape { get => _isDegeneratedShape; protected set => _isDegeneratedShape = value; }

        public abstract IPoint3 GetEndPoint();

        public abstract IPoint3 GetStartPoint();

        #region Public Methods

        /// <summary>
        /// The mutator type is picked from the last primitive of the shape. A compound line ending
        /// in an arc gets an ArcMutator, and one ending in a spline gets a SplineMutator built from
        /// that spline's fit points and interpolation kind.
        /// </summary>
        public static ShapeMutator FromExisting(IShape shape)
        {
            if (shape is ICurve)
            {
                var curve = GetExteriorPrimitiveShape(shape);
                if (curve is Spline)
                {
                    return new SplineMutator(shape, null, (curve as Spline).FitPoints, (curve as Spline).Dimension) { InterpolationKind = (curve as Spline).InterpolationKind };
                }
                if (curve is Arc)
                {
                    return new ArcMutator(shape, null);
                }
                // Every other primitive, including a line strip or a shape that
                // GetExteriorPrimitiveShape returns unchanged, gets a LineMutator.
                return new LineMutator(shape, null);
            }
            else if (shape is Polygon)
            {
                return new AreaMutator(shape, null);
            }
            // Any remaining shape, including null, which matches neither type test, gets the
            // shared Invalid mutator.
            return Invalid;
        }

        /// <summary>
        /// Walks down to a leaf primitive: a line strip is returned at once, otherwise the last
        /// curve of a Polyline or the last outer boundary of a Polygon is followed recursively, or
        /// the first when last is false. For Polyline[strip, Polyline[arc, spline]] this returns
        /// the spline with last true and the strip with last false. An empty Polyline or Polygon,
        /// or any other shape, comes back unchanged.
        /// </summary>
        public static IShape GetExteriorPrimitiveShape(IShape shape, bool last = true)
        {
            var line = ShapeUtils.AsLineSegmentStrip(shape);
            if (line != null) return line;
            var poly = shape as Polyline;
            if (poly != null && poly.Curves.Any())
                return GetExteriorPrimitiveShape(last ? poly.LastOrDefault() : poly.FirstOrDefault(), last);
            var polygon = shape as Polygon;
            if (polygon != null && polygon.OuterBoundaries.Any())
                return GetExteriorPrimitiveShape(last ? polygon.OuterBoundaries.LastOrDefault() : polygon.OuterBoundaries.FirstOrDefault(), last);

            return shape;
        }
        #endregion Public Methods

        public abstract ShapeMutator AppendPoint(IPoint3 point);

        public abstract ShapeMutator PrependPoint(IPoint3 point);

        public abstract ShapeMutator InsertPoint(IPoint3 point);

        public abstract ShapeMutator CloseShape();

        #region Nested Types

        private sealed class InvalidShapeMutator : ShapeMutator
        {
            #region Public Constructors

            /// <summary>
            /// Passes a null shape, which makes IsValid false.
            /// </summary>
            public InvalidShapeMutator() : base(null, null) { }

            #endregion Public Constructors

            #region Public Properties

            public override bool CanCloseShape
            {
                get { return false; }
            }

            public override bool CanFinish
            {
                get { return false; }
            }

            #endregion Public Properties

            #region Public Methods

            public override IPoint3 GetEndPoint()
            {
                return null;
            }

            public override IPoint3 GetStartPoint()
            {
                return null;
            }

            public override ShapeMutator AppendPoint(IPoint3 point)
            {
                // Each mutating operation returns this same instance, so an invalid state absorbs
                // further edits instead of throwing.
                return this;
            }

            public override ShapeMutator PrependPoint(IPoint3 point)
            {
                return this;
            }

            public override ShapeMutator InsertPoint(IPoint3 point)
            {
                return this;
            }

            public override ShapeMutator CloseShape()
            {
                return this;
            }

            #endregion Public Methods
        }

        public enum MutationReference
        {
            /// <summary>
            /// Default shares the value 0 with End, so the two compare equal and an unset Reference
            /// field reads as End.
            /// </summary>
            End = 0,
            Start = 1,
            Before = 2,
            Default = 0,

            // Names that 127 (Alrinor.Sprout.Interactivity) uses.
            LastPointIterate = 3
        }

        #endregion Nested Types
    }
}
