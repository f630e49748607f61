using System;
using System.Linq;

namespace SelviZa.CycloneModel.Geometry.Exchange
{
    /// <summary>
    /// Base class for all classes that require IDisposable. Forces and implements
    /// deterministric finalization, and provides default behavior for the Dispose()
    /// method.
    /// </summary>

    public abstract class CoeDisposable : IDisposable
    {
        /// <summary>
        /// Indicates that the class should perform finalization by calling the
        /// Dispose(IDisposable.Dispose) method with false.
        /// </summary>
        ~CoeDisposable()
        {
            // The finalizer passes false because other managed objects may already be finalized,
            // so overrides must release only unmanaged resources on that path.
            Dispose(false);
        }

        /// <summary>
        /// Free the object resources by calling the Dispose(IDisposable.Dispose)
        /// method with true, and suppress finalization since resources have already
        /// been freed.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize comes after cleanup, so a throw leaves the finalizer registered.
            // There is no disposed flag, so every call reaches Dispose(true) again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Must be implemented by the derived classes. This is where all cleanup
        /// should be done. Variables should also be set to null for garbage
        /// collection. Any child objects that are IDisposable should have their
        /// Dispose() method called in this method.
        /// </summary>
        ///
        /// <param name="isDisposing">
        /// true to indicate that the object should dispose its resources (called
        /// from Dispose() methods), or false to indicate that the object should
        /// only dispose unmanaged resources and not dispose managed resources
        /// (called by the GC) because this is only true in the event that the
        /// object was not properly disposed.
        /// </param>
        protected abstract void Dispose(bool isDisposing);

    } // CoeDisposable

} // namespace SelviZa.CycloneModel.Geometry.Exchange
