/*
 * Converts the geometry library's points, segments, triangles, colors and styles into the SharpDX
 * vertex fields that the drawables fill, and reads viewport and layer settings for rendering.
 * Positions go through an XnaDrawTransformation. A point whose normal is partly NaN is flagged by
 * setting its position Z to float.MaxValue, and segment conversion spreads that flag to both ends.
 * Colors come out with premultiplied alpha through PreMultiply. The triangle overloads build on
 * the point overloads, which check the transformation for null, so a null transformation throws
 * from the first point conversion.
 */
using NLog;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.Mathematics.Interop;
using SharpDX.Toolkit.Graphics;
using Texture2D = SharpDX.Toolkit.Graphics.Texture2D;
using System;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Color = SharpDX.Color;
using Texture = Alrinor.Sprout.Geometry.Texture;
using RectangleF = System.Drawing.RectangleF;
using RasterizerState = SharpDX.Toolkit.Graphics.RasterizerState;

using static System.Diagnostics.Debug;
#pragma warning disable RECS0117 // Local variable has the same name as a member and hides it.
#pragma warning disable RECS0154 // Parameter is never used

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    public static class XnaExtensions
    {
        /// <summary>
        /// Alpha at or below float.Epsilon, including negative values, counts as transparent.
        /// </summary>
        public static bool IsTransparent(this Vector4 color)
            => color.W <= float.Epsilon;


        public static bool IsTransparent(this Color color)
            => color.A == 0;


        /// <summary>
        /// Uses the item's single color and throws when colored is null.
        /// </summary>
        public static void ToColor(this IColored colored, ref Color color)
        {
            if (colored == null)
                throw new ArgumentNullException(nameof(colored));
            color = colored.GetColor().ToColor();
        }


        /// <summary>
        /// The vertex index picks a color cyclically: with ColorCount 3, vertex 4 reads color 1. A
        /// ColorCount of 0 throws DivideByZeroException, and a negative vertex gives a negative
        /// index.
        /// </summary>
        public static void ToColor(this IColored colored, int vertex,
            ref Color color)
        {
            if (colored == null)
                throw new ArgumentNullException(nameof(colored));
            color = colored.GetColor(vertex%colored.ColorCount).ToColor();
        }


        /// <summary>
        /// Pure black with any alpha becomes white at that alpha before premultiplying, so
        /// (0,0,0,128) is treated as (255,255,255,128).
        /// </summary>
        public static Color ToColor(this Media.Color color)
        {
            if (color.R == 0 && color.G == 0 && color.B == 0)
                return PreMultiply(byte.MaxValue,
                    byte.MaxValue, byte.MaxValue, color.A);
            return PreMultiply(color.R, color.G, color.B, color.A);
        }


        /// <summary>
        /// A null style yields a default XnaShapeStyle. A texture that is not the geometry Texture
        /// type ends up null, and the stroke thickness is converted through PixelLineThickness.
        /// </summary>
        public static XnaShapeStyle ToShapeStyle(this IShapeStyle shapeStyle)
        {
            var xnaShapeStyle = new XnaShapeStyle();
            if (shapeStyle != null)
            {
                xnaShapeStyle.StrokePattern = shapeStyle.StrokePattern;
                xnaShapeStyle.LineThickness = XnaShapeStyle.PixelLineThickness(shapeStyle.StrokeThickness);
                xnaShapeStyle.VertexColor = shapeStyle.StrokeColor.ToColor();
                xnaShapeStyle.FaceColor = shapeStyle.ShadingColor.ToColor();
                xnaShapeStyle.Texture = shapeStyle.Texture as Texture;
            }
            return xnaShapeStyle;
        }


        /// <summary>
        /// The transformation is required even when point is null, and a null point sets both
        /// coordinates to NaN without calling it.
        /// </summary>
        public static void ToTexture(this IPoint3 point,
            Func<IPoint2, Math.Vector2D> textureTransform, ref Vector2 texture)
        {
            if (textureTransform == null)
                throw new ArgumentNullException(nameof(textureTransform));
            if (point != null)
            {
                var texture2D = textureTransform(point);
                texture.X = (float)texture2D.X;
                texture.Y = (float)texture2D.Y;
            }
            else
                texture.X = texture.Y = float.NaN;
        }


        /// <summary>
        /// Throws on a null transformation before looking at point, and a null point yields NaN in
        /// all three coordinates, not the float.MaxValue flag.
        /// </summary>
        public static void ToVector3(this IPoint3 point,
            XnaDrawTransformation drawTransformation,
            ref Vector3 position)
        {
            if (drawTransformation == null)
                throw new ArgumentNullException(nameof(drawTransformation));
            if (point != null)
                drawTransformation.Apply(point, out position);
            else position.X = position.Y = position.Z = float.NaN;
        }


        /// <summary>
        /// Only Point3N carries a normal, so any other point gets Vector3.UnitZ. A Point3N whose
        /// normal is partly NaN also gets UnitZ and is flagged by setting its Z to float.MaxValue.
        /// </summary>
        public static void ToVector3(this IPoint3 point,
            XnaDrawTransformation drawTransformation,
            ref Vector3 position, ref Vector3 normal)
        {
            // Runs first so that the flag written below overrides the transformed Z.
            point.ToVector3(drawTransformation, ref position);
            if (point is Point3N normalPoint)
            {
                if (!normalPoint.Normal.IsPartialNaN)
                {
                    normal.X = (float)normalPoint.Normal.Y;
                    normal.Y = (float)normalPoint.Normal.X;
                    normal.Z = (float)normalPoint.Normal.Z;
                }
                else // remove this item from the list
                {
                    position.Z = float.MaxValue;
                    normal = Vector3.UnitZ;
                }
            }
            else normal = Vector3.UnitZ;
        }


        /// <summary>
        /// Works like the Point3N overload, but the normal is passed separately, so any point type
        /// can be flagged by a partly NaN n.
        /// </summary>
        public static void ToVector3(this IPoint3 point,
            XnaDrawTransformation drawTransformation, Math.Vector3D n,
            ref Vector3 position, ref Vector3 normal)
        {
            point.ToVector3(drawTransformation, ref position);
            if (!n.IsPartialNaN)
            {
                normal.X = (float)n.Y;
                normal.Y = (float)n.X;
                normal.Z = (float)n.Z;
            }
            else // remove this item from the list
            {
                position.Z = float.MaxValue;
                normal = Vector3.UnitZ;
            }
        }


        /// <summary>
        /// Double precision variant, where a null point yields NaN coordinates.
        /// </summary>
        public static void ToVector3(this IPoint3 point,
            XnaDrawTransformation drawTransformation,
            ref Math.Vector3D position)
        {
            if (drawTransformation == null)
                throw new ArgumentNullException(nameof(drawTransformation));
            if (point != null)
                drawTransformation.Apply(point, out position);
            else position.X = position.Y = position.Z = double.NaN;
        }


        /// <summary>
        /// A NaN Z after the transformation is turned into the float.MaxValue flag, while a NaN X
        /// or Y passes through unchanged.
        /// </summary>
        public static void ToVector3(this Vector3D point,
            XnaDrawTransformation drawTransformation,
            ref Vector3 position)
        {
            if (drawTransformation == null)
                throw new ArgumentNullException(nameof(drawTransformation));
            drawTransformation.Apply(ref point);
            position.X = (float)point.X;
            position.Y = (float)point.Y;
            position.Z = !double.IsNaN(point.Z)
                ? (float)point.Z
                : float.MaxValue;
        }


        public static void ToVector3(this Vector3D point,
            XnaDrawTransformation drawTransformation,
            ref Vector3D position)
        {
            if (drawTransformation == null)
                throw new ArgumentNullException(nameof(drawTransformation));
            position = point;
            drawTransformation.Apply(ref position);
        }


        /// <summary>
        /// Converts both ends and then copies a flagged Z to the other end. If Start comes out with
        /// Z at float.MaxValue, End gets float.MaxValue too, so the segment is flagged as a whole.
        /// </summary>
        public static void ToVector3(this LineSegment lineSegment,
            XnaDrawTransformation drawTransformation,
            ref Vector3 positionFrom,
            ref Vector3 positionTo)
        {
            if (lineSegment == null)
                throw new ArgumentNullException(nameof(lineSegment));
            if (drawTransformation == null)
                throw new ArgumentNullException(nameof(drawTransformation));
            lineSegment.Start.ToVector3(drawTransformation, ref positionFrom);
            lineSegment.End.ToVector3(drawTransformation, ref positionTo);
            if (positionFrom.Z >= float.MaxValue) positionTo.Z = float.MaxValue; // remove this item from the list
            else if (positionTo.Z >= float.MaxValue) positionFrom.Z = float.MaxValue; // remove this item from the list
        }


        /// <summary>
        /// Double precision variant with no flag handling. The null checks run before either end is
        /// touched.
        /// </summary>
        public static void ToVector3(this LineSegment lineSegment,
            XnaDrawTransformation drawTransformation,
            ref Math.Vector3D positionFrom,
            ref Math.Vector3D positionTo)
        {
            if (lineSegment == null)
                throw new ArgumentNullException(nameof(lineSegment));
            if (drawTransformation == null)
                throw new ArgumentNullException(nameof(drawTransformation));
            lineSegment.Start.ToVector3(drawTransformation, ref positionFrom);
            lineSegment.End.ToVector3(drawTransformation, ref positionTo);
        }


        /// <summary>
        /// The point overload checks the transformation for null on vertex A.
        /// </summary>
        public static void ToVector3(this Triangle triangle,
            XnaDrawTransformation drawTransformation,
            ref Vector3 positionA,
            ref Vector3 positionB,
            ref Vector3 positionC)
        {
            if (triangle == null)
                throw new ArgumentNullException(nameof(triangle));
            triangle.A.ToVector3(drawTransformation, ref positionA);
            triangle.B.ToVector3(drawTransformation, ref positionB);
            triangle.C.ToVector3(drawTransformation, ref positionC);
        }


        /// <summary>
        /// Each vertex takes its normal from its own point, so only vertices whose normals are
        /// partly NaN are flagged.
        /// </summary>
        public static void ToVector3(this Triangle triangle,
            XnaDrawTransformation drawTransformation, ref Vector3 positionA,
            ref Vector3 normalA, ref Vector3 positionB, ref Vector3 normalB,
            ref Vector3 positionC, ref Vector3 normalC)
        {
            if (triangle == null)
                throw new ArgumentNullException(nameof(triangle));
            triangle.A.ToVector3(drawTransformation, ref positionA, ref normalA);
            triangle.B.ToVector3(drawTransformation, ref positionB, ref normalB);
            triangle.C.ToVector3(drawTransformation, ref positionC, ref normalC);
        }


        /// <summary>
        /// One face normal is shared by all three vertices. If it is partly NaN, all three Z values
        /// are flagged and every normal becomes UnitZ.
        /// </summary>
        public static void ToVector3(this Triangle triangle,
            XnaDrawTransformation drawTransformation,
            Math.Vector3D normal,
            ref Vector3 positionA, ref Vector3 normalA, ref Vector3 positionB, ref Vector3 normalB,
            ref Vector3 positionC, ref Vector3 normalC)
        {
            if (triangle == null)
                throw new ArgumentNullException(nameof(triangle));
            triangle.A.ToVector3(drawTransformation, ref positionA);
            triangle.B.ToVector3(drawTransformation, ref positionB);
            triangle.C.ToVector3(drawTransformation, ref positionC);
            if (!normal.IsPartialNaN)
            {
                normalA.X = (float)normal.Y;
                normalA.Y = (float)normal.X;
                normalA.Z = (float)normal.Z;
                normalB = normalC = normalA;
            }
            else // remove this triangle from the list
            {
                positionA.Z = positionB.Z = positionC.Z = float.MaxValue;
                normalA = normalB = normalC = Vector3.UnitZ;
            }
        }


        /// <summary>
        /// Each vertex normal is checked on its own, so a partly NaN nB flags only positionB while
        /// A and C keep their converted values.
        /// </summary>
        public static void ToVector3(this Triangle triangle,
            XnaDrawTransformation drawTransformation,
            Math.Vector3D nA, Math.Vector3D nB, Math.Vector3D nC,
            ref Vector3 positionA, ref Vector3 normalA, ref Vector3 positionB, ref Vector3 normalB,
            ref Vector3 positionC, ref Vector3 normalC)
        {
            if (triangle == null)
                throw new ArgumentNullException(nameof(triangle));
            triangle.A.ToVector3(drawTransformation, ref positionA);
            triangle.B.ToVector3(drawTransformation, ref positionB);
            triangle.C.ToVector3(drawTransformation, ref positionC);
            if (!nA.IsPartialNaN)
            {
                normalA.X = (float)nA.Y;
                normalA.Y = (float)nA.X;
                normalA.Z = (float)nA.Z;
            }
            else // remove this triangle from the list
            {
                positionA.Z = float.MaxValue;
                normalA = Vector3.UnitZ;
            }
            if (!nB.IsPartialNaN)
            {
                normalB.X = (float)nB.Y;
                normalB.Y = (float)nB.X;
                normalB.Z = (float)nB.Z;
            }
            else // remove this triangle from the list
            {
                positionB.Z = float.MaxValue;
                normalB = Vector3.UnitZ;
            }
            if (!nC.IsPartialNaN)
            {
                normalC.X = (float)nC.Y;
                normalC.Y = (float)nC.X;
                normalC.Z = (float)nC.Z;
            }
            else // remove this triangle from the list
            {
                positionC.Z = float.MaxValue;
                normalC = Vector3.UnitZ;
            }
        }


        /// <summary>
        /// Double precision triangle variant, where a null transformation throws from the first
        /// point conversion.
        /// </summary>
        public static void ToVector3(this Triangle triangle,
            XnaDrawTransformation drawTransformation,
            ref Math.Vector3D positionA,
            ref Math.Vector3D positionB,
            ref Math.Vector3D positionC)
        {
            if (triangle == null)
                throw new ArgumentNullException(nameof(triangle));
            triangle.A.ToVector3(drawTransformation, ref positionA);
            triangle.B.ToVector3(drawTransformation, ref positionB);
            triangle.C.ToVector3(drawTransformation, ref positionC);
        }


        /// <summary>
        /// Copies the viewport's lighting switch and its camera's light intensities into the
        /// effect. Neither argument is checked for null.
        /// </summary>
        internal static void Enable(this IXnaEffectLighting effectLighting,
            IXnaRenderViewport viewport)
        {
            effectLighting.LightingEnabled = viewport.IsLightingEnabled();
            effectLighting.LightIntensity = viewport.RenderCamera
                .LightIntensity;
            effectLighting.LightIntensities = viewport.RenderCamera
                .LightIntensities;
        }


        /// <summary>
        /// Lighting is on only when the camera mode allows it and the camera is not in 2D view.
        /// </summary>
        internal static bool IsLightingEnabled(
            this IXnaRenderViewport viewport)
            => viewport.RenderCamera.CameraMode.IsLightingEnabled()
               && !viewport.RenderCamera.IsVisible2D;


        /// <summary>
        /// A null layer value defers to the camera mode, while true or false on the layer overrides
        /// it.
        /// </summary>
        internal static bool IsSolidEnabled(this XnaGeometryLayer geometryLayer,
            IXnaRenderViewport viewport)
            => geometryLayer.IsSolidEnabled ??
               viewport.RenderCamera.CameraMode.IsSolidEnabled();


        /// <summary>
        /// Uses the same layer-over-camera fallback as IsSolidEnabled, here for wireframe.
        /// </summary>
        internal static bool IsWireframeEnabled(
            this XnaGeometryLayer geometryLayer, IXnaRenderViewport viewport)
            => geometryLayer.IsWireframeEnabled ??
               viewport.RenderCamera.CameraMode.IsWireframeEnabled();


        /// <summary>
        /// Sets the camera depth offset back to zero after SetFillModeSolidDepthOffset has set it.
        /// </summary>
        internal static void ResetDepthOffset(this IXnaRenderEffect effect)
        {
            if (effect == null) throw new ArgumentNullException(nameof(effect));
            effect.Camera.DepthOffset = 0f;
        }


        /// <summary>
        /// Sets a small fixed camera depth offset of 0.000001.
        /// </summary>
        internal static void SetFillModeSolidDepthOffset(
            this IXnaRenderEffect effect)
        {
            if (effect == null) throw new ArgumentNullException(nameof(effect));
            effect.Camera.DepthOffset = 0.000001f;
        }


        /// <summary>
        /// Only a solid fill mode sets the offset. For other fill modes the offset is left as it
        /// was.
        /// </summary>
        internal static void SetFillModeSolidDepthOffset(
            this IXnaRenderEffect effect,
            RasterizerState rasterizerState)
        {
            if (effect == null) throw new ArgumentNullException(nameof(effect));
            if (rasterizerState.Description.FillMode == FillMode.Solid)
                effect.SetFillModeSolidDepthOffset();
        }


        /// <summary>
        /// The pattern length sits in the bits from 27 upward, so 0x40000000 &gt;&gt; 27 gives 8.
        /// The shift keeps the sign, so a pattern with bit 31 set gives a negative length.
        /// </summary>
        internal static int StrokePatternLength(this int strokePattern)
            => strokePattern >> 27;


        /// <summary>
        /// Gives the inverse of the texture width in screen pixels: width 256 with PixelScale 2
        /// gives 1/512. A zero product gives positive infinity.
        /// </summary>
        internal static float ToTextureScale(this Texture2D texture,
            IXnaRenderViewport viewport)
            => 1.0f/(texture.Width*viewport.RenderCamera.PixelScale);


        /// <summary>
        /// Returns the color with its RGB channels scaled by alpha.
        /// </summary>
        private static Color PreMultiply(byte r, byte g, byte b, byte a)
        {
            // Opaque colors keep their bytes unchanged.
            if (a == byte.MaxValue)
                return new Color(r, g, b, a);
            // Fully transparent colors collapse to transparent black.
            if (a == byte.MinValue)
                return new Color(byte.MinValue, byte.MinValue,
                    byte.MinValue, byte.MinValue);
            // m folds the alpha fraction and the byte-to-unit scale together. For a = 128, a1 is
            // about 0.502, so r = 200 becomes 200 * 0.502 / 255, about 0.394, which fits the 0 to
            // 1 range of the float constructor.
            float a1 = a/(float)byte.MaxValue, m = a1/byte.MaxValue;
            return new Color(r*m, g*m, b*m, a1);
        }
    }
}
