/*
 * Builds a box-shaped clip for its owning clip window from four picks, lets its width, height and
 * depth be typed in, and lets it be reshaped by dragging anchors. PickNextPoint fills FirstPoint,
 * SecondPoint and ThirdPoint in turn, each held to the selected method. A fourth pick sets the
 * height from the plane through those three points, and PreviewNextPoint draws the part built so
 * far between picks. The three points and the width, height and depth fields are shared state: the
 * setters, the picking code and EndUpdate rewrite them, then call InvalidateClip and
 * Owner.RefreshClips. A drag must run BeginUpdate, then any number of Update calls, then
 * EndUpdate.
 */
namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
   using Caliburn.Micro;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Geometry;
   using Alrinor.Sprout.Geometry.Contracts;
   using Alrinor.Sprout.Geometry.Shapes;
   using Alrinor.Sprout.Graphics.Xna.Contracts;
   using Alrinor.Sprout.Interactivity;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Media.Contracts;
   using Alrinor.Sprout.Utility;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Input;
   using ClipBoxMethod = Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter.ClipBoxMethod;
   using ClipPlaneAxis = Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter.ClipPlaneAxis;
   using ViewModelEnumValue = Alrinor.Sprout.ComponentModel.ViewModels.EnumValue;
   using ViewModelEnumViewModel = Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel;

   public sealed class ClipBoxConstraintViewModel : ClipConstraintViewModel
   {
      #region Fields

      /// <summary>
      /// Anchor chosen in BeginUpdate; Update moves it and EndUpdate clears it to null.
      /// </summary>
      private Anchor anchor;
      /// <summary>
      /// NaN means the dimension is not known yet. Picking, the public setters and EndUpdate fill
      /// it in.
      /// </summary>
      private double depth;
      /// <summary>
      /// Working copy of the box during a drag. It is null outside BeginUpdate..EndUpdate, and
      /// Update replaces it on each step.
      /// </summary>
      private ClipBox dragBox;
      private double height;
      private double width;

      private readonly ViewModelEnumViewModel axes;
      private readonly ViewModelEnumViewModel methods;
      private readonly PointViewModel firstPoint;
      private readonly PointViewModel secondPoint;
      private readonly PointViewModel thirdPoint;

      #endregion

      #region Constructors and Destructors

      public ClipBoxConstraintViewModel(ClipPointCloudWindowViewModel owner)
         : base(owner)
      {
         // The NaN values mark every dimension as unpicked, so CreateClip returns null until the
         // height is known.
         this.depth = double.NaN;
         this.height = double.NaN;
         this.width = double.NaN;

         this.axes = new ViewModelEnumViewModel(typeof(ClipPlaneAxis), ClipPlaneAxis.Easting);
         // ParallelToPlane is the initial method, and ClipBoxMethodToolTipSelector supplies each
         // entry's tooltip.
         this.methods = new ViewModelEnumViewModel(typeof(ClipBoxMethod), ClipBoxMethod.ParallelToPlane, a => true, o => null, ClipBoxMethodToolTipSelector);
         this.firstPoint = new PointViewModel();
         this.secondPoint = new PointViewModel();
         this.thirdPoint = new PointViewModel();
         this.DisplayName = Properties.Resources.ClipConstraint_Box;
      }

      #endregion

      #region Public Properties

      public ViewModelEnumViewModel Axes { get { return this.axes; } }

      public ViewModelEnumViewModel Methods { get { return this.methods; } }

      public double Depth
      {
         get
         {
            return this.depth;
         }

         set
         {
            // NaN equals NaN here, so assigning NaN when the depth is already NaN does nothing.
            if (!this.depth.Equals(value))
            {
               // A NaN value is not stored. With an existing adapter it only rebuilds and
               // refreshes the clip, so the old depth is kept.
               if (double.IsNaN(value))
               {
                  if (this.ClipConstraintAdapter != null)
                  {
                     this.InvalidateClip();
                     this.Owner.RefreshClips();
                  }
               }
               else
               {
                  var clipBoxConstraintAdapter = (ClipBoxConstraintAdapter)this.ClipConstraintAdapter;

                  // The value is ignored when no adapter exists yet or when it is almost zero,
                  // because that would give a flat box.
                  if (clipBoxConstraintAdapter != null && !MathPrecision.AlmostZero(value))
                  {
                     // The current adapter's box is stretched along its depth. Its three bottom
                     // corners are copied into the points, so the rebuilt clip uses the new size.
                     var box = (ClipBox)clipBoxConstraintAdapter.Box.ExtendDepth(value);

                     this.FirstPoint.Update(box.BottomFrontLeft);
                     this.SecondPoint.Update(box.BottomFrontRight);
                     this.ThirdPoint.Update(box.BottomBackRight);
                     this.depth = value;

                     this.InvalidateClip();
                     this.Owner.RefreshClips();
                  }
               }
            }
         }
      }

      public PointViewModel FirstPoint { get { return this.firstPoint; } }

      public double Height
      {
         get
         {
            return this.height;
         }

         set
         {
            // Same flow as Depth: NaN only rebuilds, while a missing adapter or a near-zero value
            // is ignored.
            if (!this.height.Equals(value))
            {
               if (double.IsNaN(value))
               {
                  if (this.ClipConstraintAdapter != null)
                  {
                     this.InvalidateClip();
                     this.Owner.RefreshClips();
                  }
               }
               else
               {
                  var clipBoxConstraintAdapter = (ClipBoxConstraintAdapter)this.ClipConstraintAdapter;

                  if (clipBoxConstraintAdapter != null && !MathPrecision.AlmostZero(value))
                  {
                     // The box is stretched along its height, and only its bottom corners are
                     // copied back into the points.
                     var box = ((ClipBox)clipBoxConstraintAdapter.Box).ExtendHeight(value);

                     this.FirstPoint.Update(box.BottomFrontLeft);
                     this.SecondPoint.Update(box.BottomFrontRight);
                     this.ThirdPoint.Update(box.BottomBackRight);
                     this.height = value;

                     this.InvalidateClip();
                     this.Owner.RefreshClips();
                  }
               }
            }
         }
      }

      public PointViewModel SecondPoint { get { return this.secondPoint; } }

      public ViewModelEnumValue SelectedMethod
      {
         get
         {
            return (ViewModelEnumValue)this.Methods.SelectedItem;
         }

         set
         {
            // Changing the method clears all three points and all dimensions and sets IsCreated to
            // false. Picking therefore restarts at the first point under the new constraints.
            if (this.Methods.SelectedItem != value)
            {
               this.Methods.SelectedItem = value;
               this.height = double.NaN;
               this.width = double.NaN;
               this.depth = double.NaN;

               this.FirstPoint.Update(Vector3D.NaN);
               this.SecondPoint.Update(Vector3D.NaN);
               this.ThirdPoint.Update(Vector3D.NaN);

               this.IsCreated = false;
               this.InvalidateClip();
               this.Owner.RefreshClips();
               this.Refresh();
            }
         }
      }

      public ViewModelEnumValue SelectedAxis
      {
         get
         {
            return (ViewModelEnumValue)this.Axes.SelectedItem;
         }

         set
         {
            // Changing the axis resets the same state as changing the method.
            if (this.Axes.SelectedItem != value)
            {
               this.Axes.SelectedItem = value;

               this.height = double.NaN;
               this.width = double.NaN;
               this.depth = double.NaN;

               this.FirstPoint.Update(Vector3D.NaN);
               this.SecondPoint.Update(Vector3D.NaN);
               this.ThirdPoint.Update(Vector3D.NaN);

               this.IsCreated = false;
               this.InvalidateClip();
               this.Owner.RefreshClips();
               this.Refresh();
            }
         }
      }

      public PointViewModel ThirdPoint { get { return this.thirdPoint; } }

      public double Width
      {
         get
         {
            return this.width;
         }

         set
         {
            // object.Equals boxes both values but compares like double.Equals, so NaN still equals
            // NaN.
            if (!object.Equals(this.width, value))
            {
               if (double.IsNaN(value))
               {
                  if (this.ClipConstraintAdapter != null)
                  {
                     this.InvalidateClip();
                     this.Owner.RefreshClips();
                  }
               }
               else
               {
                  var clipBoxConstraintAdapter = (ClipBoxConstraintAdapter)this.ClipConstraintAdapter;

                  // Same guard as Depth: a near-zero value or a missing adapter leaves the width
                  // unchanged.
                  if (clipBoxConstraintAdapter != null && !MathPrecision.AlmostZero(value))
                  {
                     var box = ((ClipBox)clipBoxConstraintAdapter.Box).ExtendWidth(value);

                     this.FirstPoint.Update(box.BottomFrontLeft);
                     this.SecondPoint.Update(box.BottomFrontRight);
                     this.ThirdPoint.Update(box.BottomBackRight);
                     this.width = value;

                     this.InvalidateClip();
                     this.Owner.RefreshClips();
                  }
               }
            }
         }
      }

      #endregion

      #region Properties

      private ClipBoxMethod Method
      {
         get { return (ClipBoxMethod)this.SelectedMethod.Value; }
      }

      #endregion

      #region Public Methods and Operators

      /// <summary>
      /// The drag edits a copy of the adapter's box, so the live clip stays unchanged until
      /// EndUpdate.
      /// </summary>
      public override void BeginUpdate(Anchor pickedAnchor)
      {
         this.dragBox = ClipBox.CreateFromOther(((ClipBoxConstraintAdapter)this.ClipConstraintAdapter)?.Box);
         this.anchor = pickedAnchor;
      }

      /// <summary>
      /// The box's own shapes are built first, then handle shapes for each drag anchor and each
      /// rotation anchor. Anchors keeps the list used for later picking.
      /// </summary>
      public override void ComputeShapes(ICamera camera, ShapeManager shapeManager)
      {
         var clipBox = (ClipBox)((ClipBoxConstraintAdapter)this.ClipConstraintAdapter)?.Box;

         ILayer predefinedLayer = ClipConstraintViewModel.GetLayer(shapeManager);

         // Without the layer, the previous Anchors and DisplayShapes are left as they were.
         if (predefinedLayer == null)
         {
            return;
         }

         this.Anchors = clipBox.GetAnchors().ToList();

         var shapes = clipBox.GetDisplayShapes(predefinedLayer)
            .Concat(this.Anchors.OfType<ClipBox.DragAnchor>()
               .SelectMany(a => ClipConstraintViewModel.GetDragAnchorShapes(a, camera, shapeManager)))
            .Concat(this.Anchors.OfType<ClipBox.RotationAnchor>()
                .SelectMany(a => ClipConstraintViewModel.GetRotationAnchorShapes(a, camera, shapeManager)))
            .ToList();

         this.DisplayShapes = shapes;
      }

      /// <summary>
      /// Must follow BeginUpdate, because it reads dragBox. It copies the dragged box's size and
      /// bottom corners back into the fields and points, then clears the drag state and the
      /// preview.
      /// </summary>
      public override void EndUpdate()
      {
         this.depth = this.dragBox.Depth;
         this.height = this.dragBox.Height;
         this.width = this.dragBox.Width;

         this.FirstPoint.Update(this.dragBox.BottomFrontLeft);
         this.SecondPoint.Update(this.dragBox.BottomFrontRight);
         this.ThirdPoint.Update(this.dragBox.BottomBackRight);

         this.dragBox = null;
         this.anchor = null;

         this.ClipPlaneManager.ClearPreviewShapes();

         this.InvalidateClip();

         this.Owner.RefreshClips();
         this.Refresh();
      }

      /// <summary>
      /// Acts as a state machine. The first point that is still partly NaN is the one being picked;
      /// once all three are set, the pick sets the height. After IsCreated is set, picks are
      /// ignored.
      /// </summary>
      public override void PickNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay)
      {
         if (this.IsCreated)
         {
            return;
         }

         // PickPosition is set by the UpdatePickPosition call in PreviewNextPoint, so picks use
         // the last previewed position.
         var fixPosition = this.PickPosition;
         if (this.FirstPoint.IsPartiallyNaN)
         {
            // pick first point
            this.FirstPoint.Update(fixPosition);
         }
         else if (this.SecondPoint.IsPartiallyNaN)
         {
            // pick second point
            switch (this.Method)
            {
               // X takes the first point's Northing and Y its Easting, so only Z of the second
               // point follows the cursor.
               case ClipBoxMethod.Height:
                  fixPosition.X = this.FirstPoint.Northing;
                  fixPosition.Y = this.FirstPoint.Easting;
                  break;

               // Y and Z are taken from the first point, so only X follows the cursor.
               case ClipBoxMethod.Northing:
                  fixPosition.Y = this.FirstPoint.Easting;
                  fixPosition.Z = this.FirstPoint.Height;
                  break;

               // X and Z are taken from the first point, so only Y follows the cursor.
               case ClipBoxMethod.Easting:
                  fixPosition.X = this.FirstPoint.Northing;
                  fixPosition.Z = this.FirstPoint.Height;
                  break;

               // Only Z is fixed to the first point's Height, so the first edge stays level. Free
               // leaves all three coordinates as picked.
               case ClipBoxMethod.ParallelToPlane:
                  fixPosition.Z = this.FirstPoint.Height;
                  break;

               default:
                  break;
            }

            this.SecondPoint.Update(fixPosition);
            // The first edge gives the width. For example, (0,0,0) to (3,4,0) gives 5.
            this.width = (this.FirstPoint.AsVector3D() - this.SecondPoint.AsVector3D()).Length();
         }
         else if (this.ThirdPoint.IsPartiallyNaN)
         {
            // pick third point
            fixPosition = worldPos;
            var a = this.FirstPoint.AsVector3D();
            var b = this.SecondPoint.AsVector3D();
            var ab = b - a;
            ab.Normalize();

            // Removes the cursor's offset along the first edge, measured from b, so the edge from
            // b to the third point is perpendicular to it. For example, a=(0,0,0), b=(4,0,0) and a
            // cursor at (6,2,1) gives dot 2 and a third point at (4,2,1).
            fixPosition -= Vector3D.Dot(ab, fixPosition - b) * ab;

            if (this.Method == ClipBoxMethod.Height)
            {
               fixPosition.Z = this.FirstPoint.Height;
            }

            this.ThirdPoint.Update(fixPosition);
            // Depth is the length of the second edge, giving sqrt(5) ≈ 2.236 in the example above.
            this.depth = (this.SecondPoint.AsVector3D() - this.ThirdPoint.AsVector3D()).Length();
         }
         else
         {
            // pick height
            fixPosition = worldPos;
            var plane = new Plane3(this.FirstPoint.AsPoint3(), this.SecondPoint.AsPoint3(), this.ThirdPoint.AsPoint3());
            // Signed distance of the cursor from the base plane. A negative value means the cursor
            // is on the other side.
            this.height = plane.Distance(fixPosition);

            // Swapping the first and third points reverses the order of the base corners. The
            // first edge is now the old depth edge, so width and depth are swapped as well, and
            // the height is made positive.
            if (this.height < 0)
            {
               var temp = this.FirstPoint.AsVector3D();
               this.FirstPoint.Update(this.ThirdPoint.AsVector3D());
               this.ThirdPoint.Update(temp);
               var tempDouble = this.width;
               this.width = this.depth;
               this.depth = tempDouble;

               this.height = -this.height;
            }

            // The box is complete: the preview is removed and IsCreated blocks further picks.
            this.ClipPlaneManager.ClearPreviewShapes();
            this.IsCreated = true;
            this.ClearPickPosition();
         }

         this.Refresh();
         this.Owner.RefreshClips();
         // Previews again with the same inputs, so the drawing moves on to the next stage at once.
         this.PreviewNextPoint(intersectedPoint, worldPos, worldRay);
      }

      public override void PreviewNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay)
      {
         this.UpdatePickPosition(intersectedPoint, worldPos, worldRay);
         // Nothing is drawn before the first point exists or after the height is known.
         if (this.FirstPoint.IsPartiallyNaN || !double.IsNaN(this.height))
         {
            return;
         }

         var tempPoint = new Point3(this.PickPosition, DimensionKind.XYZ);
         var layeredShapes = new List<LayeredStyledShape>();
         var clippingLayer = this.ClipPlaneManager.ShapeManager.PredefinedLayers.Clippings;
         var style = ClipBox.UpdateShadingColorTransparency(clippingLayer.Style);

         // Applies the same per-method constraints as PickNextPoint and draws a line from the
         // first point.
         if (this.SecondPoint.IsPartiallyNaN)
         {
            // preview second point for box
            switch (this.Method)
            {
               case ClipBoxMethod.Height:
                  tempPoint.X = this.FirstPoint.Northing;
                  tempPoint.Y = this.FirstPoint.Easting;
                  break;

               case ClipBoxMethod.Northing:
                  tempPoint.Y = this.FirstPoint.Easting;
                  tempPoint.Z = this.FirstPoint.Height;
                  break;

               case ClipBoxMethod.Easting:
                  tempPoint.X = this.FirstPoint.Northing;
                  tempPoint.Z = this.FirstPoint.Height;
                  break;

               case ClipBoxMethod.ParallelToPlane:
                  tempPoint.Z = this.FirstPoint.Height;
                  break;
            }

            layeredShapes.Add(new LayeredStyledShape(new LineSegment(this.FirstPoint.AsPoint3(), tempPoint), style, clippingLayer));
         }
         else if (this.ThirdPoint.IsPartiallyNaN)
         {
            // preview third point for box
            var a = this.FirstPoint.AsVector3D();
            var b = this.SecondPoint.AsVector3D();
            var ab = b - a;
            ab.Normalize();

            // Same projection as the third pick, so the preview matches where the point will land.
            var c = worldPos - Vector3D.Dot(ab, worldPos - b) * ab;

            if (this.Method == ClipBoxMethod.Height)
            {
               c.Z = this.FirstPoint.Height;
            }

            tempPoint = new Point3(c);
            // The fourth corner completes the parallelogram. For example, a(0,0,0), b(4,0,0) and
            // c(4,2,1) give d(0,2,1).
            var d = a + (c - b);
            layeredShapes.Add(new LayeredStyledShape(new Polygon(new IPoint3[] { this.FirstPoint.AsPoint3(), this.SecondPoint.AsPoint3(), tempPoint, new Point3(d) }), style, clippingLayer));
         }
         else
         {
            // All three base points are set, so the full box is previewed with the cursor giving
            // its height.
            var box = ClipBox.CreateFromPoints(this.FirstPoint.AsVector3D(), this.SecondPoint.AsVector3D(), this.ThirdPoint.AsVector3D(), worldPos);
            layeredShapes.AddRange(box.GetDisplayShapes(clippingLayer));
         }

         this.ClipPlaneManager.SetPreviewShapes(layeredShapes);
      }

      /// <summary>
      /// Each drag step moves the anchor along a plane through it that depends on the camera. The
      /// Ctrl state is passed to the box's Update, and only preview shapes change until EndUpdate.
      /// </summary>
      public override void Update(Ray3 oldRay, Ray3 newRay)
      {
         var anchorLookPlane = ClipConstraintAdapter.GetAnchorLookPlane(this.ClipPlaneManager.Camera, this.ClipPlaneManager.ShapeManager, this.anchor.Position);

         var clippings = this.ClipPlaneManager.ShapeManager.PredefinedLayers.Clippings;
         this.dragBox = (ClipBox)this.dragBox.Update(this.anchor, oldRay, newRay, Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl), anchorLookPlane);
         this.ClipPlaneManager.SetPreviewShapes(this.dragBox.GetDisplayShapes(clippings).ToList());
      }

      protected override ClipConstraintAdapter CreateClip()
      {
         // No adapter exists until all three points and the height are known, so dimension setters
         // do nothing before that.
         return this.FirstPoint.IsPartiallyNaN || this.SecondPoint.IsPartiallyNaN || this.ThirdPoint.IsPartiallyNaN || double.IsNaN(this.height)
            ? null
            : new ClipBoxConstraintAdapter(this.FirstPoint.AsPoint3(), this.SecondPoint.AsPoint3(), this.ThirdPoint.AsPoint3(), this.height);
      }

      #endregion

      #region Methods

      /// <summary>
      /// Returns the resource text for each ClipBoxMethod value, and null for any other argument.
      /// </summary>
      private static string ClipBoxMethodToolTipSelector(object arg)
      {
         if (arg is ClipBoxMethod)
         {
            var clipBoxMethod = (ClipBoxMethod)arg;

            switch (clipBoxMethod)
            {
               case ClipBoxMethod.Free:
                  return Properties.Resources.Box_ClipBoxMethod_Free;
               case ClipBoxMethod.Easting:
                  return Properties.Resources.Box_ClipBoxMethod_Easting;
               case ClipBoxMethod.Northing:
                  return Properties.Resources.Box_ClipBoxMethod_Northing;
               case ClipBoxMethod.Height:
                  return Properties.Resources.Box_ClipBoxMethod_Height;
               case ClipBoxMethod.ParallelToPlane:
                  return Properties.Resources.Box_ClipBoxMethod_ParallelToPlane;
            }
         }

         return null;
      }

      #endregion
   }
}
