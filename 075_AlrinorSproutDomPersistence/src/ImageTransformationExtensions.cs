/*
 * Converts the affine coefficients of an image transformation into shift, skew and scale values
 * expressed in a local grid or in WGS84 degrees, then adjusts the shift by an origin offset.
 * TryGetImageTransformationParameters is the entry point: it pulls the coefficients through the
 * Imaging extension, divides scale by the sampling rate and picks a path from its crs argument.
 * The local grid path converts only the shift, as a single point. The WGS84 path turns the
 * coefficients into three control points, converts each through the provider and solves them back
 * through an inverted pixel matrix. Both paths end in CalculateShift, and each public method sets
 * its outputs to NaN first, so a false return leaves them NaN.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// 提供<see cref="IImageTransformation"/>的扩展方法。
    /// </summary>
    public static class ImageTransformationExtensions
    {
        #region Public Methods

        /// <summary>
        /// 尝试提取图像投影变换实际参数。
        /// </summary>
        /// <param name="imageTransformation">图像投影变换矩阵对象<see cref="IImageTransformation"/>。</param>
        /// <param name="transformationSetProvider">坐标系变换集合提供器<see cref="ITransformationSetProvider"/>。</param>
        /// <param name="shift">平移。</param>
        /// <param name="skew">偏斜。</param>
        /// <param name="scale">比例。</param>
        /// <param name="originOffset">坐标偏移。</param>
        /// <param name="calculatedShift">计算出的图像投影变换平移实际值。</param>
        /// <param name="calculatedSkew">计算出的图像投影变换偏斜实际值。</param>
        /// <param name="calculatedScale">计算出的图像投影变换比例实际值。</param>
        /// <returns><c>true</c>参数提取成功,否则<c>false</c>。</returns>
        /// <exception cref="ArgumentNullException">imageTransformation为空时抛出。</exception>
        public static bool TryGetAffineParametersLocalGrid(
            this IImageTransformation imageTransformation,
            ITransformationSetProvider transformationSetProvider,
            Vector2D shift,
            Vector2D skew,
            Vector2D scale,
            double originOffset,
            out Vector2D calculatedShift,
            out Vector2D calculatedSkew,
            out Vector2D calculatedScale)
        {
            calculatedShift = Vector2D.NaN;
            calculatedSkew = Vector2D.NaN;
            calculatedScale = Vector2D.NaN;

            if (imageTransformation == null)
            {
                throw new ArgumentNullException(AppResources.SR_PARAM_NULL_ERROR);
            }

            // A NaN in any component of any input ends the method here, before the provider is
            // used, so the outputs stay NaN.
            if (shift.IsPartialNaN || skew.IsPartialNaN || scale.IsPartialNaN)
            {
                return false;
            }

            // temp is a working copy of the shift; it is replaced by the converted position when
            // the CRS is not a local grid, while shift itself is kept as given.
            var temp = new Vector2D(shift.X, shift.Y);

            // This check uses the transformation's own CRS. When that CRS already is a local grid,
            // the shift is used as is, and a null provider is accepted because only this branch
            // needs it.
            if (!imageTransformation.CRS.IsLocalGrid())
            {
                //像素坐标系原点偏移
                // A position holds the north-south value in X and the east-west value in Y, so
                // the east-west shift temp.X goes into the second slot.
                IPosition position = new Position(temp.Y, temp.X, double.NaN, DimensionKind.XY);
                position.CRS = imageTransformation.CRS;
                Position pixelPosition = position as Position;

                //坐标系转换集合提供器
                if (transformationSetProvider != null)
                {
                    // Convert returns a result holding several target positions; only its local
                    // grid one is read here.
                    position = transformationSetProvider.Convert(null, pixelPosition).LocalGridPosition;
                }
                else
                {
                    return false;
                }

                // Without a local grid position the shift cannot be expressed in the local grid,
                // so extraction fails.
                if (position == null) return false;

                // The converted position's Y is the east-west value that belongs in temp.X, and
                // its X is the north-south value for temp.Y.
                temp.X = position.GetY();
                temp.Y = position.GetX();
            }

            // Only the shift changes coordinate system; scale and skew are returned exactly as
            // passed in.
            calculatedScale = scale;
            calculatedSkew = skew;
            CalculateShift(temp.X, temp.Y, scale.X, scale.Y, skew.X, skew.Y, originOffset, out calculatedShift);
            return true;
        }

        /// <summary>
        /// 尝试提取基于WGS84椭球坐标下的图像投影变换实际参数。
        /// </summary>
        /// <param name="imageTransformation">图像投影变换矩阵对象<see cref="IImageTransformation"/>。</param>
        /// <param name="transformationSetProvider">坐标系变换集合提供器<see cref="ITransformationSetProvider"/>。</param>
        /// <param name="imageWidth">当前图片的尺寸Width。</param>
        /// <param name="imageHeight">当前图片的尺寸Height。</param>
        /// <param name="shift">平移。</param>
        /// <param name="skew">偏斜。</param>
        /// <param name="scale">比例。</param>
        /// <param name="originOffset">坐标偏移。</param>
        /// <param name="calculatedShift">计算出的图像投影变换平移实际值。</param>
        /// <param name="calculatedSkew">计算出的图像投影变换偏斜实际值。</param>
        /// <param name="calculatedScale">计算出的图像投影变换比例实际值。</param>
        /// <returns><c>true</c>参数提取成功,否则<c>false</c>。</returns>
        /// <exception cref="ArgumentNullException">imageTransformation和transformationSetProvider为空时抛出。</exception>
        public static bool TryGetAffineParametersWgs84(
            this IImageTransformation imageTransformation,
            ITransformationSetProvider transformationSetProvider,
            int imageWidth,
            int imageHeight,
            Vector2D shift,
            Vector2D skew,
            Vector2D scale,
            double originOffset,
            out Vector2D calculatedShift,
            out Vector2D calculatedSkew,
            out Vector2D calculatedScale)
        {
            calculatedShift = Vector2D.NaN;
            calculatedSkew = Vector2D.NaN;
            calculatedScale = Vector2D.NaN;

            if (imageTransformation == null)
            {
                throw new ArgumentNullException(AppResources.SR_PARAM_NULL_ERROR);
            }

            // Unlike the local grid method, this one always needs the provider, so null throws
            // here instead of returning false.
            if (transformationSetProvider == null)
            {
                throw new ArgumentNullException(AppResources.SR_PARAM_NULL_ERROR);
            }

            // The pixel matrix below has determinant imageWidth × imageHeight, so a zero size
            // would make it impossible to invert.
            if (imageWidth <= 0 || imageHeight <= 0)
            {
                return false;
            }

            if (shift.IsPartialNaN || skew.IsPartialNaN || scale.IsPartialNaN)
            {
                return false;
            }

            //像素坐标 x y 1
            var pointTransform = new Matrix3D(1, 1, 1, 0, imageWidth, 0, 0, 0, imageHeight);

            //回算后的南北比、偏斜、平移量
            var afCalcValue = new Vector3D(shift.Y, skew.Y, scale.Y);

            //回算后的东西比、偏斜、平移量
            var afCoorValue = new Vector3D(shift.X, scale.X, skew.X);

            //逆向变换矩阵
            var matrixInverse = Matrix3D.Invert(pointTransform);

            // 回算
            List<IPosition> ccsValues = RecalculateControlPointsWgs84EllipsoidalDegrees(
                imageTransformation, transformationSetProvider, afCoorValue, afCalcValue, pointTransform);

            //2d坐标系下的南北比、偏斜、平移量
            var newAfCalcValue = new Vector3D(ccsValues[0].Y, ccsValues[1].Y, ccsValues[2].Y);

            //2d坐标系下的东西比、偏斜、平移量
            var newAfCoorValue = new Vector3D(ccsValues[0].X, ccsValues[1].X, ccsValues[2].X);

            //通过逆向变换矩阵求出平移量
            afCoorValue = Vector3D.Transform(newAfCalcValue, matrixInverse);

            //通过逆向变换矩阵求出平移量
            afCalcValue = Vector3D.Transform(newAfCoorValue, matrixInverse);

            // afCoorValue now holds the east-west triple (shift, scale, skew) and afCalcValue the
            // north-south triple (shift, skew, scale). The converted positions carry latitude in X
            // and longitude in Y, which is why the Y column fed the east-west triple. Each triple
            // keeps the component order it was built with, so .Y and .Z map to scale and skew in
            // opposite order for the two axes.
            double realXShift = afCoorValue.X;
            // scale and skew are value copies, because Vector2D is a struct, so writing their
            // fields changes only this method's copies.
            scale.X = afCoorValue.Y;
            skew.X = afCoorValue.Z;

            double realYShift = afCalcValue.X;
            skew.Y = afCalcValue.Y;
            scale.Y = afCalcValue.Z;

            calculatedSkew = skew;
            calculatedScale = scale;
            // The solved shift, now in degrees, gets the same origin offset adjustment as in the
            // local grid path.
            CalculateShift(realXShift, realYShift, scale.X, scale.Y, skew.X, skew.Y, originOffset, out calculatedShift);
            return true;
        }

        /// <summary>
        /// 尝试提取图像投影变换实际参数。
        /// </summary>
        /// <param name="imageTransformation">图像投影变换矩阵对象<see cref="IImageTransformation"/>。</param>
        /// <param name="transformationSetProvider">坐标系变换集合提供器<see cref="ITransformationSetProvider"/>。</param>
        /// <param name="crs">坐标系<see cref="ICoordinateReferenceSystem"/>。</param>
        /// <param name="image">当前图片<see cref="IImage"/>。</param>
        /// <param name="originOffset">坐标偏移。</param>
        /// <param name="samplingRate">当前缩放比。</param>
        /// <param name="calculatedShift">计算出的图像投影变换平移实际值。</param>
        /// <param name="calculatedSkew">计算出的图像投影变换偏斜实际值。</param>
        /// <param name="calculatedScale">计算出的图像投影变换比例实际值。</param>
        /// <returns><c>true</c>参数提取成功,否则<c>false</c>。</returns>
        /// <exception cref="ArgumentNullException">imageTransformation、transformationSetProvider或image为空时抛出。</exception>
        public static bool TryGetImageTransformationParameters(
            this IImageTransformation imageTransformation,
            ITransformationSetProvider transformationSetProvider,
            ICoordinateReferenceSystem crs,
            IImage image,
            double originOffset,
            double samplingRate,
            out Vector2D calculatedShift,
            out Vector2D calculatedSkew,
            out Vector2D calculatedScale)
        {
            calculatedShift = Vector2D.NaN;
            calculatedSkew = Vector2D.NaN;
            calculatedScale = Vector2D.NaN;
            //image用于解决从dom加载图像在进行像素栅格偏移时图像的宽、高影响量
            //可以传入一个空的image对象
            if (imageTransformation == null)
            {
                throw new ArgumentNullException(AppResources.SR_PARAM_NULL_ERROR);
            }

            if (transformationSetProvider == null)
            {
                throw new ArgumentNullException(AppResources.SR_PARAM_NULL_ERROR);
            }

            if (image == null)
            {
                throw new ArgumentNullException(AppResources.SR_PARAM_NULL_ERROR);
            }

            Vector2D shift;
            Vector2D skew;
            Vector2D scale;
            //提取仿射变换系数
            if (!Alrinor.Sprout.Dom.Imaging.ImageTransformationExtensions.TryGetAffineParameters(imageTransformation, out shift, out skew, out scale))
            {
                // If the coefficients cannot be extracted, the method returns false and the
                // outputs stay NaN.
                return false;
            }
            // Only scale is divided by the sampling rate. For example, 0.5 at a rate of 2 becomes
            // 0.25, while skew and shift are kept. A rate of zero yields infinite components, or
            // NaN where the scale was zero.
            scale.X /= samplingRate;
            scale.Y /= samplingRate;

            // The path is chosen by the crs argument, and a null crs counts as a local grid.
            // Inside, the local grid method decides on conversion by the transformation's own CRS.
            if (crs == null || crs.IsLocalGrid())
            {
                // Skew and scale go into each other's slots, and the outputs are bound in swapped
                // order too, so each value comes back in the right variable. The shift is
                // unaffected because CalculateShift only adds scale and skew together.
                if (TryGetAffineParametersLocalGrid(imageTransformation, transformationSetProvider,
                              shift, scale, skew, originOffset, out calculatedShift, out calculatedScale, out calculatedSkew))
                {
                    return true;
                }

                return false;
            }

            if (crs.IsWGS84Ellipsoidal())
            {
                // The image width and height fix where the three control points sit in pixel
                // space.
                if (TryGetAffineParametersWgs84(imageTransformation, transformationSetProvider, image.Width, image.Height,
                                                shift, skew, scale, originOffset, out calculatedShift, out calculatedSkew, out calculatedScale))
                {
                    return true;
                }
                return false;
            }

            // A CRS that is neither a local grid nor WGS84 ellipsoidal reaches this point and
            // returns true with all three outputs still NaN.
            return true;
        }

        #endregion Public Methods

        #region Private Method

        /// <summary>
        /// Each axis adds originOffset times the sum of its scale and skew to the real shift. For
        /// example, scaleX 2, skewX 0.5, offset 0.5 and real shift 100 give 100 + 1 + 0.25 =
        /// 101.25.
        /// </summary>
        private static void CalculateShift(double realShiftX, double realShiftY,
                                           double scaleX, double scaleY,
                                           double skewX, double skewY,
                                           double originOffset,
                                           out Vector2D shift)
        {
            shift.X = scaleX * originOffset + skewX * originOffset + realShiftX;
            shift.Y = skewY * originOffset + scaleY * originOffset + realShiftY;
        }

        /// <summary>
        /// 回算控制点WGS84经纬度坐标。
        /// </summary>
        /// <param name="imageTransformation">影像变换矩阵。</param>
        /// <param name="transformationSetProvider">提供坐标系转换。</param>
        /// <param name="affineA">仿射变换系数。</param>
        /// <param name="affineB">仿射变换系数。</param>
        /// <param name="m">将控制点像素坐标转换为控制点经纬度坐标的变换矩阵。</param>
        /// <returns>回算出的控制点坐标。</returns>
        private static List<IPosition> RecalculateControlPointsWgs84EllipsoidalDegrees(
            IImageTransformation imageTransformation, ITransformationSetProvider transformationSetProvider,
            Vector3D affineA, Vector3D affineB, Matrix3D m)
        {
            // m turns each coefficient triple into one coordinate for each of the three control
            // points. affA holds the east-west values and affB the north-south ones, one component
            // per point.
            var affA = Vector3D.Transform(affineA, m);
            var affB = Vector3D.Transform(affineB, m);

            // The first constructor argument takes the north-south value (affineB) and the second
            // the east-west value (affineA), as positions hold northing or latitude in X. Each
            // point is tagged with the image's CRS so the provider knows its source system.
            IList<Position> controlPoints = new List<Position>{new Position(affB.X, affA.X, double.NaN, DimensionKind.XY)
                                                                                  {CRS = imageTransformation.CRS},
                                                               new Position(affB.Y, affA.Y, double.NaN, DimensionKind.XY)
                                                                                  {CRS = imageTransformation.CRS},
                                                               new Position(affB.Z, affA.Z, double.NaN, DimensionKind.XY)
                                                                                  {CRS = imageTransformation.CRS}};
            // Three control points always produce three results, which the caller reads at indexes
            // 0, 1 and 2.
            return controlPoints.Select(x =>
            {
                IPosition ipos = transformationSetProvider.Convert(null, x)
                                                          .WGS84EllipsoidalPosition;

                // Multiplying by 180/π turns the radian values into degrees, so π/2 becomes 90.
                // The position object returned by the provider is changed in place.
                ipos.X *= 180.0 / System.Math.PI;
                ipos.Y *= 180.0 / System.Math.PI;
                return ipos;
            }).ToList();
        }

        #endregion Private Method
    }
}
