namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using System;
    using System.Runtime.ExceptionServices;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using CV=NativeCoordinateTypes;
    using SMI=Alrinor.Sprout.Dom;
    using NLog;

    public sealed partial class TransformationSetEvaluator : ITransformationSetEvaluator, IDisposable
    {
        /// <summary>
        /// One logger is shared by all instances of the evaluator.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Disposed flag.
        /// </summary>
        private bool disposed = false;

        //////////////////////////////////
        /// Unmanaged objects - pointers

        /// <summary>
        /// unmanaged instance of transformation converter.
        /// </summary>
        private unsafe CV.ConverterC* cvtConverter;
        /// <summary>
        /// Unmanaged transformation set.
        /// </summary>
        private unsafe CV.TransformationSetC* cvtTransformationSet;
        /// <summary>
        /// Unmanaged ellipsoid
        /// </summary>
        private unsafe CV.EllipsoidC* cvtEllipsoid;
        /// <summary>
        /// Unmanaged projection
        /// </summary>
        private unsafe CV.ProjectionC* cvtProjection;
        /// <summary>
        /// Unmanaged projection param
        /// </summary>
        private unsafe CV.ProjectionParamC* cvtProjectionParam;
        /// <summary>
        /// Unmanaged datum trf
        /// </summary>
        private unsafe CV.TransformationC* cvtDatumTrf;
        /// <summary>
        /// Unmanaged datum trf param
        /// </summary>
        private unsafe CV.TransformationParamC* cvtDatumTrfParam;
        /// <summary>
        /// Unmanaged projected trf
        /// </summary>
        private unsafe CV.TransformationC* cvtProjectedTrf;
        /// <summary>
        /// Unmanaged projected trf param
        /// </summary>
        private unsafe CV.TransformationParamC* cvtProjectedTrfParam;
        /// <summary>
        /// Unmanaged local geometry trf
        /// </summary>
        private unsafe CV.TransformationC* cvtLocalTrf;
        /// <summary>
        /// Unmanaged local geometry param
        /// </summary>
        private unsafe CV.TransformationParamC* cvtLocalTrfParam;
        /// <summary>
        /// Unmanaged Geoid grid
        /// </summary>
        private unsafe CV.GeoidModelC* cvtGeoidModel;
        /// <summary>
        /// Unmanaged Cscs grid
        /// </summary>
        private unsafe CV.CSCSModelC* cvtCscsModel;
        /// <summary>
        /// Lock
        /// </summary>
        private Object cvtSync;

        /// <summary>
        /// Disposes the instance and suppresses its finalization.
        /// </summary>
        private void DisposeFromFinalizer()
        {
            // Run the dispose method with true to indicate disposing.
            Dispose(true);

            // Request the system not to run the finalizer. Object maybe finalized or disposed.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// AreConvertableDatums
        /// </summary>
        /// <param name="sourceCRS">source CRS</param>
        /// <param name="targetCRS">target CRS</param>
        /// <returns>are convertable datums</returns>
        public unsafe bool AreConvertableDatums(SMI::ICoordinateReferenceSystem sourceCRS, SMI::ICoordinateReferenceSystem targetCRS)
        {
            // Every public entry checks the disposed flag first, so a call after Dispose throws
            // ObjectDisposedException instead of handing a released native pointer to the engine.
            ThrowIfDisposed();
            // Preconditons
            if (sourceCRS == null)
            {
                // Both reference systems are needed before any native call, because their
                // coordinate system and datum are read to build the native kinds.
                throw new ArgumentNullException("sourceCRS");
            }
            if (targetCRS == null)
            {
                throw new ArgumentNullException("targetCRS");
            }

            // NB: prevent conversion between local (projected) and projection grid (known at this level!)
            if (Module1.GetTransformationSetKind(cvtTransformationSet) == CV.TransformationSetC.KindT.iCollocation ||
                Module1.GetTransformationSetKind(cvtTransformationSet) == CV.TransformationSetC.KindT.iResiduals)
                if (targetCRS.IsLocalCartesian() || targetCRS.IsLocalEllipsoidal())
                    return false;

            // Convert the source system and datum into the unmanaged world,
            // find out its index and convert the target system and datum into the unmanaged world.
            // Again find out its index, then use the matrix to determine the convertability.

            NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT sourceSystemKind = Conversion.ToSystemKind(sourceCRS.CoordinateSystem);
            // The source and target are each reduced to a datum kind and a coordinate system kind,
            // because the native check works only on these four enum values.
            NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT sourceDatumKind = Conversion.ToDatumKind(sourceCRS.GeodeticDatum);
            NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT targetSystemKind = Conversion.ToSystemKind(targetCRS.CoordinateSystem);
            NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT targetDatumKind = Conversion.ToDatumKind(targetCRS.GeodeticDatum);

            // The native converter decides convertibility from the two datum and system pairs; the
            // result is returned as is.
            return Module1.AreDatumAndCoordSystemEqual(cvtConverter, sourceDatumKind, sourceSystemKind, targetDatumKind, targetSystemKind);
        }
        /// <summary>
        /// TryCalculateUndulation
        /// </summary>
        /// <param name="position">position</param>
        /// <returns>are calculated undulation</returns>
        public bool TryCalculateUndulation(ref SMI::IPosition position)
        {
            // The position's undulation is set only when the calculation succeeds; on failure the
            // position is left unchanged and false is returned.
            double undulation;
            if (TryCalculateUndulation(position, out undulation))
            {
                position.Undulation = undulation;
                return true;
            }
            return false;
        }
        /// <summary>
        /// TransformWGS84CartesianToLocalMathGrid
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        internal unsafe void TransformWGS84CartesianToLocalMathGrid(double* input,
                        ref bool isOrthoHeight,
                        ref double undulation,
                        ref bool isValidUndulation,
                        double* output)
        {
            // The output pointer is not checked here; the caller must supply a buffer the native
            // conversion can write to.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            // The ref values are copied into locals so that the native call under the lock never
            // works on the caller's variables directly.
            bool orthoHeight = isOrthoHeight;
            // The native call takes the undulation in single precision, so the value is narrowed
            // before the call; 47.123456789 becomes about 47.12346.
            float singleUndulation = (float)undulation;
            bool validUndulation = isValidUndulation;
            // The native converter is shared by all callers of this instance, so each conversion
            // runs under the one lock.
            lock (cvtSync)
            {
                Module1.ConvertCoordinateWithMarshalD(cvtConverter, input,
                                    orthoHeight,
                                    singleUndulation,
                                    validUndulation,
                                    output);
            }
            // The locals go to the native call by value, so the values written back are the
            // inputs, except that the undulation now keeps only float precision.
            isOrthoHeight = orthoHeight;
            undulation = singleUndulation;
            isValidUndulation = validUndulation;
        }
        /// <summary>
        /// TransformLocalCartesianToLocalMathGrid
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        internal unsafe void TransformLocalCartesianToLocalMathGrid( double* input,
                                                            ref bool isOrthoHeight,
                                                            ref double undulation,
                                                            ref bool isValidUndulation,
                                                            double* output)
        {
            // Same contract as the WGS84 Cartesian path; only the native conversion entry differs.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            bool orthoHeight = isOrthoHeight;
            // The undulation is narrowed to float for the native call, as in the other conversions
            // to the local math grid.
            float singleUndulation = (float)undulation;
            bool validUndulation = isValidUndulation;
            lock (cvtSync)
            {
                Module1.ConvertCoordinateWithMarshalC(cvtConverter, input,
                                    orthoHeight,
                                    singleUndulation,
                                    validUndulation,
                                    output);
            }
            isOrthoHeight = orthoHeight;
            // The undulation goes back to the caller at float precision, not as the original
            // double.
            undulation = singleUndulation;
            isValidUndulation = validUndulation;
        }
        /// <summary>
        /// TransformLocalEllipsoidalToLocalMathGrid
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        internal unsafe void TransformLocalEllipsoidalToLocalMathGrid( double* input,
                                                            ref bool isOrthoHeight,
                                                            ref double undulation,
                                                            ref bool isValidUndulation,
                                                            double* output)
        {
            // Same contract as the other conversions to the local math grid; only the native
            // conversion entry differs.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            bool orthoHeight = isOrthoHeight;
            // The undulation is narrowed to float before the native call.
            float singleUndulation = (float)undulation;
            bool validUndulation = isValidUndulation;
            lock (cvtSync)
            {
                Module1.ConvertCoordinateWithMarshalB(cvtConverter, input,
                                    orthoHeight,
                                    singleUndulation,
                                    validUndulation, output);
            }
            // The undulation returns with float precision; the flags return as given.
            isOrthoHeight = orthoHeight;
            undulation = singleUndulation;
            isValidUndulation = validUndulation;
        }
        /// <summary>
        /// TransformLocalGridToLocalMathGrid
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        internal unsafe void TransformLocalGridToLocalMathGrid(
                                                            double* input,
                                                            ref bool isOrthoHeight,
                                                            ref double undulation,
                                                            ref bool isValidUndulation,
                                                            double* output)
        {
            // Same contract as the other conversions to the local math grid; this path starts from
            // local grid coordinates.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            bool orthoHeight = isOrthoHeight;
            // The undulation is narrowed to float before the native call.
            float singleUndulation = (float)undulation;
            bool validUndulation = isValidUndulation;
            lock (cvtSync)
            {
                Module1.ConvertCoordinateWithMarshal(cvtConverter, input,
                                    orthoHeight,
                                    singleUndulation,
                                    validUndulation,
                                    output);
            }
            // The undulation returns with float precision; the flags return as given.
            isOrthoHeight = orthoHeight;
            undulation = singleUndulation;
            isValidUndulation = validUndulation;
        }
        /// <summary>
        /// TransformLocalMathGridToLocalGrid
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        internal unsafe void TransformLocalMathGridToLocalGrid(double* input, double* output)
        {
            // The reverse direction carries no height or undulation state, only the input and
            // output coordinate buffers.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            // This path takes the same lock as the forward conversions, so it never runs on the
            // converter at the same time as them.
            lock (cvtSync)
            {
                Module1.ConvertToSimpleCoordinate(cvtConverter, input,
                                                        output);
            }
        }
        /// <summary>
        /// GetConverter
        /// </summary>
        /// <returns>converter</returns>
        public unsafe CV.ConverterC* GetConverter()
        {
            // The raw converter pointer is returned without a disposed check or lock; it belongs
            // to this instance and must not be used after Dispose.
            return cvtConverter;
        }
        /// <summary>
        /// AreConvertableDatums
        /// </summary>
        /// <param name="sourceDatumKind">source datum kind</param>
        /// <param name="sourceSystemKind">source system kind</param>
        /// <param name="targetDatumKind">target datum kind</param>
        /// <param name="targetSystemKind">target system kind</param>
        /// <returns>are convertable datums</returns>
        public unsafe bool AreConvertableDatums(SMI::GeodeticDatumKind sourceDatumKind,
                                        SMI::CoordinateSystemKind sourceSystemKind,
                                        SMI::GeodeticDatumKind targetDatumKind,
                                        SMI::CoordinateSystemKind targetSystemKind)
        {
            // This overload takes the kinds directly and does no null checks, because enum values
            // cannot be null.
            ThrowIfDisposed();

            // NB: prevent conversion between local (projected) and projection grid (known at this level!)
            if (Module1.GetTransformationSetKind(cvtTransformationSet) == CV.TransformationSetC.KindT.iCollocation ||
                Module1.GetTransformationSetKind(cvtTransformationSet) == CV.TransformationSetC.KindT.iResiduals)
            {
                if (targetDatumKind == SMI::GeodeticDatumKind.Local)
                {
                    if (targetSystemKind == SMI::CoordinateSystemKind.Cartesian ||
                        targetSystemKind == SMI::CoordinateSystemKind.Ellipsoidal)
                        return false;
                }
            }

            // Convert the source system and datum into the unmanaged world,
            // find out its index and convert the target system and datum into the unmanaged world.
            // Again find out its index, then use the matrix to determine the convertability.

            NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT sourceSystemKindT = Conversion.ToSystemKind(sourceSystemKind);
            // The managed enum kinds are mapped to native kinds before the matrix lookup.
            NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT sourceDatumKindT = Conversion.ToDatumKind(sourceDatumKind);
            NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT targetSystemKindT = Conversion.ToSystemKind(targetSystemKind);
            NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT targetDatumKindT = Conversion.ToDatumKind(targetDatumKind);
            return Module1.AreDatumAndCoordSystemEqual(cvtConverter, sourceDatumKindT, sourceSystemKindT, targetDatumKindT, targetSystemKindT);
        }

        /// <summary>
        /// Throw if the instance of the object is disposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            // Only the flag is tested here, with no lock, so disposal running at the same time as
            // a call is not guarded by this check alone.
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }
        /// <summary>
        /// Releases the resources of the instance.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Disposing releases the native resources through ReleaseResources.
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                // The finalizer path also ends in Dispose(true) through DisposeFromFinalizer, so
                // native resources are released either way.
                DisposeFromFinalizer();
            }
        }
        /// <summary>
        /// Public implementation of the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Dispose internals
            Dispose(true);
            // Request the system not to run the finalizer. Thread safe operation.
            GC.SuppressFinalize(this);
        }
    }
    public sealed partial class TranformationEvaluator: ITranformationEvaluator, IDisposable
    {
        #region Internals and members

        /// <summary>
        /// One logger is shared by all instances of the transformation evaluator.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Disposed flag.
        /// </summary>
        private bool disposed = false;


        //////////////////////////////////
        /// Unmanaged objects - pointers

        /// <summary>
        /// unmanaged instance of transformer.
        /// </summary>
        private unsafe CV.TransformerC* cvtTransformer;
        /// <summary>
        /// pointer to unmanaged instance of transformation.
        /// </summary>
        private unsafe CV.TransformationC* cvtTransformation;
        /// <summary>
        /// pointer to unmanaged instance of
        /// transformation parameters
        /// </summary>
        private unsafe CV.TransformationParamC* cvtTransformationParam;

        /// <summary>
        /// Lock
        /// </summary>
        private Object cvtSync;

  
        #endregion
        #region Public and internal methods .ctor() and dispose


        /// <summary>
        /// Disposes the instance and suppresses its finalization.
        /// </summary>
        private void DisposeFromFinalizer()
        {
            // Run the dispose method with true to indicate disposing.
            Dispose(true);

            // Request the system not to run the finalizer. Object maybe finalized or disposed.
            GC.SuppressFinalize(this);
        }


        #endregion
        #region Public methods ApplyForward, ApplyForwardWithResidualDistribution, ApplyBackward and ApplyBackwardWithResidualDistribution
        /// <summary>
        /// ApplyForward
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void ApplyForward(double* input, double* output)
        {
            // Each apply method checks the disposed state, then both buffers, then calls the
            // native transformer under the lock.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            // Unlike the coordinate system conversions, the apply methods also reject a null
            // output buffer.
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            // The native transformer is shared, so forward and backward calls on one instance run
            // one at a time.
            lock (cvtSync)
            {
                Module1.ApplyTransformerAlt(cvtTransformer, input, output);
            }
        }
        /// <summary>
        /// ApplyForwardResidualDistribution
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void ApplyForwardWithResidualDistribution(double* input,
                                                        CV.ResidualDistributionC* residDist,
                                                        double* output)
        {
            // The residual distribution pointer is passed through without a null check; its
            // handling is left to the native call.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            // Residual distribution runs under the same lock as the plain transforms.
            lock (cvtSync)
            {
                Module1.ApplyTransformerResidualsAlt(cvtTransformer, input, residDist, output);
            }
        }
        /// <summary>
        /// ApplyBackward
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void ApplyBackward(double* input, double* output)
        {
            // Backward uses its own native entry; the buffers must match the layout that entry
            // expects.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            lock (cvtSync)
            {
                Module1.ApplyTransformerSimple(cvtTransformer, input, output);
            }
        }
        /// <summary>
        /// ApplyBackwardWithResidualDistribution
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void ApplyBackwardWithResidualDistribution(double* input,
                                                                CV.ResidualDistributionC* residDist,
                                                                double* output)
        {
            // The residual distribution pointer is not checked here and goes to the native call
            // unchanged.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            lock (cvtSync)
            {
                Module1.ApplyTransformerWithDistribution(cvtTransformer, input, residDist, output);
            }
        }
        /// <summary>
        /// Conformal3DApplyForward
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void Conformal3DApplyForward(double* input, double* output)
        {
            // The conformal 3D variants use different native entries from the plain apply methods,
            // but the same checks and the same lock.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            lock (cvtSync)
            {
                Module1.ApplyTransformer(cvtTransformer, input, output);
            }
        }
        /// <summary>
        /// Conformal3DApplyFwdWithResDistr
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void Conformal3DApplyFwdWithResDistr(double* input,
                                                            CV.ResidualDistributionC* residDist,
                                                            double* output)
        {
            // The residual distribution pointer is passed through unchecked, as in the other
            // residual variants.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            lock (cvtSync)
            {
                Module1.ApplyTransformerResiduals(cvtTransformer, input, residDist, output);
            }
        }
        /// <summary>
        /// Conformal3DApplyBwd
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void Conformal3DApplyBackward(double* input, double* output)
        {
            // Conformal backward without residuals has its own native entry.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            lock (cvtSync)
            {
                Module1.ApplyTransformerWithoutResiduals(cvtTransformer, input, output);
            }
        }
        /// <summary>
        /// Conformal3DApplyBwdWithResDistr
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="output">output</param>
        public unsafe void Conformal3DApplyBwdWithResDistr(double* input,
                                                            CV.ResidualDistributionC* residDist,
                                                            double* output)
        {
            // The residual distribution pointer goes to the native call unchecked.
            ThrowIfDisposed();
            // Preconditons
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            lock (cvtSync)
            {
                Module1.ApplyTransformerResidualDistribution(cvtTransformer, input, residDist, output);
            }
        }

        #endregion

        /// <summary>
        /// Throw if the instance of the object is disposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            // The flag is read without the lock.
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }
        /// <summary>
        /// Releases the resources of the instance.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Disposing releases native resources through ReleaseResources.
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                // The non-disposing path also releases the resources by calling Dispose(true),
                // then suppresses finalization.
                Dispose(true);

                // Request the system not to run the finalizer. Thread safe operation.
                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// Public implementation of the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Dispose internals
            Dispose(true);
            // Request the system not to run the finalizer. Thread safe operation.
            GC.SuppressFinalize(this);
        }
    }
}
