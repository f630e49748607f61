using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using NLog;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    ///   Provides a collection of <see cref = "ITransformationSet" />s and a master <see cref = "ITransformationSet" />. It is possible to
    ///   perform transformations with the master <see cref = "ITransformationSet" />. Moreover it is possible to evaluate respectively create
    ///   <see cref = "ProjectionEvaluator" />s.
    /// </summary>
    public sealed class TransformationSetProvider : IDisposable
    {
        #region [Fields (4)]

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly Dictionary<string, TransformationSetEvaluatorMaster> _mappedTransformationSetEvaluatorPairs;
        private bool _isDisposed;
        private TransformationSetEvaluatorMaster _masterTransformationSetEvaluatorPair;

        #endregion

        #region Constructors (1)

        /// <summary>
        ///   Initializes a new instance of the <see cref = "TransformationSetProvider" /> class.
        /// </summary>
        /// <param name = "transformationSets">The transformation sets that are supported.</param>
        public TransformationSetProvider(IEnumerable<ITransformationSet> transformationSets)
        {
            // The capacity of 6 is only a starting size; the dictionary grows as needed. Keys are
            // transformation set names, so each name may occur once.
            _mappedTransformationSetEvaluatorPairs = new Dictionary<string, TransformationSetEvaluatorMaster>(6);
            Initialize(transformationSets);
        }

        #endregion

        #region Properties (4)

        /// <summary>
        ///   Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value><c>true</c> if this instance is disposed; otherwise, <c>false</c>.</value>
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        ///   Gets the master transformation set. It is used to calculate derived measures.
        /// </summary>
        /// <value>The master transformation set.</value>
        public ITransformationSet Master
        {
            get
            {
                // Every public member checks this first, so any use after Dispose throws
                // ObjectDisposedException. Renew clears the flag again.
                Contract.Requires<ObjectDisposedException>(!IsDisposed, "the coordinate transformation engine is not available at the moment.");

                // With no transformation sets there is no master, and this throws
                // NullReferenceException instead of returning null.
                return _masterTransformationSetEvaluatorPair.TransformationSet;
            }
        }

        /// <summary>
        ///   Gets the master transformation set evaluator. It is used to calculate derived measures.
        /// </summary>
        /// <value>The master transformation set evaluator.</value>
        public TransformationSetEvaluator MasterTransformationSetEvaluator
        {
            get
            {
                Contract.Requires<ObjectDisposedException>(!IsDisposed, "the coordinate transformation engine is not available at the moment.");

                return _masterTransformationSetEvaluatorPair.TransformationSetEvaluator;
            }
        }

        /// <summary>
        ///   Gets the transformation sets.
        /// </summary>
        /// <value>The transformation sets.</value>
        public IEnumerable<ITransformationSet> TransformationSets
        {
            get
            {
                Contract.Requires<ObjectDisposedException>(!IsDisposed, "the coordinate transformation engine is not available at the moment.");

                // This is a lazy projection over the live dictionary, not a copy. Enumerating it
                // after Renew shows the new sets. Enumerating it while Renew runs throws
                // InvalidOperationException.
                return _mappedTransformationSetEvaluatorPairs.Values.Select(a => a.TransformationSet);
            }
        }

        #endregion

        #region Methods (9)

        /// <summary>
        ///   Converts the specified <see cref = "IPosition" />.
        /// </summary>
        /// <param name = "technicalPoint">The technical point.</param>
        /// <returns>The converted <see cref = "CoordinateTransformationResult" />.</returns>
        public CoordinateTransformationResult Convert(ITechnicalPoint technicalPoint)
        {
            Contract.Requires<ObjectDisposedException>(!IsDisposed, "the coordinate transformation engine is not available at the moment.");

            // Only the point's PositionInDatum is converted, and always with the master set.
            return _masterTransformationSetEvaluatorPair.Convert(technicalPoint.PositionInDatum);
        }

        /// <summary>
        ///   Converts the specified <see cref = "IPosition" />.
        /// </summary>
        /// <param name = "dataSource">The <see cref="IDataSource"/>.</param>
        /// <param name = "position">The position.</param>
        /// <returns>The converted <see cref = "CoordinateTransformationResult" />.</returns>
        public CoordinateTransformationResult Convert(IDataSource dataSource, IPosition position)
        {
            Contract.Requires<ObjectDisposedException>(!IsDisposed, "the coordinate transformation engine is not available at the moment.");

            // Conversion always goes through the master set, whatever dataSource is passed.
            return _masterTransformationSetEvaluatorPair.Convert(position);
        }

        /// <summary>
        ///   Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // The evaluators are released before the flag is set. Calling this twice is harmless
            // because each pair ignores a second Dispose.
            DisposeEvaluators();
            _isDisposed = true;
        }

        /// <summary>
        ///   Gets the <see cref = "ProjectionEvaluator" />.
        /// </summary>
        /// <param name = "dataSource">The <see cref="IDataSource"/>.</param>
        /// <returns>An evaluator of a projection.</returns>
        public ProjectionEvaluator GetProjectionEvaluator(IDataSource dataSource)
        {
            Contract.Requires<ObjectDisposedException>(!IsDisposed, "the coordinate transformation engine is not available at the moment.");

            return _masterTransformationSetEvaluatorPair.ProjectionEvaluator;
        }

        /// <summary>
        ///   Gets the <see cref = "ProjectionEvaluator" />.
        /// </summary>
        /// <param name = "measurement">The <see cref="IMeasurement"/>.</param>
        /// <returns>An evaluator of a projection.</returns>
        public ProjectionEvaluator GetProjectionEvaluator(IMeasurement measurement)
        {
            Contract.Requires<ObjectDisposedException>(!IsDisposed, "the coordinate transformation engine is not available at the moment.");

            return _masterTransformationSetEvaluatorPair.ProjectionEvaluator;
        }

        /// <summary>
        ///   Notifies the Provider that the available transformation sets have changed.
        /// </summary>
        public void Renew(IEnumerable<ITransformationSet> transformationSets)
        {
            // The old evaluators must be disposed before Clear. After Clear, the provider holds no
            // reference to them and they could not be released.
            Dispose();
            // Dispose sets the flag, so it is reset here; otherwise Initialize would rebuild a
            // provider that rejects every call.
            _isDisposed = false;

            _mappedTransformationSetEvaluatorPairs.Clear();
            Initialize(transformationSets);
        }

        /// <summary>
        ///   Dispose the ressources.
        /// </summary>
        private void DisposeEvaluators()
        {
            // This guard matters only if Dispose runs before the constructor has assigned the
            // dictionary.
            if(_mappedTransformationSetEvaluatorPairs != null)
            {
                _mappedTransformationSetEvaluatorPairs.Values.ForEach(a => a.Dispose());
            }
        }

        /// <summary>
        ///   Maps the transformation sets to their evaluators and selects the master.
        /// </summary>
        /// <param name = "transformationSets">The transformation sets that are supported.</param>
        private void Initialize(IEnumerable<ITransformationSet> transformationSets)
        {
            foreach(var transformationSet in transformationSets)
            {
                // Dictionary.Add throws ArgumentException on a duplicate name. The dictionary is
                // then left partly filled and no master is selected. Each pair creates its
                // evaluators here, so they exist from construction on.
                _mappedTransformationSetEvaluatorPairs.Add(transformationSet.Name, new TransformationSetEvaluatorMaster(transformationSet));
            }

            SelectMaster();
        }

        /// <summary>
        ///   Selects the master transformation set.
        /// </summary>
        private void SelectMaster()
        {
            // The master is whichever pair the dictionary enumerates first. Dictionary enumeration
            // order is not a documented guarantee. An empty input leaves the master null.
            _masterTransformationSetEvaluatorPair = _mappedTransformationSetEvaluatorPairs.Values.FirstOrDefault();
        }

        #endregion

        #region Nested Types (1)

        /// <summary>
        ///   Holds a <see cref = "ITransformationSet" /> together with its evaluators.
        /// </summary>
        private sealed class TransformationSetEvaluatorMaster : IDisposable
        {
            private readonly bool _hasTransformationSetEvaluator;
            private readonly bool _hasProjectionEvaluator;
            private readonly ITransformationSet _transformationSet;
            private readonly TransformationSetEvaluator _transformationSetEvaluator;
            private readonly ProjectionEvaluator _projectionEvaluator;
            private bool _isDisposed;

            /// <summary>
            ///   Initializes a new instance of the <see cref = "TransformationSetEvaluatorMaster" /> class.
            /// </summary>
            /// <param name = "transformationSet">The transformation set.</param>
            public TransformationSetEvaluatorMaster(ITransformationSet transformationSet)
            {
                _transformationSet = transformationSet;
                // A constructor call never yields null, so the flag set on the next line is always
                // true.
                _transformationSetEvaluator = new TransformationSetEvaluator(transformationSet);
                _hasTransformationSetEvaluator = _transformationSetEvaluator != null;
                // The projection evaluator comes from the set evaluator and may be null. Its flag
                // keeps Dispose from calling through null.
                _projectionEvaluator = _transformationSetEvaluator.ProjectionEvaluator;
                _hasProjectionEvaluator = _projectionEvaluator != null;
            }

            /// <summary>
            ///   Gets the projection evaluator.
            /// </summary>
            public ProjectionEvaluator ProjectionEvaluator
            {
                get { return _projectionEvaluator; }
            }

            /// <summary>
            ///   Gets the transformation set.
            /// </summary>
            public ITransformationSet TransformationSet
            {
                get { return _transformationSet; }
            }

            /// <summary>
            ///   Gets the transformation set evaluator.
            /// </summary>
            public TransformationSetEvaluator TransformationSetEvaluator
            {
                get { return _transformationSetEvaluator; }
            }

            /// <summary>
            ///   Converts the specified <see cref = "IPosition" />.
            /// </summary>
            /// <param name = "position">The position.</param>
            /// <returns>The converted <see cref = "CoordinateTransformationResult" />.</returns>
            public CoordinateTransformationResult Convert(IPosition position)
            {
                // Each call builds a new result around the shared evaluator. The result is only
                // usable while this pair is not disposed.
                return new CoordinateTransformationResult(_transformationSetEvaluator, position);
            }

            /// <summary>
            ///   Disposes this instance.
            /// </summary>
            public void Dispose()
            {
                ReleaseEvaluators();
            }

            /// <summary>
            ///   Releases the evaluators.
            /// </summary>
            private void ReleaseEvaluators()
            {
                // This guard makes Dispose idempotent, because evaluators must not be released
                // twice.
                if(_isDisposed)
                {
                    return;
                }

                // The projection evaluator is released before the set evaluator that supplied it.
                if(_hasProjectionEvaluator)
                {
                    _projectionEvaluator.Dispose();
                }

                if(_hasTransformationSetEvaluator)
                {
                    _transformationSetEvaluator.Dispose();
                }

                _isDisposed = true;
            }
        }

        #endregion
    }
}
