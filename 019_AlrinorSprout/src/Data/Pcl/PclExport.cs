/*
 * Exports scans from a persistence catalog. Export checks its state and argument, opens a catalog
 * unit through BeginExport, and hands it to PutScans. PutScans reads every Scan, narrows them with
 * the context's filter, and passes them to CreateScans. CreateScans skips scans that have no shape
 * and calls CreateScan for each remaining one. In this base class CreateScan is empty, so derived
 * exporters override it or PutScans to write output. The catalog unit is always disposed in a
 * finally block, and the shared disposed flag makes later calls fail through ThrowIfDisposed.
 */
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;
using NLog.Fluent;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the base class for export handlers.
    /// </summary>
    internal class PclExport : IDisposable
    {
        public void Export(DataContext context)
        {
            ThrowIfDisposed();
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            // Starts as null so the finally block can tell whether BeginExport returned a unit
            // before something threw.
            ICatalogOperationUnit catalogOperationUnit = null;
            Stopwatch started = Stopwatch.StartNew();
            try
            {
                catalogOperationUnit = BeginExport(context.Catalog);
                PutScans(catalogOperationUnit, context);
            }
            finally
            {
                // When BeginExport throws, the unit is still null and nothing is disposed.
                if (catalogOperationUnit != null)
                {
                    catalogOperationUnit.Dispose();
                }
            }
            started.Stop();
            // This line is reached only when no exception escapes the try block, so failed exports
            // are not timed or logged.
            Logger.Info("Export data in {0}ms", started.ElapsedMilliseconds);
        }
        /// <summary>
        /// Throws if disposed.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                // Uses the runtime type, so a derived exporter reports its own full name and not
                // PclExport.
                throw new ObjectDisposedException(base.GetType().FullName);
            }
        }
        /// <summary>
        /// Begins the export.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <returns></returns>
        protected ICatalogOperationUnit BeginExport(IPersistenceCatalog catalog)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
            // Export owns the returned unit and disposes it after PutScans, whether or not
            // PutScans succeeds.
            return catalog.BeginRead();
        }
        /// <summary>
        /// Exports the scans.
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        protected virtual void PutScans(ICatalogOperationUnit workUnit, DataContext context)
        {
            if (workUnit == null)
            {
                throw new ArgumentException("The catalog operation unit is invalid!", "workUnit");
            }
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            // Gets every Scan in the unit, then lets the context reduce the set. The one-argument
            // overload below does no filtering.
            IEnumerable<Scan> filter = workUnit.Get<Scan>();
            IEnumerable<Scan> filtered = context.GetFiltered<Scan>(filter);
            // Cast is lazy, so the filtered sequence is first enumerated inside CreateScans.
            this.CreateScans(workUnit, filtered.Cast<IScan>());
        }
        /// <summary>
        /// Exports the scans.
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        protected virtual void PutScans(ICatalogOperationUnit workUnit)
        {
            if (workUnit == null)
            {
                throw new ArgumentException("The catalog operation unit is invalid!", "workUnit");
            }
            IEnumerable<Scan> enumerable = workUnit.Get<Scan>();
            this.CreateScans(workUnit, enumerable.Cast<IScan>());
        }
        /// <summary>
        /// Creates the scans.
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        /// <param name="scans">The scans.</param>
        protected virtual void CreateScans(ICatalogOperationUnit workUnit, IEnumerable<IScan> scans)
        {
            foreach (IScan scan in scans)
            {
                // A scan whose Shape is null is skipped with no error, so an empty or shapeless
                // catalog produces no output.
                if (scan.Shape != null)
                {
                    // The base CreateScan does nothing, so nothing is written unless a derived
                    // class overrides it.
                    this.CreateScan(workUnit, scan);
                }
            }
        }
        /// <summary>
        /// Creates the scan.
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        /// <param name="scan">The scan.</param>
        protected virtual void CreateScan(ICatalogOperationUnit workUnit, IScan scan)
        {
        }
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set by Dispose(true). Derived classes may also set it directly. ThrowIfDisposed checks
        /// it before each export.
        /// </summary>
        protected bool disposed;
        #region IDisposable Members
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer passes false, and this branch forwards to Dispose(true), so the flag
            // ends up set on both paths.
            if (!disposing)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            else
            {
                this.disposed = true;
            }
        }
        /// <summary>
        /// <para>Releases unmanaged and - optionally - managed resources.</para> 
        /// </summary>
        /// <remarks>
        /// <para>Releases unmanaged and - optionally - managed resources.</para> 
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~PclExport()
        {
            Dispose(false);
        }
        #endregion
    }
}
