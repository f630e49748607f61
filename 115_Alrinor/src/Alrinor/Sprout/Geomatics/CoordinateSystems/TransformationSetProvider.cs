/*
 * Routes coordinate conversions and evaluator lookups to the transformation set that applies to a
 * data source. Initialize wraps each incoming set in a TrfSet, which builds a transformation set
 * evaluator and, when both projection and ellipsoid exist, a projection evaluator, and records
 * once whether the geoid and CSCS model files exist on disk. These wrappers are indexed by owner
 * entity id, and at most one master is kept. Every lookup checks the master first: when a master
 * exists it answers for every data source; otherwise a non-transient data source's id is looked up
 * in the dictionary. Renew and Dispose release all wrappers through Clear, and Renew throws once
 * the provider is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;

using NLog;

using ITransformationSet = Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet;
using ICscsModel = Alrinor.Sprout.Dom.CoordinateSystems.ICscsModel;
using IGeoidModel = Alrinor.Sprout.Dom.CoordinateSystems.IGeoidModel;
using IEllipsoid = Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems {
    public sealed class TransformationSetProvider : ITransformationSetProvider {
        private static readonly Logger                      Logger                        = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Built from an empty list, so it has no master and no entries: every lookup returns null,
        /// and Convert returns an unconverted result.
        /// </summary>
        private static readonly TransformationSetProvider   emptyTransformationSetProvider = new TransformationSetProvider(new List<ITransformationSet>());
        /// <summary>
        /// Handed out through CvtActiveCoordSystemSync; this class never locks on it itself, so any
        /// locking is up to callers.
        /// </summary>
        private static readonly object                      cvtActiveCoordSystemSync = new object();
        private bool                                        disposed;
        /// <summary>
        /// The first set whose IsMaster() is true, held in its own TrfSet instance, separate from
        /// any instance stored in trfsets.
        /// </summary>
        private TrfSet                                      master;
        /// <summary>
        /// Keyed by owner entity Id; several keys can point at the same TrfSet when one set has
        /// several owners.
        /// </summary>
        private readonly Dictionary<string, TrfSet>         trfsets = new Dictionary<string, TrfSet>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationSetProvider"/> class.
        /// </summary>
        public TransformationSetProvider(IEnumerable<ITransformationSet> transformationSets) {
            Initialize(transformationSets);
        }
        public static TransformationSetProvider Empty {
            get { return emptyTransformationSetProvider; }
        }

        public static object CvtActiveCoordSystemSync {
            get { return cvtActiveCoordSystemSync; }
        }

        public bool IsDisposed {
            get { return disposed; }
        }

        public ITransformationSet Master {
            get {
                // The field is read once into a local so that the null check and the dereference
                // use the same reference even if Clear sets the field to null meanwhile.
                TrfSet master = this.master;
                return (null != master)
                            ? master.TransformationSet
                            : null;
            }
        }

        public ITransformationSetEvaluator MasterTransformationSetEvaluator {
            get {
                TrfSet master = this.master;
                return (null != master)
                            ? master.TransformationSetEvaluator
                            : null;
            }
        }

        public IEnumerable<ITransformationSet> TransformationSets {
            get {
                // The master comes first, then each dictionary value; a set registered under
                // several owner ids is added once per id, so whether repeats are merged depends on
                // EntitySet.
                EntitySet<ITransformationSet> ts = new EntitySet<ITransformationSet>();

                if (null != Master) {
                    ts.Add(Master);
                }

                foreach (TrfSet trfset in this.trfsets.Values) {
                    if (null != trfset.TransformationSet) {
                        ts.Add(trfset.TransformationSet);
                    }
                }

                return ts;
            }
        }

        public ICoordinateTransformationResult Convert(IDataSource dataSource, IPosition position) {
            TrfSet trfSet = null;

            // A master overrides the data source entirely, even a null one.
            if (null != this.master) {
                return this.master.Convert(position);
            }

            // A null or transient data source never matches, and neither does an id with no entry;
            // all three fall through.
            if ((null != dataSource) && !dataSource.IsTransient() && this.trfsets.TryGetValue(dataSource.Id(), out trfSet)) {
                return trfSet.Convert(position);
            }

            // The unresolved case gives a result with no evaluator and both model flags false.
            return new CoordinateTransformationResult(position, null, false, false);
        }

        public ICoordinateTransformationResult Convert(ITechnicalPoint technicalPoint) {
            return Convert(technicalPoint.DataSource(), (null != technicalPoint) ? technicalPoint.Position : null);
        }

        public IProjectionEvaluator GetProjectionEvaluator(IMeasurement measurement) {
            if (null != this.master) {
                return this.master.ProjectionEvaluator;
            }

            // Unlike the IDataSource overload, this reaches through measurement.Source, so
            // measurement must be non-null whenever there is no master.
            IDataSource dataSource = measurement.Source.DataSource();

            if (null == dataSource) {
                return null;
            }

            TrfSet trfSet = null;

            if (!dataSource.IsTransient() && this.trfsets.TryGetValue(dataSource.Id(), out trfSet)) {
                return trfSet.ProjectionEvaluator;
            }

            return null;
        }

        public IProjectionEvaluator GetProjectionEvaluator(IDataSource dataSource) {
            TrfSet trfSet = null;

            if (null != this.master) {
                return this.master.ProjectionEvaluator;
            }

            if (null == dataSource) {
                return null;
            }

            if (!dataSource.IsTransient() && this.trfsets.TryGetValue(dataSource.Id(), out trfSet)) {
                return trfSet.ProjectionEvaluator;
            }

            return null;
        }

        /// <summary>
        /// Consults only the master and returns null when there is none, whatever the dictionary
        /// holds.
        /// </summary>
        public IProjectionEvaluator GetProjectionEvaluator() {
            TrfSet trfSet = this.master;
            return (null != trfSet)
                        ? trfSet.ProjectionEvaluator
                        : null;
        }

        public ITransformationSetEvaluator GetTransformationSetEvaluator(IDataSource dataSource) {
            TrfSet trfSet = null;

            if (null != this.master) {
                return this.master.TransformationSetEvaluator;
            }

            if (null == dataSource) {
                return null;
            }

            if (!dataSource.IsTransient() && this.trfsets.TryGetValue(dataSource.Id(), out trfSet)) {
                return trfSet.TransformationSetEvaluator;
            }

            return null;
        }

        public ITransformationSetEvaluator GetTransformationSetEvaluator() {
            TrfSet trfSet = this.master;
            return (null != trfSet)
                        ? trfSet.TransformationSetEvaluator
                        : null;
        }

        /// <summary>
        /// Old wrappers are disposed before the new ones are built, so evaluators handed out
        /// earlier are disposed along with them.
        /// </summary>
        public void Renew(IEnumerable<ITransformationSet> transformationSets) {
            ThrowIfDisposed();
            Clear();
            Initialize(transformationSets);
        }

        /// <summary>
        /// One TrfSet can appear under several ids, so Dispose may run on it more than once; the
        /// disposed flag in TrfSet makes the repeat calls do nothing.
        /// </summary>
        private void Clear() {
            TrfSet master = this.master;
            if (null != master) {
                master.Dispose();
                this.master = null;
            }

            foreach (TrfSet trfset in this.trfsets.Values) {
                if (null != trfset) {
                    trfset.Dispose();
                }
            }

            this.trfsets.Clear();
        }

        private void Initialize( IEnumerable<ITransformationSet> transformationSets ) {
            // The null check comes before the disposal check, so a null argument throws
            // ArgumentNullException even on a disposed provider.
            if (null == transformationSets) {
                throw new ArgumentNullException("transformationSets");
            }

            ThrowIfDisposed();
            // Starting from an empty state here means the constructor and Renew share the same
            // path.
            Clear();

            foreach (ITransformationSet transformationSet in transformationSets) {
                TrfSet trfset = new TrfSet(transformationSet);

                // Each owner is cast to Identifyable, so an owner of any other type throws
                // InvalidCastException. The first set registered for an id wins. For example, if
                // sets A and B both list owner x, x maps to A and B is logged as ignored for x,
                // yet B still maps for its other owners.
                foreach (IEntity entity in transformationSet.Owners()) {
                    if (!this.trfsets.TryAdd(((Identifyable)entity).Id, trfset)) {
                        Logger.Warn(CultureInfo.InvariantCulture, "Multiple transformation sets for data source {0}, transformation set {1} ignored", ((Identifyable)entity).Id, transformationSet.Name);
                    }
                }

                // Only the first set flagged as master is used; later ones are logged and skipped.
                if (transformationSet.IsMaster()) {
                    if (null == this.master) {
                        this.master = new TrfSet(transformationSet);
                    }
                    else {
                        Logger.Warn(CultureInfo.InvariantCulture, "Multiple master transformation sets, transformation set {0} ignored", transformationSet.Name);
                    }
                }

                // These checks only log. Whether a model counts as available is decided separately
                // in TrfSet, which also checks that the file exists.
                IGeoidModel geoidModel = transformationSet.GeoidModel;
                if (null != geoidModel && string.IsNullOrEmpty(geoidModel.LocalFileName)) {
                    Logger.Warn(CultureInfo.InvariantCulture, "Missing local file name for geoid model {0}", geoidModel.Name);
                }

                ICscsModel cscsModel = transformationSet.CscsModel;
                if (null != cscsModel && string.IsNullOrEmpty(cscsModel.LocalFileName)) {
                    Logger.Warn(CultureInfo.InvariantCulture, "Missing local file name for cscs model {0}", cscsModel.Name);
                }
            }
        }

        private void ThrowIfDisposed() {
            if (this.disposed) {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        #region IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing,
        /// or resetting unmanaged resources.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the managed resources when <paramref name="disposing"/> is <c>true</c>.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release the managed resources.
        /// </param>
        protected void Dispose(bool disposing) {
            // A second call, or a call with disposing false, changes nothing.
            if (disposing && !this.disposed) {
                Clear();

                this.disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Wraps one transformation set with evaluators built eagerly in the constructor. A null
        /// set leaves both evaluators null and both flags false.
        /// </summary>
        private sealed class TrfSet : IDisposable {
            private readonly bool                                   hasCscsModel;
            private readonly bool                                   hasGeoidModel;
            private readonly IProjectionEvaluator                   projectionEvaluator;
            private readonly ITransformationSet                     transformationSet;
            private readonly ITransformationSetEvaluator            transformationSetEvaluator;
            private bool disposed;

            public TrfSet(ITransformationSet transformationSet) {
                this.transformationSet = transformationSet;

                if (null != transformationSet) {
                    IGeoidModel geoidModel = transformationSet.GeoidModel;
                    // True only when the model is set, its file name is non-empty and the file
                    // exists at construction time; it is never rechecked, so a file added later
                    // goes unseen until Renew.
                    this.hasGeoidModel = ((null != geoidModel)
                                            && !string.IsNullOrEmpty(geoidModel.LocalFileName)
                                            && System.IO.File.Exists(geoidModel.LocalFileName));

                    ICscsModel cscsModel = this.transformationSet.CscsModel;
                    this.hasCscsModel = ((null != cscsModel)
                                            && !string.IsNullOrEmpty(cscsModel.LocalFileName)
                                            && System.IO.File.Exists(cscsModel.LocalFileName));
                    // Created whenever the set is non-null, with no check for projection or
                    // models.
                    this.transformationSetEvaluator = new TransformationSetEvaluator(this.transformationSet);
                    IProjection projection = this.transformationSet.Projection;
                    IEllipsoid  ellipsoid  = this.transformationSet.Ellipsoid;

                    // If either the projection or the ellipsoid is missing, this stays null, so
                    // GetProjectionEvaluator can return null even for a matched data source.
                    if ((null != projection) && (null != ellipsoid)) {
                        this.projectionEvaluator = new ProjectionEvaluator(projection, ellipsoid);
                    }
                }
            }

            public IProjectionEvaluator ProjectionEvaluator {
                get { return this.projectionEvaluator; }
            }

            public ITransformationSet TransformationSet {
                get { return this.transformationSet; }
            }

            public ITransformationSetEvaluator TransformationSetEvaluator {
                get { return this.transformationSetEvaluator; }
            }

            /// <summary>
            /// Passes the availability flags computed at construction into every result and throws
            /// once this wrapper is disposed.
            /// </summary>
            public ICoordinateTransformationResult Convert(IPosition position) {
                ThrowIfDisposed();
                return new CoordinateTransformationResult(position, this.transformationSetEvaluator, this.hasGeoidModel, this.hasCscsModel);
            }

            private void ThrowIfDisposed() {
                if (this.disposed) {
                    throw new ObjectDisposedException(GetType().FullName);
                }
            }

            #region IDisposable

            /// <summary>
            /// Performs application-defined tasks associated with freeing, releasing,
            /// or resetting unmanaged resources.
            /// </summary>
            public void Dispose() {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releases the managed resources when <paramref name="disposing"/> is <c>true</c>.
            /// </summary>
            /// <param name="disposing">
            /// <c>true</c> to release the managed resources.
            /// </param>
            protected void Dispose(bool disposing) {
                if (disposing && !this.disposed) {
                    // Each evaluator is disposed only if it implements IDisposable.
                    IDisposable d = this.transformationSetEvaluator as IDisposable;
                    if (null != d) {
                        d.Dispose();
                    }

                    d = this.projectionEvaluator as IDisposable;
                    if (null != d) {
                        d.Dispose();
                    }

                    this.disposed = true;
                }
            }

            #endregion
        }
    }
}
