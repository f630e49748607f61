/*
 * Holds a native transformer and runs point transforms through it. The four coordinate entry
 * points pack X, Y and Z into stack buffers and call the matching pointer-based method through the
 * Apply delegate. The native transformer is released once, under cvtSync, either on disposal or
 * from the finalizer via Dispose(false).
 */
namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using System;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using CV = NativeCoordinateTypes;

    /// <summary>
    /// The evaluator's managed members: the native transformer is built for the transformation, and the
    /// coordinate overloads hand their values to the pointer overloads.
    /// </summary>
    public sealed partial class TranformationEvaluator
    {
        public unsafe TranformationEvaluator(ITransformation transformation)
        {
            if (transformation == null)
            {
                throw new ArgumentNullException("transformation");
            }
            // cvtSync guards the native transformer for the whole life of the object, including
            // its release.
            this.cvtSync = new object();
            this.cvtTransformer = Module1.New<CV.TransformerC>();
        }

        ~TranformationEvaluator()
        {
            Dispose(false);
        }

        private unsafe void ReleaseResources()
        {
            lock (this.cvtSync)
            {
                // The disposed flag is checked under the lock, so the native transformer is
                // deleted at most once, and its pointer is nulled afterwards.
                if (!this.disposed)
                {
                    Module1.Delete(this.cvtTransformer);
                    this.cvtTransformer = null;
                    this.disposed = true;
                }
            }
        }

        /// <summary>
        /// The shape shared by the pointer-based overloads: each pointer refers to three doubles,
        /// X, Y and Z.
        /// </summary>
        private unsafe delegate void Apply(double* input, double* output);

        private unsafe void Run(Apply apply, double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ)
        {
            // These stack buffers exist only for this call, so the delegate must not hold on to
            // the pointers after it returns.
            double* input = stackalloc double[3];
            double* output = stackalloc double[3];
            input[0] = inputX;
            input[1] = inputY;
            input[2] = inputZ;
            apply(input, output);
            outputX = output[0];
            outputY = output[1];
            outputZ = output[2];
        }

        /// <summary>
        /// Overload resolution picks the pointer overload whose signature matches Apply, so these
        /// one-liners do not call themselves.
        /// </summary>
        public unsafe void ApplyForward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ) => Run(ApplyForward, inputX, inputY, inputZ, out outputX, out outputY, out outputZ);
        public unsafe void ApplyBackward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ) => Run(ApplyBackward, inputX, inputY, inputZ, out outputX, out outputY, out outputZ);
        public unsafe void Conformal3DApplyForward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ) => Run(Conformal3DApplyForward, inputX, inputY, inputZ, out outputX, out outputY, out outputZ);
        public unsafe void Conformal3DApplyBackward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ) => Run(Conformal3DApplyBackward, inputX, inputY, inputZ, out outputX, out outputY, out outputZ);
    }
}
