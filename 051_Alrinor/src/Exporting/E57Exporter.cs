/*
 * E57Exporter takes a native file handle from an E57File and exports the contents of a persistence
 * catalog into it. Export first rejects a disposed exporter or a null catalog. It then opens a
 * read unit and hands it to the writing routine in the other part of this partial class. The unit
 * is always disposed, and the elapsed time is logged only when the export finishes without
 * throwing. ComputeRange and GetSlicePosition turn coordinate bounds into power-of-two index
 * ranges and slice indices. Dispose(bool) clears the handle pointer. Called with false, it
 * re-enters itself with true.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using NLog;
using Alrinor.Sprout.Data.E57;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model;
using System.Diagnostics;
using Native;

namespace Exporting
{
    internal sealed partial class E57Exporter : IDisposable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raw pointer obtained in the constructor; Dispose sets it to null.
        /// </summary>
        private unsafe NativeBlock* nativeFile;
        private bool disposed;

        private unsafe void ClearHandle()
        {
            nativeFile = null;
        }

        private void RunFinalizer()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe E57Exporter(E57File e57File)
        {
            nativeFile = e57File.m5anWsmd0Y();
        }

        public void Export(IPersistenceCatalog catalog, IMetadataProvider propertyMetadata)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
            ICatalogOperationUnit catalogOperationUnit = null;
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                // If BeginRead throws, the unit stays null and the finally block skips Dispose.
                catalogOperationUnit = this.BeginRead(catalog);
                this.mZiagnLfetXxEw6(catalogOperationUnit);
            }
            finally
            {
                if (catalogOperationUnit != null)
                {
                    catalogOperationUnit.Dispose();
                }
            }
            stopwatch.Stop();
            // Skipped when the export throws, because it comes after the try/finally.
            E57Exporter.logger.Info("Export data in {0}ms", new object[]
            {
                stopwatch.ElapsedMilliseconds
            });
        }

        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        private ICatalogOperationUnit BeginRead(IPersistenceCatalog catalog)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
            return catalog.BeginRead();
        }

        private unsafe void ComputeRange(double min, double max, long* lower, long* upper, double step, double offset)
        {
            // Rounds the number of steps up to a power of two. For example, min 0, max 10 and step
            // 1 give log2(10)≈3.32, which rounds up to 4, so size is 16. With offset 0, lower is
            // floor(-17) = -17 and upper is 16.
            int size = 1 << (int)Math.Ceiling(Math.Log((max - min) / step, 2.0));
            *lower = (long)Math.Floor(((-1 - size) * step - offset) / step);
            *upper = (long)Math.Floor((size * step - offset) / step);
        }

        private double GetSlicePosition(double value, double max, double min, int count)
        {
            // Gives the fractional slice index. For example, value 5, min 0, max 10 and count 4
            // give 5 / 2.5 = 2.
            return (value - min) / ((max - min) / count);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!disposing)
            {
                // On the non-disposing path this calls RunFinalizer, which calls Dispose(true) and
                // then suppresses finalization.
                this.RunFinalizer();
                return;
            }
            this.ClearHandle();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
