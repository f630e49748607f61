/*
 * Evaluates a 2D Helmert transformation of X and Y, with a separate height shift on Z, from seven
 * parameters held in one unmanaged block that the constructor allocates. Both directions first
 * check for disposal and then read that block. The block is freed only through delete, and the
 * finalizer routes to Dispose(false).
 */
using System;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.CoordinateSystems.Native;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// The evaluator's members that ran in the native engine: a 2D Helmert transformation (rotation and scale about the
    /// rotation origin, then the shift) of X and Y, and the height shift added to Z.
    /// </summary>
    public sealed unsafe partial class HelmertXYHEvaluator
    {
        public HelmertXYHEvaluator(IHelmertXYH helmertXYH)
        {
            if (helmertXYH == null)
            {
                throw new ArgumentNullException(nameof(helmertXYH));
            }
            // The block comes from unmanaged memory that the garbage collector never reclaims, so
            // it stays allocated until delete frees it.
            this.trfXYH = (NativeTrfXyh*)Marshal.AllocHGlobal(sizeof(NativeTrfXyh));
            *this.trfXYH = new NativeTrfXyh
            {
                OriginX = ValueOr(helmertXYH.RotationOrigin.X, 0.0),
                OriginY = ValueOr(helmertXYH.RotationOrigin.Y, 0.0),
                ShiftX = ValueOr(helmertXYH.Shift.X, 0.0),
                ShiftY = ValueOr(helmertXYH.Shift.Y, 0.0),
                Rotation = ValueOr(helmertXYH.Rotation, 0.0),
                Scale = ValueOr(helmertXYH.Scale, 1.0),
                HeightShift = ValueOr(helmertXYH.HeightShift, 0.0)
            };
        }

        ~HelmertXYHEvaluator()
        {
            this.Dispose(false);
        }

        public void ApplyForward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ)
        {
            // Rejects a disposed evaluator before the pointer is dereferenced.
            this.ThrowIfDisposed();
            NativeTrfXyh trf = *this.trfXYH;
            double dx = inputX - trf.OriginX, dy = inputY - trf.OriginY;
            // Scale is folded into the rotation terms. Example: rotation π/2, scale 2, origin
            // (0,0) and shift (10,0) give cos 0 and sin 2, so (1,0) maps to (10,2).
            double cos = System.Math.Cos(trf.Rotation) * trf.Scale, sin = System.Math.Sin(trf.Rotation) * trf.Scale;
            outputX = trf.OriginX + trf.ShiftX + cos * dx - sin * dy;
            outputY = trf.OriginY + trf.ShiftY + sin * dx + cos * dy;
            outputZ = inputZ + trf.HeightShift;
        }

        public void ApplyBackward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ)
        {
            this.ThrowIfDisposed();
            NativeTrfXyh trf = *this.trfXYH;
            // Reverses the forward order: the shift comes off first, then the point is rotated by
            // the negative angle and the scale is divided out. The example above maps (10,2) back
            // to (1,0). A scale of zero makes the X and Y outputs infinite or NaN.
            double dx = inputX - trf.OriginX - trf.ShiftX, dy = inputY - trf.OriginY - trf.ShiftY;
            double cos = System.Math.Cos(trf.Rotation) / trf.Scale, sin = System.Math.Sin(trf.Rotation) / trf.Scale;
            outputX = trf.OriginX + cos * dx + sin * dy;
            outputY = trf.OriginY - sin * dx + cos * dy;
            outputZ = inputZ - trf.HeightShift;
        }

        /// <summary>
        /// NaN marks an unset parameter, and each fallback is the identity value, so an unset scale
        /// becomes 1, not 0. Only NaN triggers the fallback; infinities pass through.
        /// </summary>
        private static double ValueOr(double value, double fallback)
        {
            return double.IsNaN(value) ? fallback : value;
        }

        private static void delete(NativeTrfXyh* trf)
        {
            Marshal.FreeHGlobal((IntPtr)trf);
        }
    }
}
