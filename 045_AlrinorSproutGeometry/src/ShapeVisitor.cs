/*
 * Deep-copies shape graphs by double dispatch: Visit resets a per-call cloning context and hands
 * the shape to Accept, which calls back one of the VisitXxx methods, and each of those copies
 * through CloneShape. The copying is driven by a CloneFactory built from the concrete visitor
 * type's own non-public Visit methods, so an override in a subclass also decides how nested shapes
 * of that type are copied. Within one Visit call, every nested shape is first looked up in the
 * shared CloneMap, so a shape already cloned in that call gets its earlier copy back.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a visitor for shapes.
    /// </summary>
    public abstract partial class ShapeVisitor
    {
        #region Static Fields

        /// <summary>
        /// Keyed by the runtime visitor type, so all instances of one visitor class share a single
        /// factory and the reflection below is done per class rather than per instance.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, CloneFactory> CloneFactories =
            new ConcurrentDictionary<Type, CloneFactory>();

        #endregion

        #region Fields

        /// <summary>
        /// Factory for this instance's type; it holds no per-call state, which lives in
        /// cloningContext instead.
        /// </summary>
        private readonly CloneFactory cloneFactory;

        /// <summary>
        /// Replaced on every Visit(IShape) call and created lazily on first use; it stays null
        /// until the first Visit, so CloneMap must not be read before a Visit.
        /// </summary>
        private Lazy<ShapeVisitorCloningContext> cloningContext;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeVisitor"/> class.
        /// </summary>
        protected ShapeVisitor()
        {
            this.cloneFactory = CloneFactories.GetOrAdd(
                this.GetType(),
                visitorType =>
                {
                    var factory = new CloneFactory();

                    // Picks non-public instance methods named with the MethodSegmentVisit prefix
                    // that take exactly one parameter whose type is a strict IShape subtype;
                    // IShape itself is excluded so that no rule matches every shape. OrderBy on
                    // IsInterface sorts false before true, so the VisitArc(Arc) rule is registered
                    // ahead of VisitPoint(IPoint3), and VisitPoint(Point3) ahead of
                    // VisitPoint(IPoint3).
                    var visitMethods = visitorType
                        .GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(m => m.Name.StartsWith(MethodSegmentVisit) && m.GetParameters().Length == 1 &&
                                    m.GetParameters().Single().ParameterType != typeof(IShape) &&
                                    typeof(IShape).IsAssignableFrom(m.GetParameters().Single().ParameterType))
                        .OrderBy(m => m.GetParameters().Single().ParameterType.IsInterface); // give priority to non-interface parameter types.

                    foreach (var visitMethod in visitMethods)
                    {
                        var parameterTpe = visitMethod.GetParameters().Single().ParameterType;

                        // Built from the method of the visitor type, so the delegate takes the
                        // target visitor as its first argument instead of being tied to the
                        // instance that built the factory.
                        var visit = DelegateFactory.CreateFunc(visitMethod);

                        Func<CloningContext, object, object> cloneFunc = (ctx, other) =>
                        {
                            // Null members stay null, and boxed value types and strings are
                            // returned as they are, since they need no copy.
                            if (other == null)
                                return null;

                            var otherType = other.GetType();
                            if (otherType.IsPrimitive || otherType.IsValueType || otherType == typeof(string))
                                return other;

                            object clone;
                            // A shape already copied in this Visit call returns its earlier clone,
                            // so two references to one shape map to one copy.
                            if (ctx.CloneMap.TryGetValue(other, out clone))
                                return clone;

                            // The visitor comes from the context, not from the closure, because
                            // the factory is shared by every instance of the type; this runs the
                            // VisitXxx found for that type, which in turn uses CloneShape.
                            clone = visit(((ShapeVisitorCloningContext)ctx).ShapeVisitor, other);
                            // TryAdd keeps any entry made for the same shape during the nested
                            // visit instead of overwriting it.
                            ctx.CloneMap.TryAdd(other, clone);

                            return clone;
                        };

                        // The rule applies to the parameter type and to every type assignable to
                        // it, so a VisitPolygon rule also covers any subclass of Polygon.
                        Func<Type, bool> typeSelector = t => parameterTpe.IsAssignableFrom(t);

                        factory.RegisterCloneRule(typeSelector, cloneFunc);
                    }

                    return factory;
                });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the clone map of this visitor.
        /// </summary>
        public IDictionary<object, object> CloneMap
        {
            get
            {
                // Reading this creates the context if no clone has been made yet; after the next
                // Visit call it belongs to a new context.
                return this.cloningContext.Value.CloneMap;
            }
        }

        #endregion

        #region Public Methods and Operators

        public virtual T Visit<T>(T shape) where T : IShape
        {
            // Casts through object so the generic cast compiles; if the result is not a T, the
            // cast throws InvalidCastException.
            return (T)(object)this.Visit((IShape)shape);
        }

        /// <summary> Dispatches the specified shape .</summary>
        /// <param name="shape">The shape.</param>
        /// <returns>A clone of the provided shape.</returns>
        public virtual IShape Visit(IShape shape)
        {
            // A fresh context for each top-level call means clones from an earlier call are never
            // reused; nested shapes reached through clone rules call the VisitXxx methods directly
            // and keep this context.
            this.cloningContext = new Lazy<ShapeVisitorCloningContext>(() => new ShapeVisitorCloningContext(this));

            var s = shape as Shape;
            // Only Shape instances take part in double dispatch; any other IShape is returned
            // itself, uncopied.
            return s == null ? shape : s.Accept(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clones the arc.
        /// </summary>
        /// <param name="arc">The arc to clone.</param>
        /// <returns>The cloned instance.</returns>
        protected internal virtual Arc VisitArc(Arc arc)
        {
            // ReConstruct runs on the copy only after CloneShape has filled its fields.
            var newArc = this.CloneShape(arc);
            newArc.ReConstruct();
            return newArc;
        }

        protected internal virtual BestFitArc VisitBestFitArc(BestFitArc bestFitArc)
        {
            // Unlike VisitArc, no ReConstruct follows; the copy is returned with its fields as
            // copied.
            return this.CloneShape(bestFitArc);
        }

        protected internal virtual Bloss VisitBloss(Bloss bloss)
        {
            var newBloss = this.CloneShape(bloss);
            newBloss.ReConstruct();
            return newBloss;
        }

        protected internal virtual Circle VisitCircle(Circle circle)
        {
            var newCircle = this.CloneShape(circle);
            newCircle.ReConstruct();
            return newCircle;
        }

        protected internal virtual Clothoid VisitClothoid(Clothoid clothoid)
        {
            var newClothoid = this.CloneShape(clothoid);
            newClothoid.ReConstruct();
            return newClothoid;
        }

        protected internal virtual ColoredPointList VisitColoredPointList(ColoredPointList coloredPointList)
        {
            return this.CloneShape(coloredPointList);
        }

        protected internal virtual CompositeShape VisitCompositeShape(CompositeShape compositeShape)
        {
            return this.CloneShape(compositeShape);
        }

        protected internal virtual ContourLine2 VisitContourLine2(ContourLine2 contourLine)
        {
            var newContourLine = this.CloneShape(contourLine);
            return newContourLine;
        }

        protected internal virtual ContourLine3 VisitContourLine3(ContourLine3 contourLine)
        {
            var newContourLine = this.CloneShape(contourLine);
            return newContourLine;
        }

        protected internal virtual CubicParabola VisitCubicParabola(CubicParabola cubicParabola)
        {
            var newCubicParabola = this.CloneShape(cubicParabola);
            newCubicParabola.ReConstruct();
            return newCubicParabola;
        }

        protected internal virtual Ellipse VisitEllipse(Ellipse ellipse)
        {
            return this.CloneShape(ellipse);
        }

        protected internal virtual EllipticalArc VisitEllipticalArc(EllipticalArc ellipticalArc)
        {
            var newEllipticalArc = this.CloneShape(ellipticalArc);
            newEllipticalArc.ReConstruct();
            return newEllipticalArc;
        }

        protected internal virtual GridMesh VisitGridMesh(GridMesh gridMesh)
        {
            return this.CloneShape(gridMesh);
        }

        protected internal virtual ImageTile VisitImageTile(ImageTile imageTile)
        {
            return this.CloneShape(imageTile);
        }

        protected internal virtual LineSegment VisitLineSegment(LineSegment lineSegment)
        {
            return this.CloneShape(lineSegment);
        }

        protected internal virtual LineSegmentList VisitLineSegmentList(LineSegmentList lineSegmentList)
        {
            return this.CloneShape(lineSegmentList);
        }

        protected internal virtual LineSegmentStrip VisitLineSegmentStrip(LineSegmentStrip lineSegmentStrip)
        {
            return this.CloneShape(lineSegmentStrip);
        }

        protected internal virtual NURBSpline VisitNURBSpline(NURBSpline nurbSpline)
        {
            return this.CloneShape(nurbSpline);
        }

        protected internal virtual Parabola VisitParabola(Parabola parabola)
        {
            return this.CloneShape(parabola);
        }

        /// <summary>
        /// Three overloads share this name; the Point3 and Point2 rules are registered before the
        /// IPoint3 one.
        /// </summary>
        protected internal virtual Point3 VisitPoint(Point3 point)
        {
            return this.CloneShape(point);
        }

        protected internal virtual IPoint3 VisitPoint(IPoint3 point)
        {
            return this.CloneShape(point);
        }

        protected internal virtual Point2 VisitPoint(Point2 point)
        {
            return this.CloneShape(point);
        }

        protected internal virtual PointList VisitPointList(PointList pointList)
        {
            return this.CloneShape(pointList);
        }

        protected internal virtual Polygon VisitPolygon(Polygon polygon)
        {
            return this.CloneShape(polygon);
        }

        protected internal virtual Polyline VisitPolyline(Polyline polyline)
        {
            return this.CloneShape(polyline);
        }

        protected internal virtual Quad VisitQuad(Quad quad)
        {
            return this.CloneShape(quad);
        }

        protected internal virtual QuadList VisitQuadList(QuadList quadList)
        {
            return this.CloneShape(quadList);
        }

        protected internal virtual QuadMesh VisitQuadMesh(QuadMesh quadMesh)
        {
            return this.CloneShape(quadMesh);
        }

        protected internal virtual Solid VisitSolid(Solid solid)
        {
            return this.CloneShape(solid);
        }

        protected internal virtual Spline VisitSpline(Spline spline)
        {
            return this.CloneShape(spline);
        }

        protected internal virtual Sprite VisitSprite(Sprite sprite)
        {
            return this.CloneShape(sprite);
        }

        protected internal virtual Symbol VisitSymbol(Symbol symbol)
        {
            return this.CloneShape(symbol);
        }

        protected internal virtual Text VisitText(Text text)
        {
            return this.CloneShape(text);
        }

        protected internal virtual TinMesh VisitTinMesh(TinMesh tinMesh)
        {
            return this.CloneShape(tinMesh);
        }

        protected internal virtual Triangle VisitTriangle(Triangle triangle)
        {
            return this.CloneShape(triangle);
        }

        protected internal virtual TriangleFan VisitTriangleFan(TriangleFan triangleFan)
        {
            return this.CloneShape(triangleFan);
        }

        protected internal virtual TriangleList VisitTriangleList(TriangleList triangleList)
        {
            return this.CloneShape(triangleList);
        }

        protected internal virtual TriangleStrip VisitTriangleStrip(TriangleStrip triangleStrip)
        {
            return this.CloneShape(triangleStrip);
        }

        /// <summary>
        /// Creates an instance of the shape's runtime type rather than of T and fills it through
        /// the factory rules in the current context, so a shape whose runtime type derives from T
        /// yields a copy of that derived type. A null shape returns null without creating the
        /// context.
        /// </summary>
        private T CloneShape<T>(T shape) where T : IShape
        {
            if (Equals(shape, default(T)))
                return default(T);

            var clone = this.cloneFactory.CreateInstance(shape.GetType());
            // Value creates the context on the first clone after Visit has reset it.
            this.cloneFactory.CloneFrom(this.cloningContext.Value, clone, shape);

            return (T)clone;
        }
        #endregion

        /// <summary>
        /// Carries the visitor into the shared clone rules, which have no other way to reach the
        /// instance doing the current copy.
        /// </summary>
        private sealed class ShapeVisitorCloningContext : CloningContext
        {
            private readonly ShapeVisitor shapeVisitor;

            internal ShapeVisitorCloningContext(ShapeVisitor shapeVisitor)
            {
                this.shapeVisitor = shapeVisitor;
            }

            internal ShapeVisitor ShapeVisitor
            {
                get
                {
                    return this.shapeVisitor;
                }
            }
        }
    }
}
