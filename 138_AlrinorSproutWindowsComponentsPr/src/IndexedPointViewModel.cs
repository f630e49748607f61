/*
 * Presents one point of a feature, identified by its index within that feature, as a set of
 * display values for a property viewer. The static Create methods pick one of two private
 * subclasses. Technical points take their code, id and role from the point's abstract point, and
 * their coordinates from an ExtendedTechnicalPoint. Any other point is turned into a position and
 * wrapped in an ExtendedPosition. In both cases the coordinate object is built inside a FastLazy,
 * so the work is deferred until a coordinate property is first read.
 */
using System;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Dom;
    using Dom.Extended;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Utility;
    using Workspace;

    internal abstract class IndexedPointViewModel : IEquatable<IndexedPointViewModel>
    {
        #region Fields

        private const string Undefined = "-";

        private readonly Contracts.IDocumentContext documentContext;

        private readonly Dom.Features.IFeature feature;

        private readonly int index;
        private readonly IPoint3 point;

        #endregion Fields

        #region Constructors

        protected IndexedPointViewModel(Contracts.IDocumentContext documentContext,
                                        int                        index,
                                        Dom.Features.IFeature      feature,
                                        IPoint3                    point)
        {
            // Only the context is checked here. Feature and point are stored as given, but both
            // subclasses later read from the feature and the point, so a null there surfaces only
            // when a property is read.
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));

            this.feature = feature;
            this.index = index;
            this.point = point;
            this.documentContext = documentContext;
        }

        #endregion Constructors

        #region Properties

        public abstract string Code { get; }

        public abstract double Easting { get; }

        public abstract double EllipsoidalHeight { get; }

        public abstract double GeoidSeparation { get; }

        public abstract string LineworksRole { get; }

        public abstract IPoint3 LocalPosition { get; }

        public abstract double Northing { get; }

        public abstract double OrthometricHeight { get; }

        public abstract string PointId { get; }

        public abstract string PointRole { get; }

        public Contracts.IDocumentContext DocumentContext => documentContext;

        public Dom.Features.IFeature Feature => feature;

        public int Index => index;

        public IPoint3 Point => point;

        #endregion Properties

        #region Methods

        /// <summary>
        /// This overload decides by the runtime type. An ITechnicalPoint held in an IPoint3
        /// variable still gets the technical subclass, while every other IPoint3 gets the plain
        /// subclass. The two overloads below are chosen at compile time when the static type is
        /// already known.
        /// </summary>
        public static IndexedPointViewModel Create(Contracts.IDocumentContext documentContext, int index, Dom.Features.IFeature feature, IPoint3 point)
        {
            return point is not ITechnicalPoint technicalPoint ?
                       new Point3IndexedPointViewModel(documentContext, index, feature, point) :
                       new TechnicalPointIndexedPointViewModel(documentContext, index, feature, technicalPoint);
        }

        public static IndexedPointViewModel Create(Contracts.IDocumentContext documentContext, int index, Dom.Features.IFeature feature, ITechnicalPoint point)
        {
            return new TechnicalPointIndexedPointViewModel(documentContext, index, feature, point);
        }

        public static IndexedPointViewModel Create(Contracts.IDocumentContext documentContext, int index, Dom.Features.IFeature feature, Point3 point)
        {
            return new Point3IndexedPointViewModel(documentContext, index, feature, point);
        }

        /// <summary>
        /// Equality looks only at Index and ignores feature and point. Two view models with index 3
        /// from different features therefore compare equal, and GetHashCode matches this by hashing
        /// the index alone.
        /// </summary>
        public bool Equals(IndexedPointViewModel other)
        {
            if (other == null)
                return false;

            return other.Index == Index;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IndexedPointViewModel);
        }

        public override int GetHashCode()
        {
            return Index.GetHashCode();
        }
        #endregion Methods

        private sealed class Point3IndexedPointViewModel : IndexedPointViewModel
        {
            #region Fields

            /// <summary>
            /// Holds the position-based view of the point, so a coordinate system and position are
            /// only worked out if a coordinate property is actually read.
            /// </summary>
            private readonly FastLazy<ExtendedPosition> extendedPosition;

            #endregion Fields

            #region Constructors

            public Point3IndexedPointViewModel(Contracts.IDocumentContext documentContext, int index, Dom.Features.IFeature feature, IPoint3 point) : base(documentContext, index, feature, point)
            {
                // A point that already implements IPosition carries its own coordinate system and
                // is used unchanged. Otherwise the point is wrapped in a Position using the
                // feature's coordinate system, or the local grid when that system is undefined.
                extendedPosition = new FastLazy<ExtendedPosition>(() =>
                {
                    if (point is not IPosition position)
                    {
                        ICoordinateReferenceSystem crs = feature.CRS;

                        if (crs.IsUndefined() == true)
                            crs = CoordinateReferenceSystem.LocalGrid;

                        position = new Position(crs, point);
                    }

                    // Combines the position with the feature's data source and the document's
                    // current perspective. Easting, northing and the heights below are all read
                    // from this object.
                    return new ExtendedPosition(position, feature.DataSource, documentContext.Perspective);
                });
            }

            #endregion Constructors

            #region Properties

            /// <summary>
            /// Plain points carry no code, point id or point role, so these three properties always
            /// show a dash.
            /// </summary>
            public override string Code => "-";

            public override double Easting => extendedPosition.Value.Easting;

            public override double EllipsoidalHeight => extendedPosition.Value.EllipsoidalHeight;

            public override double GeoidSeparation => extendedPosition.Value.GeoidSeparation;

            /// <summary>
            /// Both subclasses work out the linework role the same way, from the point's place in
            /// the feature at this index, and turn it into display text.
            /// </summary>
            public override string LineworksRole => DisplayLineworksRole.ToDisplayLineworksRole(Point.LineworkRole(Feature, Index));

            public override IPoint3 LocalPosition => extendedPosition.Value.LocalGridPosition;

            public override double Northing => extendedPosition.Value.Northing;

            public override double OrthometricHeight => extendedPosition.Value.OrthometricHeight;

            public override string PointId => "-";

            public override string PointRole => "-";

            #endregion Properties
        }

        private sealed class TechnicalPointIndexedPointViewModel : IndexedPointViewModel
        {
            #region Fields

            private readonly FastLazy<ExtendedTechnicalPoint> extended;
            private readonly ITechnicalPoint                  technicalPoint;

            #endregion Fields

            #region Constructors

            public TechnicalPointIndexedPointViewModel(Contracts.IDocumentContext documentContext, int index, Dom.Features.IFeature feature, ITechnicalPoint point)
                : base(documentContext, index, feature, point)
            {
                // Unlike the plain path, this uses only the point and the perspective. The
                // feature's coordinate system and data source are not consulted.
                extended = new FastLazy<ExtendedTechnicalPoint>(() => new ExtendedTechnicalPoint(point, documentContext.Perspective));
                technicalPoint = point;
            }

            #endregion Constructors

            #region Properties

            public override string Code
            {
                get
                {
                    // Shows the code id of the first code instance. If there is no abstract point,
                    // no code list or an empty list, the chain yields null and a dash is shown.
                    return technicalPoint.AbstractPoint?.CodeInstances?.FirstOrDefault()?.CodeId ?? "-";
                }
            }

            public override double Easting => extended.Value.Position.Easting;

            public override double EllipsoidalHeight => extended.Value.Position.EllipsoidalHeight;

            public override double GeoidSeparation => extended.Value.Position.GeoidSeparation;

            public override string LineworksRole => DisplayLineworksRole.ToDisplayLineworksRole(Point.LineworkRole(Feature, Index));

            public override IPoint3 LocalPosition => extended.Value.Position.LocalGridPosition;

            public override double Northing => extended.Value.Position.Northing;

            public override double OrthometricHeight => extended.Value.Position.OrthometricHeight;

            /// <summary>
            /// Unlike Code, this falls back to null rather than a dash when there is no abstract
            /// point.
            /// </summary>
            public override string PointId => technicalPoint.AbstractPoint?.PointId;

            /// <summary>
            /// The point's role is shown as translated text from the enum translation provider.
            /// </summary>
            public override string PointRole => EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);

            #endregion Properties
        }
    }
}
