/*
 * Models an editable 3D clipping box as eight corner points, six bounding planes and three edge
 * lengths, all set by static factories and exposed read-only. CreateFromPoints, the Extend methods
 * and every interactive edit go through CreateFromPointsAndHeight, which rebuilds the whole box
 * from three bottom corners and a height, so corners, planes and lengths all come from one base.
 * Editing runs through GetAnchors, which yields face drag handles and edge rotation handles sized
 * to the box, and Update, which turns the change between two pointer rays into a move, a one-face
 * resize or a rotation. GetDisplayShapes yields translucent face polygons and optional colored
 * axis lines. No public method changes an existing box; edits return a new instance, or this when
 * nothing applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Color = Alrinor.Sprout.Media.Color;


namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    /// <summary>
    /// This class represents a bounding box.
    /// </summary>
    public sealed class ClipBox
    {
        /// <summary>
        /// Color for depth.
        /// </summary>
        public static readonly Color DepthColor = Color.Yellow;

        /// <summary>
        /// Color for height.
        /// </summary>
        public static readonly Color HeightColor = Color.Orange;

        /// <summary>
        /// Color for width.
        /// </summary>
        public static readonly Color WidthColor = Color.Lime;

        /// <summary>
        /// Backing fields for the read-only properties; only the static factories write them, each
        /// on a fresh instance from the private constructor.
        /// </summary>
        private Plane3 back;
        private Plane3 bottom;
        private Vector3D bottomBackLeft;
        private Vector3D bottomBackRight;
        private Vector3D bottomFrontLeft;
        private Vector3D bottomFrontRight;
        private double depth;
        private Plane3 front;
        private double height;
        private Plane3 left;
        private Plane3 right;
        private Plane3 top;
        private Vector3D topBackLeft;
        private Vector3D topBackRight;
        private Vector3D topFrontLeft;
        private Vector3D topFrontRight;
        private double width;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipBox" /> class.
        /// </summary>
        private ClipBox()
        {
        }

        /// <summary>
        /// Gets the back plane.
        /// </summary>
        public Plane3 Back
        {
            get => this.back;

            private set
            {
                this.back = value;
            }
        }

        /// <summary>
        /// Gets the bottom plane.
        /// </summary>
        public Plane3 Bottom
        {
            get => this.bottom;

            private set
            {
                this.bottom = value;
            }
        }

        /// <summary>
        /// Gets the lower, left and rear most point.
        /// </summary>
        public Vector3D BottomBackLeft
        {
            get => this.bottomBackLeft;

            private set
            {
                this.bottomBackLeft = value;
            }
        }

        /// <summary>
        /// Gets the lower, right and rear most point.
        /// </summary>
        public Vector3D BottomBackRight
        {
            get => this.bottomBackRight;

            private set
            {
                this.bottomBackRight = value;
            }
        }

        /// <summary>
        /// Gets the bottom, front, left point.
        /// </summary>
        public Vector3D BottomFrontLeft
        {
            get => this.bottomFrontLeft;

            private set
            {
                this.bottomFrontLeft = value;
            }
        }

        /// <summary>
        /// Gets the lower, right and front most point.
        /// </summary>
        public Vector3D BottomFrontRight
        {
            get => this.bottomFrontRight;

            private set
            {
                this.bottomFrontRight = value;
            }
        }

        /// <summary>
        /// Gets the center.
        /// </summary>
        public Vector3D Center => this.BottomFrontLeft + (this.TopBackRight - this.BottomFrontLeft) / 2;

        /// <summary>
        /// Gets the depth.
        /// </summary>
        public double Depth
        {
            get => this.depth;

            private set
            {
                this.depth = value;
            }
        }

        /// <summary>
        /// Gets the front plane.
        /// </summary>
        public Plane3 Front
        {
            get => this.front;

            private set
            {
                this.front = value;
            }
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public double Height
        {
            get => this.height;

            private set
            {
                this.height = value;
            }
        }

        /// <summary>
        /// Gets the left plane.
        /// </summary>
        public Plane3 Left
        {
            get => this.left;

            private set
            {
                this.left = value;
            }
        }

        /// <summary>
        /// Gets the right plane.
        /// </summary>
        public Plane3 Right
        {
            get => this.right;

            private set
            {
                this.right = value;
            }
        }

        /// <summary>
        /// Gets the top plane.
        /// </summary>
        public Plane3 Top
        {
            get => this.top;

            private set
            {
                this.top = value;
            }
        }

        /// <summary>
        /// Gets the highest, left and rear most point.
        /// </summary>
        public Vector3D TopBackLeft
        {
            get => this.topBackLeft;

            private set
            {
                this.topBackLeft = value;
            }
        }

        /// <summary>
        /// Gets the highest, right and rear most point.
        /// </summary>
        public Vector3D TopBackRight
        {
            get => this.topBackRight;

            private set
            {
                this.topBackRight = value;
            }
        }

        /// <summary>
        /// Gets the highest, left and front point.
        /// </summary>
        public Vector3D TopFrontLeft
        {
            get => this.topFrontLeft;

            private set
            {
                this.topFrontLeft = value;
            }
        }

        /// <summary>
        /// Gets the highest, right and front point.
        /// </summary>
        public Vector3D TopFrontRight
        {
            get => this.topFrontRight;

            private set
            {
                this.topFrontRight = value;
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        public double Width
        {
            get => this.width;

            private set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// Given a center point, normal and lengths in different directions, create a ClipBox
        /// using these parameters.
        /// </summary>
        /// <param name="center">Point from which the rest of the box is constructed.</param>
        /// <param name="normal">Up direction of box.</param>
        /// <param name="width">Width of box dimension.</param>
        /// <param name="depth">Depth of box dimension.</param>
        /// <param name="height">Height of box dimension.</param>
        /// <returns>ClipBox.</returns>
        public static ClipBox CreateFromCenterAndLengths(
            Vector3D center,
            Vector3D normal,
            double width,
            double depth,
            double height)
        {
            // The requested lengths are stored first but replaced at the end by distances measured
            // between the corners actually built.
            ClipBox result = new();
            result.Height = height;
            result.Width = width;
            result.Depth = depth;

            // d is the offset of the center along the normal; the side plane offsets use the
            // center's offset along their own normals.
            double d = Vector3D.Dot(normal, center);

            // Read as normal·p + D = 0, these offsets put Bottom and Top height/2 either side of
            // the center along normal, facing each other. Example: center (0,0,5), normal (0,0,1),
            // height 4 gives d = 5, Bottom offset -3 (plane z = 3) and Top offset 7 with normal -z
            // (plane z = 7).
            result.Bottom = new Plane3(normal, height / 2 - d);
            result.Top = new Plane3(-normal, d + height / 2);

            // v1 and v2 come from GetOrthogonalPlaneVectors on the bottom plane; v1 sets the
            // left/right pair of planes and v2 the front/back pair.
            Vector3D v1;
            Vector3D v2;

            (v1, v2) = Plane3.GetOrthogonalPlaneVectors(result.Bottom);

            // Each side pair uses opposite normals and offsets built the same way as Bottom and
            // Top, placing the planes width/2 and depth/2 either side of the center along v1 and
            // v2.
            result.Left = new Plane3(-v1, Vector3D.Dot(v1, center) + width / 2);
            result.Right = new Plane3(v1, width / 2 - Vector3D.Dot(v1, center));
            result.Front = new Plane3(v2, depth / 2 - Vector3D.Dot(v2, center));
            result.Back = new Plane3(-v2, Vector3D.Dot(v2, center) + depth / 2);

            // Each corner is the center shifted by half of each length along Bottom.Normal,
            // Left.Normal and Back.Normal: minus along Bottom.Normal for bottom corners, plus for
            // top ones, with the other two signs choosing the side.
            result.BottomFrontLeft = center - height / 2 * result.Bottom.Normal - width / 2 * result.Left.Normal + depth / 2 * result.Back.Normal;
            result.BottomFrontRight = center - height / 2 * result.Bottom.Normal + width / 2 * result.Left.Normal + depth / 2 * result.Back.Normal;
            result.BottomBackRight = center - height / 2 * result.Bottom.Normal + width / 2 * result.Left.Normal - depth / 2 * result.Back.Normal;
            result.BottomBackLeft = center - height / 2 * result.Bottom.Normal - width / 2 * result.Left.Normal - depth / 2 * result.Back.Normal;

            result.TopFrontLeft = center + height / 2 * result.Bottom.Normal - width / 2 * result.Left.Normal + depth / 2 * result.Back.Normal;
            result.TopFrontRight = center + height / 2 * result.Bottom.Normal + width / 2 * result.Left.Normal + depth / 2 * result.Back.Normal;
            result.TopBackRight = center + height / 2 * result.Bottom.Normal + width / 2 * result.Left.Normal - depth / 2 * result.Back.Normal;
            result.TopBackLeft = center + height / 2 * result.Bottom.Normal - width / 2 * result.Left.Normal - depth / 2 * result.Back.Normal;

            // Measuring the built corners makes Height, Depth and Width match the corner spacing,
            // which scales with the lengths of the normals used above and not only with the
            // requested values.
            result.Height = (result.BottomFrontLeft - result.TopFrontLeft).Length();
            result.Depth = (result.BottomFrontRight - result.BottomBackRight).Length();
            result.Width = (result.BottomFrontLeft - result.BottomFrontRight).Length();

            return result;
        }

        /// <summary>
        /// Create from another ClipBox (copy constructor).
        /// </summary>
        /// <param name="box">Box to be copied.</param>
        /// <returns>copy of other ClipBox.</returns>
        public static ClipBox CreateFromOther(ClipBox box)
        {
            // Copies all seventeen stored values one by one without recomputing anything, so the
            // copy keeps planes and lengths exactly as box holds them; a null box throws when
            // Width is read.
            ClipBox clone = new();
            clone.Width = box.Width;
            clone.Height = box.Height;
            clone.Depth = box.Depth;

            clone.Bottom = box.Bottom;
            clone.Top = box.Top;
            clone.Left = box.Left;
            clone.Right = box.Right;
            clone.Front = box.Front;
            clone.Back = box.Back;

            clone.BottomFrontLeft = box.BottomFrontLeft;
            clone.BottomFrontRight = box.BottomFrontRight;
            clone.BottomBackRight = box.BottomBackRight;
            clone.BottomBackLeft = box.BottomBackLeft;

            clone.TopFrontLeft = box.TopFrontLeft;
            clone.TopFrontRight = box.TopFrontRight;
            clone.TopBackRight = box.TopBackRight;
            clone.TopBackLeft = box.TopBackLeft;
            return clone;
        }

        /// <summary>
        /// Uses first, second and third as the base and takes the height from whatever
        /// Plane3.Distance returns for fourth against their plane.
        /// </summary>
        public static ClipBox CreateFromPoints(Vector3D first, Vector3D second, Vector3D third, Vector3D fourth)
        {
            var plane = new Plane3(first, second, third);
            var height = plane.Distance(fourth);

            return CreateFromPointsAndHeight(first, second, third, height);
        }

        /// <summary>
        /// Rebuilds a full box from three bottom corners, taken as front-left, front-right and
        /// back-right, plus a height; Extend, Move, Resize and Rotate all end here when they change
        /// the box.
        /// </summary>
        public static ClipBox CreateFromPointsAndHeight(Vector3D first, Vector3D second, Vector3D third, double height)
        {
            // Only three base corners are set here; every other corner, plane and length is
            // derived from them below.
            ClipBox result = new()
            {
                BottomFrontLeft = first,
                BottomFrontRight = second,
                BottomBackRight = third
            };

            // The fourth base corner completes a parallelogram: BFL (0,0,0), BFR (2,0,0), BBR
            // (2,3,0) give BBL (0,3,0), Width 2 and Depth 3. The inputs are not checked for a
            // right angle, so a skewed base stays skewed.
            result.BottomBackLeft = result.BottomFrontLeft + (result.BottomBackRight - result.BottomFrontRight);

            // Height is stored as given; only the Bottom and Top cases in Resize turn a negative
            // result positive before calling here.
            result.Height = height;

            // Depth and Width are measured lengths, so they are never negative.
            result.Depth = (result.BottomFrontRight - result.BottomBackRight).Length();
            result.Width = (result.BottomFrontLeft - result.BottomFrontRight).Length();

            // Bottom passes through three base corners. Top negates its normal and offset and adds
            // Height, which under normal·p + D = 0 places it Height further along Bottom.Normal,
            // facing back toward the base.
            result.Bottom = new Plane3(result.BottomFrontLeft, result.BottomFrontRight, result.BottomBackLeft);
            result.Top = new Plane3(-result.Bottom.Normal, -result.Bottom.D + result.Height);

            // A segment twice the height long, along the bottom normal, runs from each base corner
            // past Top when the normal has unit length, so each Intersects call can find the
            // matching top corner; its boolean result is not read and the out value is used as is.
            Vector3D direction = result.Bottom.Normal * result.Height * 2;

            Plane3 topPlane = result.Top;

            Vector3D topFrontRight = default;
            Vector3D topFrontLeft = default;
            Vector3D topBackRight = default;
            Vector3D topBackLeft = default;

            topPlane.Intersects(result.BottomFrontRight, result.BottomFrontRight + direction, out topFrontRight);
            topPlane.Intersects(result.BottomFrontLeft, result.BottomFrontLeft + direction, out topFrontLeft);
            topPlane.Intersects(result.BottomBackRight, result.BottomBackRight + direction, out topBackRight);
            topPlane.Intersects(result.BottomBackLeft, result.BottomBackLeft + direction, out topBackLeft);

            result.TopFrontRight = topFrontRight;
            result.TopFrontLeft = topFrontLeft;
            result.TopBackRight = topBackRight;
            result.TopBackLeft = topBackLeft;

            // Each side plane passes through three corners of its face; the order of the points
            // decides which way its normal faces, and Resize and Move project drags onto these
            // normals.
            result.Front = new Plane3(result.TopFrontRight, result.BottomFrontRight, result.BottomFrontLeft);
            result.Back = new Plane3(result.BottomBackLeft, result.BottomBackRight, result.TopBackRight);
            result.Right = new Plane3(result.TopFrontRight, result.BottomBackRight, result.BottomFrontRight);
            result.Left = new Plane3(result.BottomFrontLeft, result.BottomBackLeft, result.TopFrontLeft);

            return result;
        }

        /// <summary>
        /// Changes depth symmetrically: each end moves by half the change along the unit
        /// front-to-back direction. Example: Depth 4 to 6 gives move 1, so the front corners step 1
        /// forward and the back corner 1 back; a smaller newDepth gives a negative move and pulls
        /// both ends in.
        /// </summary>
        public ClipBox ExtendDepth(double newDepth)
        {
            var move = (newDepth - this.Depth) / 2;
            var direction = this.BottomBackRight - this.BottomFrontRight;

            direction.Normalize();

            var newBottomLeft = this.BottomFrontLeft - move * direction;
            var newBottomRight = this.BottomFrontRight - move * direction;
            var newBottomRear = this.BottomBackRight + move * direction;

            return CreateFromPointsAndHeight(newBottomLeft, newBottomRight, newBottomRear, this.Height);
        }

        /// <summary>
        /// Keeps the box centered in height: the base drops by half the change along the unit
        /// bottom-to-top direction and the rebuild puts newHeight above it. Example: Height 2 to 4
        /// lowers the base by 1, so the top rises by 1.
        /// </summary>
        public ClipBox ExtendHeight(double newHeight)
        {
            var move = (newHeight - this.Height) / 2;
            var direction = this.TopFrontLeft - this.BottomFrontLeft;

            direction.Normalize();

            var newBottomLeft = this.BottomFrontLeft - move * direction;
            var newBottomRight = this.BottomFrontRight - move * direction;
            var newBottomRear = this.BottomBackRight - move * direction;

            return CreateFromPointsAndHeight(newBottomLeft, newBottomRight, newBottomRear, newHeight);
        }

        /// <summary>
        /// Works like ExtendDepth across the width: the left corner moves out by half the change
        /// and both right-hand corners by the same amount the other way, e.g. Width 6 to 10 moves
        /// each side 2.
        /// </summary>
        public ClipBox ExtendWidth(double newWidth)
        {
            var move = (newWidth - this.Width) / 2;
            var direction = this.BottomFrontRight - this.BottomFrontLeft;

            direction.Normalize();

            var newBottomLeft = this.BottomFrontLeft - move * direction;
            var newBottomRight = this.BottomFrontRight + move * direction;
            var newBottomRear = this.BottomBackRight + move * direction;

            return CreateFromPointsAndHeight(newBottomLeft, newBottomRight, newBottomRear, this.Height);
        }

        /// <summary>
        /// Gets all different anchor points that the box has.
        /// </summary>
        /// <returns>Returns the anchor points.</returns>
        public IEnumerable<ClipConstraintViewModel.Anchor> GetAnchors()
        {
            // Six drag anchors follow, one at each face center (the midpoint of a face diagonal)
            // with that face's plane normal and Priority 1. Twelve rotation anchors follow at edge
            // midpoints, each with the normal of the faces at the edge's ends, an axis parallel to
            // the edge, which Rotate uses as its turning axis. Being an iterator, the method
            // computes nothing until enumerated.
            var lengths = new[]
            {
                (this.BottomFrontLeft - this.TopFrontRight).Length(),
                (this.BottomFrontLeft - this.TopBackLeft).Length(),
                (this.BottomFrontLeft - this.BottomBackRight).Length()
            };

            // The three lengths are the front, left and bottom face diagonals that start at
            // BottomFrontLeft.
            var longest = lengths.Max();
            var shortest = lengths.Min();
            // When the longest diagonal is more than four times the shortest, the shortest sets
            // the size, so a thin box gets handles scaled to its small side; otherwise the longest
            // does.
            var reference = longest / shortest > 4 ? shortest : longest;

            // Below 25 the size is reference/40 capped at 0.5, from 25 up it is reference/50.
            // Examples: 10 gives 0.25, 22 gives 0.5 (capped), 50 gives 1.0. A zero-length diagonal
            // makes the ratio infinite or NaN, which leads to reference 0 and size 0.
            var size = reference < 25 ? System.Math.Min(reference / 40, 0.5) : reference / 25 * 0.5;

            // Drag anchors

            // Face Bottom
            yield return new DragAnchor
            {
                Normal = this.Bottom.Normal,
                Position = this.BottomFrontLeft + (this.BottomBackRight - this.BottomFrontLeft) / 2,
                Face = FaceKind.Bottom,
                Size = size,
                Priority = 1
            };

            // Face Top
            yield return new DragAnchor
            {
                Normal = this.Top.Normal,
                Position = this.TopFrontLeft + (this.TopBackRight - this.TopFrontLeft) / 2,
                Face = FaceKind.Top,
                Size = size,
                Priority = 1
            };

            // Face Left
            yield return new DragAnchor
            {
                Normal = this.Left.Normal,
                Position = this.BottomFrontLeft + (this.TopBackLeft - this.BottomFrontLeft) / 2,
                Face = FaceKind.Left,
                Size = size,
                Priority = 1
            };

            // Face Right
            yield return new DragAnchor
            {
                Normal = this.Right.Normal,
                Position = this.BottomFrontRight + (this.TopBackRight - this.BottomFrontRight) / 2,
                Face = FaceKind.Right,
                Size = size,
                Priority = 1
            };

            // Face Front
            yield return new DragAnchor
            {
                Normal = this.Front.Normal,
                Position = this.BottomFrontRight + (this.TopFrontLeft - this.BottomFrontRight) / 2,
                Face = FaceKind.Front,
                Size = size,
                Priority = 1
            };

            // Face Back
            yield return new DragAnchor
            {
                Normal = this.Back.Normal,
                Position = this.BottomBackRight + (this.TopBackLeft - this.BottomBackRight) / 2,
                Face = FaceKind.Back,
                Size = size,
                Priority = 1
            };

            // Rotation anchors

            // Bottom front edge
            yield return new RotationAnchor
            {
                Normal = this.Left.Normal,
                Position = this.BottomFrontLeft + (this.BottomFrontRight - this.BottomFrontLeft) / 2,
                Edge = EdgeKind.BottomFront,
                Size = size
            };

            // Bottom back edge
            yield return new RotationAnchor
            {
                Normal = this.Right.Normal,
                Position = this.BottomBackLeft + (this.BottomBackRight - this.BottomBackLeft) / 2,
                Edge = EdgeKind.BottomBack,
                Size = size
            };

            // Bottom left edge
            yield return new RotationAnchor
            {
                Normal = this.Front.Normal,
                Position = this.BottomFrontLeft + (this.BottomBackLeft - this.BottomFrontLeft) / 2,
                Edge = EdgeKind.BottomLeft,
                Size = size
            };

            // Bottom right edge
            yield return new RotationAnchor
            {
                Normal = this.Back.Normal,
                Position = this.BottomFrontRight + (this.BottomBackRight - this.BottomFrontRight) / 2,
                Edge = EdgeKind.BottomRight,
                Size = size
            };

            // Top front edge
            yield return new RotationAnchor
            {
                Normal = this.Left.Normal,
                Position = this.TopFrontLeft + (this.TopFrontRight - this.TopFrontLeft) / 2,
                Edge = EdgeKind.TopFront,
                Size = size
            };

            // Top back edge
            yield return new RotationAnchor
            {
                Normal = this.Right.Normal,
                Position = this.TopBackLeft + (this.TopBackRight - this.TopBackLeft) / 2,
                Edge = EdgeKind.TopBack,
                Size = size
            };

            // Top left edge
            yield return new RotationAnchor
            {
                Normal = this.Front.Normal,
                Position = this.TopFrontLeft + (this.TopBackLeft - this.TopFrontLeft) / 2,
                Edge = EdgeKind.TopLeft,
                Size = size
            };

            // Top right edge
            yield return new RotationAnchor
            {
                Normal = this.Back.Normal,
                Position = this.TopFrontRight + (this.TopBackRight - this.TopFrontRight) / 2,
                Edge = EdgeKind.TopRight,
                Size = size
            };

            // Front left edge
            yield return new RotationAnchor
            {
                Normal = this.Bottom.Normal,
                Position = this.BottomFrontLeft + (this.TopFrontLeft - this.BottomFrontLeft) / 2,
                Edge = EdgeKind.FrontLeft,
                Size = size
            };

            // Front right edge
            yield return new RotationAnchor
            {
                Normal = this.Bottom.Normal,
                Position = this.BottomFrontRight + (this.TopFrontRight - this.BottomFrontRight) / 2,
                Edge = EdgeKind.FrontRight,
                Size = size
            };

            // Back left edge
            yield return new RotationAnchor
            {
                Normal = this.Bottom.Normal,
                Position = this.BottomBackLeft + (this.TopBackLeft - this.BottomBackLeft) / 2,
                Edge = EdgeKind.BackLeft,
                Size = size
            };

            // Back right edge
            yield return new RotationAnchor
            {
                Normal = this.Bottom.Normal,
                Position = this.BottomBackRight + (this.TopBackRight - this.BottomBackRight) / 2,
                Edge = EdgeKind.BackRight,
                Size = size
            };
        }

        /// <summary>
        /// Gets all shapes that display constraints for this box.
        /// </summary>
        /// <param name="layer">layer of the shapes.</param>
        /// <param name="showPrimaryDirections">If the primary directions are to be depicted as well.</param>
        /// <param name="setTransparency">Indicates whether the shading color is to be set with transparency.</param>
        /// <param name="featureStyle">The style of the display shapes. If null, the layer style will be used.</param>
        /// <returns>Display shapes.</returns>
        public IEnumerable<LayeredStyledShape> GetDisplayShapes(ILayer layer, bool showPrimaryDirections = false, bool setTransparency = true, IFeatureStyle featureStyle = null)
        {
            #region Shading color

            // layer.Style is read only when featureStyle is null.
            IFeatureStyle shadingColor = featureStyle ?? layer.Style;

            // UpdateShadingColorTransparency writes its alpha to the object Clone returns, not to
            // the incoming style reference.
            if (setTransparency)
            {
                shadingColor = UpdateShadingColorTransparency(shadingColor);
            }

            #endregion

            #region Polygons

            // Shading
            yield return new LayeredStyledShape(new Polygon(new Point3[]
                    {
                        new(this.BottomFrontLeft, DimensionKind.XYZ),
                        new(this.BottomFrontRight, DimensionKind.XYZ),
                        new(this.BottomBackRight, DimensionKind.XYZ),
                        new(this.BottomBackLeft, DimensionKind.XYZ)
                    }, DimensionKind.XYZ), shadingColor, layer);

            // The other five faces follow in the order top, left, right, front, back; each quad
            // lists its corners in order around the face so the polygon's edges do not cross.
            yield return new LayeredStyledShape(new Polygon(new Point3[]
                    {
                        new(this.TopFrontRight, DimensionKind.XYZ),
                        new(this.TopFrontLeft, DimensionKind.XYZ),
                        new(this.TopBackLeft, DimensionKind.XYZ),
                        new(this.TopBackRight, DimensionKind.XYZ)
                    }, DimensionKind.XYZ), shadingColor, layer);

            yield return new LayeredStyledShape(new Polygon(new Point3[]
                    {
                        new(this.BottomFrontLeft, DimensionKind.XYZ),
                        new(this.BottomBackLeft, DimensionKind.XYZ),
                        new(this.TopBackLeft, DimensionKind.XYZ),
                        new(this.TopFrontLeft, DimensionKind.XYZ)
                    }, DimensionKind.XYZ), shadingColor, layer);

            yield return new LayeredStyledShape(new Polygon(new Point3[]
                    {
                        new(this.BottomFrontRight, DimensionKind.XYZ),
                        new(this.BottomBackRight, DimensionKind.XYZ),
                        new(this.TopBackRight, DimensionKind.XYZ),
                        new(this.TopFrontRight, DimensionKind.XYZ)
                    }, DimensionKind.XYZ), shadingColor, layer);

            yield return new LayeredStyledShape(new Polygon(new Point3[]
                    {
                        new(this.BottomFrontRight, DimensionKind.XYZ),
                        new(this.BottomFrontLeft, DimensionKind.XYZ),
                        new(this.TopFrontLeft, DimensionKind.XYZ),
                        new(this.TopFrontRight, DimensionKind.XYZ)
                    }, DimensionKind.XYZ), shadingColor, layer);

            yield return new LayeredStyledShape(new Polygon(new Point3[]
                    {
                        new(this.BottomBackRight, DimensionKind.XYZ),
                        new(this.BottomBackLeft, DimensionKind.XYZ),
                        new(this.TopBackLeft, DimensionKind.XYZ),
                        new(this.TopBackRight, DimensionKind.XYZ)
                    }, DimensionKind.XYZ), shadingColor, layer);
            #endregion

            #region Primary directions

            // Three lines show the axes: width from BFL to BFR, depth from BFR to BBR and height
            // from BFR to TFR. Each gets its own style cloned from the shading style, with the
            // matching static color and stroke thickness 20, so any alpha-50 shading carries over
            // to them.
            if (showPrimaryDirections)
            {
                IFeatureStyle widthStyle = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(shadingColor);
                widthStyle.StrokeColor = ClipBox.WidthColor;
                widthStyle.StrokeThickness = 20;

                IFeatureStyle heightStyle = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(shadingColor);
                heightStyle.StrokeColor = ClipBox.HeightColor;
                heightStyle.StrokeThickness = 20;

                IFeatureStyle depthStyle = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(shadingColor);
                depthStyle.StrokeColor = ClipBox.DepthColor;
                depthStyle.StrokeThickness = 20;

                // Width
                yield return new LayeredStyledShape(new LineSegment(
                    this.BottomFrontLeft,
                    this.BottomFrontRight,
                    DimensionKind.XYZ), widthStyle, layer);

                // Depth
                yield return new LayeredStyledShape(new LineSegment(
                    this.BottomFrontRight,
                    this.BottomBackRight,
                    DimensionKind.XYZ), depthStyle, layer);

                // Height
                yield return new LayeredStyledShape(new LineSegment(
                    this.BottomFrontRight,
                    this.TopFrontRight,
                    DimensionKind.XYZ), heightStyle, layer);
            }
            #endregion
        }

        /// <summary>
        /// Turns a pointer drag into a new box. Both rays are intersected with anchorLookPlane and
        /// the delta is the old point minus the new one, opposite to the pointer's motion, which is
        /// why Move and Resize subtract it. Rotation anchors rotate; drag anchors move the whole
        /// box when the modifier is pressed and otherwise resize one face; any other anchor returns
        /// this unchanged.
        /// </summary>
        public ClipBox Update(ClipConstraintViewModel.Anchor anchor, Ray3 oldRay, Ray3 newRay, bool isModifierPressed, Plane3 anchorLookPlane)
        {
            if (anchor is RotationAnchor rotationAnchor)
            {
                // Get the intersection between old and new ray with the plane
                ClipConstraintAdapter.GetPositionOnPlane(anchorLookPlane, oldRay, out Vector3D oldNearPlaneRayPoint);
                ClipConstraintAdapter.GetPositionOnPlane(anchorLookPlane, newRay, out Vector3D nearPlaneRayPoint);

                var positionDelta = oldNearPlaneRayPoint - nearPlaneRayPoint;

                return this.Rotate(rotationAnchor, positionDelta);
            }

            if (anchor is DragAnchor dragAnchor)
            {
                // Get the intersection between old and new ray with the plane
                ClipConstraintAdapter.GetPositionOnPlane(anchorLookPlane, oldRay, out Vector3D oldNearPlaneRayPoint);
                ClipConstraintAdapter.GetPositionOnPlane(anchorLookPlane, newRay, out Vector3D nearPlaneRayPoint);

                Vector3D positionDelta = oldNearPlaneRayPoint - nearPlaneRayPoint;

                if (isModifierPressed)
                {
                    // Move whole box
                    return this.Move(dragAnchor, positionDelta);
                }

                // Resize just one face
                return this.Resize(dragAnchor, positionDelta);
            }

            return this;
        }

        /// <summary>
        /// Returns a cloned style whose shading color keeps its RGB but gets alpha 50 out of 255;
        /// all writes go to the clone.
        /// </summary>
        internal static IFeatureStyle UpdateShadingColorTransparency(IFeatureStyle featureStyle)
        {
            IFeatureStyle shadingColor;

            shadingColor = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(featureStyle);
            shadingColor.ShadingColor = Color.FromArgb(50, shadingColor.ShadingColor.R, shadingColor.ShadingColor.G, shadingColor.ShadingColor.B);

            return shadingColor;
        }

        /// <summary>
        /// Rotates about the box center by moving the point to the origin, applying the quaternion
        /// and moving it back; ref passes the struct without copying it.
        /// </summary>
        private static Vector3D RotatePoint(Vector3D original, ref RotationData rotationData)
        {
            return Vector3D.Transform(original - rotationData.boxCenter, rotationData.rotation) + rotationData.boxCenter;
        }

        /// <summary>
        /// Moves the whole box only along the dragged face's normal: the delta is projected onto
        /// anchor.Normal and subtracted from the three base corners. With a unit normal, a pointer
        /// move of 2 along it gives a projection of -2, so the base moves +2 and the box follows;
        /// Height is kept.
        /// </summary>
        private ClipBox Move(DragAnchor anchor, Vector3D deltaPosition)
        {
            Vector3D deltaPositionOnFace = Vector3D.Dot(deltaPosition, anchor.Normal) * anchor.Normal;

            var v = this.BottomFrontLeft - deltaPositionOnFace;
            var v1 = this.BottomFrontRight - deltaPositionOnFace;
            var v2 = this.BottomBackRight - deltaPositionOnFace;
            return CreateFromPointsAndHeight(v, v1, v2, this.Height);
        }

        /// <summary>
        /// Moves one face by the delta's component along that face's normal and rebuilds the box;
        /// apart from the negative-height cases, the opposite face stays where it was.
        /// </summary>
        private ClipBox Resize(DragAnchor anchor, Vector3D deltaPosition)
        {
            ClipBox.FaceKind edge = anchor.Face;

            switch (edge)
            {
                case FaceKind.Bottom:
                    {
                        // Bottom: the base shifts by -distance along Bottom.Normal and the height
                        // grows by distance, so the top stays in place. Example: Height 2 and
                        // distance 0.5 lower the base 0.5 and give Height 2.5; distance -3 gives
                        // -1, which is negated to Height 1.
                        var distance = Vector3D.Dot(deltaPosition, this.Bottom.Normal);
                        var move = distance * this.Bottom.Normal;

                        var bottomLeft = BottomFrontLeft - move;
                        var bottomRight = BottomFrontRight - move;
                        var bottomBack = BottomBackRight - move;

                        if (Height + distance < 0)
                        {
                            return CreateFromPointsAndHeight(bottomLeft, bottomRight, bottomBack, -(Height + distance));
                        }

                        return CreateFromPointsAndHeight(bottomLeft, bottomRight, bottomBack, Height + distance);
                    }

                case FaceKind.Top:
                    {
                        // Top: only the height changes, so the base stays fixed while Height +
                        // allMove is not negative.
                        var allMove = Vector3D.Dot(deltaPosition, this.Top.Normal);

                        // If the top is dragged below the bottom, the base moves down to the new
                        // top position and the box keeps a positive height.
                        if (Height + allMove < 0)
                        {
                            // Example: Height 2 and allMove -5 give -3, so the base drops 3 along
                            // Bottom.Normal and the new Height is 3.
                            var down = (Height + allMove) * this.Bottom.Normal;
                            return CreateFromPointsAndHeight(BottomFrontLeft + down, BottomFrontRight + down, BottomBackRight + down, -(Height + allMove));
                        }

                        return CreateFromPointsAndHeight(BottomFrontLeft, BottomFrontRight, BottomBackRight, Height + allMove);
                    }

                case FaceKind.Left:
                    {
                        // Left: only the front-left input moves, and the back-left corner follows
                        // because CreateFromPointsAndHeight derives it. A negative projection
                        // longer than Width leaves the box unchanged: with a unit normal and Width
                        // 4, allMove -5 returns this while -3 is applied. Positive values have no
                        // limit.
                        var allMove = Vector3D.Dot(deltaPosition, Left.Normal);
                        var move = allMove * Left.Normal;

                        if (allMove < 0 && move.Length() > Width)
                        {
                            return this;
                        }

                        return CreateFromPointsAndHeight(BottomFrontLeft - move, BottomFrontRight, BottomBackRight, Height);
                    }

                case FaceKind.Right:
                    {
                        // Right: both right-hand base inputs move by the same amount and the left
                        // side stays put; the Width guard works as for Left.
                        var allMove = Vector3D.Dot(deltaPosition, Right.Normal);
                        var move = allMove * Right.Normal;

                        if (allMove < 0 && move.Length() > Width)
                        {
                            return this;
                        }

                        return CreateFromPointsAndHeight(BottomFrontLeft, BottomFrontRight - move, BottomBackRight - move, Height);
                    }

                case FaceKind.Front:
                    {
                        // Front: the two front corners move and the back-right corner stays; the
                        // guard compares against Depth instead of Width.
                        var allMove = Vector3D.Dot(deltaPosition, this.Front.Normal);
                        var move = allMove * this.Front.Normal;

                        if (allMove < 0 && move.Length() > Depth)
                        {
                            return this;
                        }

                        return CreateFromPointsAndHeight(BottomFrontLeft - move, BottomFrontRight - move, BottomBackRight, Height);
                    }

                case FaceKind.Back:
                    {
                        // Back: only the back-right corner moves, and the back-left corner follows
                        // through the parallelogram rebuild.
                        var allMove = Vector3D.Dot(deltaPosition, this.Back.Normal);
                        var move = allMove * this.Back.Normal;

                        if (allMove < 0 && move.Length() > Depth)
                        {
                            return this;
                        }

                        return CreateFromPointsAndHeight(BottomFrontLeft, BottomFrontRight, BottomBackRight - move, Height);
                    }
            }

            // Reached only for a FaceKind value outside the six cases above, which leaves the box
            // unchanged.
            return this;
        }

        /// <summary>
        /// Turns the drag into an angle about anchor.Normal through the box center. The cross
        /// product of the center-to-handle offset with the axis gives the tangent at the handle,
        /// and half of the delta's component along that tangent is the angle passed to
        /// CreateFromAxisAngle; a tangent component of 1 gives 0.5.
        /// </summary>
        private ClipBox Rotate(RotationAnchor anchor, Vector3D deltaPosition)
        {
            // project delta position to plane
            var rotationVector = Vector3D.Cross(anchor.Position - this.Center, anchor.Normal);
            rotationVector.Normalize();

            var temp = Vector3D.Dot(deltaPosition, rotationVector) / 2;

            var result = new RotationData();

            result.boxCenter = this.Center;
            result.rotation = Quaternion4D.CreateFromAxisAngle(anchor.Normal, temp);

            // Only the three base inputs are rotated; CreateFromPointsAndHeight rebuilds the rest
            // from them with the same Height, so the top turns with the base.
            Vector3D v1 = RotatePoint(this.BottomFrontLeft, ref result);
            Vector3D v2 = RotatePoint(this.BottomFrontRight, ref result);
            Vector3D v3 = RotatePoint(this.BottomBackRight, ref result);

            return CreateFromPointsAndHeight(v1, v2, v3, this.Height);
        }

        /// <summary>
        /// Holds the rotation center and quaternion that RotatePoint applies to each corner.
        /// </summary>
        private struct RotationData
        {
            public Vector3D boxCenter;
            public Quaternion4D rotation;
        }

        /// <summary>
        /// Names the twelve box edges; RotationAnchor records one, while Rotate itself uses only
        /// the anchor's Position and Normal.
        /// </summary>
        public enum EdgeKind
        {
            BottomFront,
            BottomLeft,
            BottomRight,
            BottomBack,
            FrontLeft,
            BackLeft,
            FrontRight,
            BackRight,
            TopFront,
            TopLeft,
            TopRight,
            TopBack
        }

        /// <summary>
        /// Names the six faces; Resize switches on it to decide which base corners move.
        /// </summary>
        public enum FaceKind
        {
            Bottom,
            Top,
            Left,
            Right,
            Front,
            Back
        }

        /// <summary>
        /// Handle on a face: Update either moves the whole box along this anchor's Normal or
        /// resizes the face named by Face.
        /// </summary>
        public sealed class DragAnchor : ClipConstraintViewModel.Anchor
        {
            private FaceKind face;

            public FaceKind Face
            {
                get => this.face;
                set
                {
                    this.face = value;
                }
            }
        }

        /// <summary>
        /// Handle on an edge: Update rotates the box about this anchor's Normal through the box
        /// center.
        /// </summary>
        public sealed class RotationAnchor : ClipConstraintViewModel.Anchor
        {
            private EdgeKind edge;

            public EdgeKind Edge
            {
                get => this.edge;
                set
                {
                    this.edge = value;
                }
            }
        }
    }
}
