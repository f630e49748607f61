/*
 * Base for the dispose pattern: explicit Dispose runs Dispose(true) and skips the finalizer, while
 * finalization runs Dispose(false). Subclasses supply the release logic.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public abstract class CmDisposable : IDisposable
    {
        #region Safe Disposing

        ~CmDisposable()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected abstract void Dispose(bool isDisposing);
        #endregion
    }
}
