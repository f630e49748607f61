using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Dom.Extended.Features
{
   /// <summary>
   ///   Class <c>ExtendedLine</c> represents extended properties of an ILine. 
   /// </summary>
   public class ExtendedLine : ExtendedFeature
   {
      #region Fields

      private readonly IFeature line;

      private double? area;
      private double? area2D;
      private Lazy<bool> isClosed;
      private double? length;
      private double? length2D;
      private double? maxElev;
      private double? minElev;
      private Lazy<ICurve> localGridShape;

      #endregion


      /// <summary>
      ///   Creator.
      /// </summary>
      /// <param name="line">
      ///   the line the extended properties will be computed on
      /// </param>
      /// <param name="perspective">
      ///   the perspective
      /// </param>
      public ExtendedLine(ILine line, IPerspective perspective)
         : this((IFeature)line, perspective) { }


      /// <summary>
      ///   Creator.
      /// </summary>
      /// <param name="line">
      ///   the line the extended properties will be computed on
      /// </param>
      /// <param name="perspective">
      ///   the perspective
      /// </param>
      public ExtendedLine(ILine line, IPerspective perspective, bool forceComputation)
         : this((IFeature)line, perspective, forceComputation) { }


      /// <summary>
      ///   Creator.
      /// </summary>
      /// <param name="line">
      ///   the line the extended properties will be computed on
      /// </param>
      /// <param name="transformationSetProvider">
      ///   the transformation set provider
      /// </param>
      public ExtendedLine(ILine line, ITransformationSetProvider transformationSetProvider)
         : this((IFeature)line, transformationSetProvider) { }


      /// <summary>
      ///   Creator.
      /// </summary>
      /// <param name="line">
      ///   the line the extended properties will be computed on
      /// </param>
      /// <param name="transformationSetProvider">
      ///   the transformation set provider
      /// </param>
      public ExtendedLine(ILine line, ITransformationSetProvider transformationSetProvider, bool forceComputation)
         : this((IFeature)line, transformationSetProvider, forceComputation) { }


      protected ExtendedLine(IFeature feature, IPerspective perspective) : base(feature, perspective)
      {
         this.line = feature ?? throw new ArgumentNullException(nameof(feature));

         this.Initialize();
      }


      protected ExtendedLine(IFeature feature, IPerspective perspective, bool forceComputation) : base(feature, perspective)
      {
         this.line = feature ?? throw new ArgumentNullException(nameof(feature));

         this.Initialize();

         // Without forced computation every value stays unset until a getter first asks for it.
         if (! forceComputation)
            return;

         // These run on the calling thread, so the constructor returns with all values cached and
         // the getters never need a background task.
         this.ComputeLength();
         this.ComputeLength2D();
         this.ComputeArea();
         this.ComputeArea2D();
         this.ComputeMaxElev();
         this.ComputeMinElev();
      }


      protected ExtendedLine(IFeature feature, ITransformationSetProvider transformationSetProvider) : base(feature,
         transformationSetProvider)
      {
         this.line = feature ?? throw new ArgumentNullException(nameof(feature));

         this.Initialize();
      }

      protected ExtendedLine(IFeature feature, ITransformationSetProvider transformationSetProvider, bool forceComputation) : base(feature, transformationSetProvider)
      {
         this.line = feature ?? throw new ArgumentNullException(nameof(feature));

         this.Initialize();

         if (! forceComputation)
            return;

         this.ComputeLength();
         this.ComputeLength2D();
         this.ComputeArea();
         this.ComputeArea2D();
         this.ComputeMaxElev();
         this.ComputeMinElev();
      }


      /// <summary>
      ///   The total area of the line.  The element must be a closed polyline (its projection onto the xy-plane).
      /// </summary>
      public double Area
      {
         get
         {
            // An open line always reports NaN for area, even when a value was stored earlier.
            if (! this.IsClosed)
               return double.NaN;

            if (this.area.HasValue)
               return this.area.Value;

            // The first read starts a background computation and returns NaN; the real value
            // arrives later through the Area change notification. Repeated reads before it
            // finishes each start another task.
            Task.Factory.StartNew(this.ComputeArea).ContinueWithErrorLogging();

            return double.NaN;
         }
      }


      /// <summary>
      ///   The total area of the element.  The element must be a closed polyline (its projection onto the xy-plane).
      /// </summary>
      public double Area2D
      {
         get
         {
            if (! this.IsClosed)
               return double.NaN;

            if (this.area2D.HasValue)
               return this.area2D.Value;

            var task = Task.Factory.StartNew(this.ComputeArea2D);
            task.ContinueWithErrorLogging();

            return double.NaN;
         }
      }


      /// <summary>
      ///   Gets a value indicating whether this is closed.
      /// </summary>
      public bool IsClosed { get => this.isClosed.Value; }


      /// <summary>
      ///   The total length of an element.
      /// </summary>
      public double Length
      {
         get
         {
            if (this.length.HasValue)
               return this.length.Value;

            Task.Factory.StartNew(this.ComputeLength).ContinueWithErrorLogging();
            return double.NaN;
         }
      }


      /// <summary>
      ///   The total length of an element; ignoring height.
      /// </summary>
      public double Length2D
      {
         get
         {
            if (this.length2D.HasValue)
               return this.length2D.Value;

            var task = Task.Factory.StartNew(this.ComputeLength2D);
            task.ContinueWithErrorLogging();
            return double.NaN;
         }
      }


      /// <summary>
      ///   Gets the lazy representation of the local grid shape.
      /// </summary>
      public Lazy<ICurve> LocalGridShape
      {
         get => this.localGridShape;
         private set => this.localGridShape = value;
      }


      /// <summary>
      ///   The elevation of the highest point in the element.
      /// </summary>
      public double MaxElev
      {
         get
         {
            if (this.maxElev.HasValue)
               return this.maxElev.Value;

            Task.Factory.StartNew(this.ComputeMaxElev).ContinueWithErrorLogging();

            return double.NaN;
         }
      }


      /// <summary>
      ///   The elevation of the lowest point in the element.
      /// </summary>
      public double MinElev
      {
         get
         {
            if (this.minElev.HasValue)
               return this.minElev.Value;

            Task.Factory.StartNew(this.ComputeMinElev).ContinueWithErrorLogging();

            return double.NaN;
         }
      }


      /// <summary>
      ///   Asynchronously updates the extended properties of the line.
      /// </summary>
      public override void RefreshAsync()
      {
         this.Initialize();

         // All six values are recomputed in order on one background task; the old cached values
         // stay readable until each is replaced.
         Task.Factory.StartNew(() => {
            this.ComputeLength();
            this.ComputeLength2D();
            this.ComputeArea();
            this.ComputeArea2D();
            this.ComputeMaxElev();
            this.ComputeMinElev();
         }).ContinueWithErrorLogging();
      }


      private void ComputeArea()
      {
         var localShape = this.LocalGridShape.Value;
         // Area is only defined for closed shapes; an open or missing shape stores NaN so later
         // reads return it without starting another task.
         this.area = localShape != null && this.IsClosed ?
                        new Polygon(new[] { localShape }, DimensionKind.XYZ)
                           .GetArea() : double.NaN;

         // Each watcher is notified on the thread that ran the computation, which is a background
         // thread whenever the value was started by a getter or by RefreshAsync.
         this.NotifyOfPropertyChange(nameof(this.Area));
      }


      private void ComputeArea2D()
      {
         var localShape = this.LocalGridShape.Value;
         // The polygon is built in three dimensions, but only X and Y are passed to GetArea, so
         // this is the plan area.
         this.area2D = localShape != null && this.IsClosed ?
                          new Polygon(new[] { localShape }, DimensionKind.XYZ)
                          .GetArea(
                             (DimensionKind.XY)) :
                       double.NaN;

         this.NotifyOfPropertyChange(nameof(this.Area2D));
      }


      private void ComputeLength()
      {
         var localShape = this.LocalGridShape.Value;
         this.length = localShape != null ? localShape.GetLength() : double.NaN;

         this.NotifyOfPropertyChange(nameof(this.Length));
      }


      private void ComputeLength2D()
      {
         var localShape = this.LocalGridShape.Value;
         this.length2D = localShape != null ? localShape.GetLength(DimensionKind.XY) :
                            double.NaN;

         this.NotifyOfPropertyChange(nameof(this.Length2D));
      }


      private void ComputeMaxElev()
      {
         // NaN is stored first so an empty or missing shape still ends with a cached value and the
         // getter stops starting new tasks.
         this.maxElev = double.NaN;

         var localShape = this.LocalGridShape.Value;

         // Max throws on an empty sequence, so vertices are checked with Any before it is called;
         // GetVertices is called twice here.
         if (localShape != null && localShape.GetVertices().Any())
            this.maxElev = localShape.GetVertices().Max(p => p.GetZ());

         this.NotifyOfPropertyChange(nameof(this.MaxElev));
      }


      private void ComputeMinElev()
      {
         this.minElev = double.NaN;
         var localShape = this.LocalGridShape.Value;

         // Min throws on an empty sequence, so the Any check must stay ahead of it.
         if (localShape != null && localShape.GetVertices().Any())
            this.minElev = localShape.GetVertices().Min(p => p.GetZ());

         this.NotifyOfPropertyChange(nameof(this.MinElev));
      }


      private void Initialize()
      {
         // The shape is resolved once per Initialize and shared by every Compute method;
         // RefreshAsync calls Initialize again so a changed line shape or transformation is picked
         // up instead of the first cached result.
         this.LocalGridShape = new Lazy<ICurve>(() =>
         {
            if (this.line.IsLocalGrid()) return (ICurve)this.line.Shape;
            var transformationSetProvider = this.TransformationSetProvider;
            // A disposed provider yields a null shape, so every measurement becomes NaN rather
            // than being transformed with a provider that is no longer usable.
            if (transformationSetProvider != null && transformationSetProvider.IsDisposed) return null;
            if (this.line.Shape == null) return null;
            // The transform is applied to a clone so the feature's own shape keeps its original
            // coordinates; a failed transform gives null and every measurement becomes NaN.
            var shapeClonable = this.line.Shape.Clone();
            if (shapeClonable == null) return null;
            if (shapeClonable.Transform(new ShapeTransform(this.line, transformationSetProvider)) == false) return null;
            return (ICurve)shapeClonable;
         });

         // Closure is read from the untransformed shape, so it does not depend on the
         // transformation provider and stays available when the local grid shape is null.
         this.isClosed = new Lazy<bool>(() => this.line.Shape == null ? false : ((ICurve)this.line.Shape).IsClosed);
      }
   }
}
