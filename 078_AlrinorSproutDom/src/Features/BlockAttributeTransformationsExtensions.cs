/*
 * Turns a block's attribute-driven transformation settings into numbers for one code instance.
 * Scale, rotation and shift are each read per axis from numeric attributes, and a NaN result is
 * treated as a missing value. GetScale falls back to per-axis defaults and divides by a reference
 * length, while rotation and shift fall back to zero. GetTransformationMatrix calls all three and
 * combines them into one matrix in a fixed order. Every attribute read goes through
 * CodeInstance.GetNumericAttributeValue with the same code and instance.
 */
using System;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Features
{

    public static class BlockAttributeTransformationsExtensions
    {
        /// <summary>
        /// Resolves each axis separately. An attribute value that is not NaN wins. Otherwise a
        /// non-NaN DefaultScaling component is used. Failing both, the axis keeps the
        /// ScalingReferenceLength component. The result is the converted length divided by the
        /// reference length, or Vector3D.One when that cannot be used.
        /// </summary>
        public static Vector3D GetScale(this IBlockAttributeTransformations attributeTransformations, ICode code, ICodeInstance codeInstance)
        {
            // Seeding with the reference length means an axis with neither a usable attribute nor
            // a default keeps the reference-length component.
            var scale = attributeTransformations.ScalingReferenceLength;

            // Becomes true once any axis takes a value from an attribute or a default. If it stays
            // false, the method returns Vector3D.One even when the division below is valid.
            bool referenceLengthNotNan = false;

            if (attributeTransformations.ScalingAttributeX != null)
            {
                var xScale = CodeInstance.GetNumericAttributeValue(attributeTransformations.ScalingAttributeX, code, codeInstance);
                // An attribute that is set but yields NaN falls back to the default in the same
                // way as an attribute that is not set.
                if (double.IsNaN(xScale))
                {
                    if (!double.IsNaN(attributeTransformations.DefaultScaling.X))
                    {
                        scale.X = attributeTransformations.DefaultScaling.X;
                        referenceLengthNotNan = true;
                    }
                }
                else
                {
                    scale.X = xScale;
                    referenceLengthNotNan = true;
                }
            }
            else if (!double.IsNaN(attributeTransformations.DefaultScaling.X))
            {
                scale.X = attributeTransformations.DefaultScaling.X;
                referenceLengthNotNan = true;
            }

            if (attributeTransformations.ScalingAttributeY != null)
            {
                var yScale = CodeInstance.GetNumericAttributeValue(attributeTransformations.ScalingAttributeY, code, codeInstance);
                if (double.IsNaN(yScale))
                {
                    if (!double.IsNaN(attributeTransformations.DefaultScaling.Y))
                    {
                        scale.Y = attributeTransformations.DefaultScaling.Y;
                        referenceLengthNotNan = true;
                    }
                }
                else
                {
                    scale.Y = yScale;
                    referenceLengthNotNan = true;
                }
            }
            else if (!double.IsNaN(attributeTransformations.DefaultScaling.Y))
            {
                scale.Y = attributeTransformations.DefaultScaling.Y;
                referenceLengthNotNan = true;
            }
            if (attributeTransformations.ScalingAttributeZ != null)
            {
                var zScale = CodeInstance.GetNumericAttributeValue(attributeTransformations.ScalingAttributeZ, code, codeInstance);
                if (double.IsNaN(zScale))
                {
                    if (!double.IsNaN(attributeTransformations.DefaultScaling.Z))
                    {
                        scale.Z = attributeTransformations.DefaultScaling.Z;
                        referenceLengthNotNan = true;
                    }
                }
                else
                {
                    scale.Z = zScale;
                    referenceLengthNotNan = true;
                }
            }
            else if (!double.IsNaN(attributeTransformations.DefaultScaling.Z))
            {
                scale.Z = attributeTransformations.DefaultScaling.Z;
                referenceLengthNotNan = true;
            }

            // Each component is passed through Distance.ToValue with the block's DistanceUnit
            // before the division. This includes components still holding the reference length, so
            // such an axis gives a ratio of 1 only when the conversion leaves it unchanged.
            var x = Distance.ToValue(scale.X, attributeTransformations.DistanceUnit);
            var y = Distance.ToValue(scale.Y, attributeTransformations.DistanceUnit);
            var z = Distance.ToValue(scale.Z, attributeTransformations.DistanceUnit);

            // Example: with a reference length of 2 on each axis, an X attribute of 4, no other
            // attributes or defaults, and a conversion that leaves values unchanged, scale is (4,
            // 2, 2) and the factor is (2, 1, 1).
            var factor = new Vector3D(x, y, z) / attributeTransformations.ScalingReferenceLength;

            // Any NaN component in the factor, or no resolved axis, yields the neutral scale (1,
            // 1, 1) instead of a partial result.
            if (!factor.IsPartialNaN && referenceLengthNotNan)
            {
                return factor;
            }
            
            return Vector3D.One;
        }

        /// <summary>
        /// Each axis whose attribute is unset or yields NaN stays at 0. There is no default
        /// fallback here, unlike GetScale.
        /// </summary>
        public static Vector3D GetRotation(this IBlockAttributeTransformations attributeTransformations, ICode code, ICodeInstance codeInstance)
        {
            var rot = Vector3D.Zero;

            if (attributeTransformations.RotationAttributeX != null)
            {
                var rotX = CodeInstance.GetNumericAttributeValue(attributeTransformations.RotationAttributeX, code, codeInstance);

                if (!double.IsNaN(rotX))
                {
                    rot.X = rotX;
                }
            }

            if (attributeTransformations.RotationAttributeY != null)
            {
                var rotY = CodeInstance.GetNumericAttributeValue(attributeTransformations.RotationAttributeY, code, codeInstance);

                if (!double.IsNaN(rotY))
                {
                    rot.Y = rotY;
                }
            }

            if (attributeTransformations.RotationAttributeZ != null)
            {
                var rotZ = CodeInstance.GetNumericAttributeValue(attributeTransformations.RotationAttributeZ, code, codeInstance);

                if (!double.IsNaN(rotZ))
                {
                    rot.Z = rotZ;
                }
            }

            return rot;
        }


        /// <summary>
        /// Has the same per-axis rules as GetRotation: an unset or NaN attribute leaves that
        /// component at 0. The values are used as given, with no unit conversion.
        /// </summary>
        public static Vector3D GetShift(this IBlockAttributeTransformations attributeTransformations, ICode code, ICodeInstance codeInstance)
        {
            var shift = Vector3D.Zero;

            if (attributeTransformations.ShiftAttributeX != null)
            {
                var shiftX = CodeInstance.GetNumericAttributeValue(attributeTransformations.ShiftAttributeX, code, codeInstance);

                if (!double.IsNaN(shiftX))
                {
                    shift.X = shiftX;
                }
            }

            if (attributeTransformations.ShiftAttributeY != null)
            {
                var shiftY = CodeInstance.GetNumericAttributeValue(attributeTransformations.ShiftAttributeY, code, codeInstance);

                if (!double.IsNaN(shiftY))
                {
                    shift.Y = shiftY;
                }
            }

            if (attributeTransformations.ShiftAttributeZ != null)
            {
                var shiftZ = CodeInstance.GetNumericAttributeValue(attributeTransformations.ShiftAttributeZ, code, codeInstance);

                if (!double.IsNaN(shiftZ))
                {
                    shift.Z = shiftZ;
                }
            }

            return shift;
        }

        /// <summary>
        /// Each factor is multiplied in as the right operand, in this order: scale, then rotation
        /// about X, Y, Z, then translation. Reordering these steps changes the result, since matrix
        /// products do not commute.
        /// </summary>
        public static Matrix4D GetTransformationMatrix(this IBlockAttributeTransformations attributeTransformations, ICode code, ICodeInstance codeInstance)
        {
            var scaleMatrix = Matrix4D.Identity;

            var scale = attributeTransformations.GetScale(code, codeInstance);

            // This is an exact comparison. A scale only nearly equal to One still builds a scale
            // matrix.
            if (!scale.Equals(Vector3D.One))
            {
                scaleMatrix = Matrix4D.CreateScale(scale);
            }

            var shift = attributeTransformations.GetShift(code, codeInstance);
            var rot = attributeTransformations.GetRotation(code, codeInstance);

            var transformationMatrix = Matrix4D.Identity;

            transformationMatrix = Matrix4D.Multiply(transformationMatrix, scaleMatrix);

            // Angles within MathPrecision's tolerance of zero are skipped, so they contribute no
            // rotation.
            if (!MathPrecision.AlmostZero(rot.X))
            {
                var rotXMatrix = Matrix4D.CreateRotationX(rot.X);
                transformationMatrix = Matrix4D.Multiply(transformationMatrix, rotXMatrix);
            }

            if (!MathPrecision.AlmostZero(rot.Y))
            {
                var rotYMatrix = Matrix4D.CreateRotationY(rot.Y);
                transformationMatrix = Matrix4D.Multiply(transformationMatrix, rotYMatrix);
            }

            if (!MathPrecision.AlmostZero(rot.Z))
            {
                var rotZMatrix = Matrix4D.CreateRotationZ(rot.Z);
                transformationMatrix = Matrix4D.Multiply(transformationMatrix, rotZMatrix);
            }

            // Tests the whole shift vector's length, so a translation is added only when the
            // combined offset is not almost zero.
            if (!MathPrecision.AlmostZero(shift.Length()))
            {
                var translationMatrix = Matrix4D.CreateTranslation(shift);
                transformationMatrix = Matrix4D.Multiply(transformationMatrix, translationMatrix);
            }

            return transformationMatrix;
        }



    }

}
