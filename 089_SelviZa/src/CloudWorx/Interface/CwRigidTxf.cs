/*
 * Carries a rigid transform across the COM boundary as a read-only translation and rotation
 * quaternion. Composition and inversion convert to the linear-algebra transform through CwConvert,
 * do the work there and convert the result back.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Interface
{
    /// <summary>
    /// A rigid-body transform: rotation, then translation.
    /// </summary>
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwRigidTxf
    {
        public CwRigidTxf(CwDouble3D translation, CwQuat4D rotation)
        {
            Translation = translation;
            Rotation = rotation;
        }

        public CwRigidTxf(CwRigidTxf other)
        {
            Translation = other.Translation;
            Rotation = other.Rotation;
        }

        public readonly CwDouble3D Translation;
        public readonly CwQuat4D Rotation;

        /// <summary>
        /// True unless the transform leaves every point where it is.
        /// </summary>
        public bool HasTransformation()
        {
            // Only the vector part of the rotation is tested, so with U, V and W all zero the
            // quaternion counts as no rotation whatever its S value.
            return Translation.X != 0.0 || Translation.Y != 0.0 || Translation.Z != 0.0
                || Rotation.U != 0.0 || Rotation.V != 0.0 || Rotation.W != 0.0;
        }

        public static CwRigidTxf Identity
        {
            // A new value on each read: zero translation paired with CwQuat4D.Identity.
            get { return new CwRigidTxf(new CwDouble3D(0.0, 0.0, 0.0), CwQuat4D.Identity); }
        }

        /// <summary>
        /// The transform that applies b first and then a.
        /// </summary>
        public static CwRigidTxf operator *(CwRigidTxf a, CwRigidTxf b)
        {
            // Both operands are converted, multiplied in this order and converted back. Swapping a
            // and b generally gives a different transform.
            return SelviZa.CloudWorx.CoClass.CwConvert.ToCwRidigTxf(
                SelviZa.CloudWorx.CoClass.CwConvert.FromCwRigidTxf(a) * SelviZa.CloudWorx.CoClass.CwConvert.FromCwRigidTxf(b));
        }

        public CwRigidTxf Inverse()
        {
            // Inverts through the same round trip through CwConvert and returns a new value,
            // leaving this one unchanged.
            return SelviZa.CloudWorx.CoClass.CwConvert.ToCwRidigTxf(SelviZa.CloudWorx.CoClass.CwConvert.FromCwRigidTxf(this).Inverse());
        }
    }
}
