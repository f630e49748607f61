/*
 * Owns one COM interface and releases it once through Marshal.ReleaseComObject on explicit
 * Dispose. The finalizer path only marks the object disposed and releases nothing.
 */
namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmComObj<T> : System.IDisposable
    {
        private readonly T _iComObj;
        public T Interface { get { return _iComObj; } }
        private bool _Disposed = false;

        public CmComObj(T ifc)
        {
            _iComObj = ifc;
        }

        ~CmComObj() { Dispose(false); }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // Repeated Dispose calls return here, so the interface is released at most once.
            if (_Disposed) return;
            _Disposed = true;

            if (isDisposing)
            { // safe to release native resources and any managed resources we own.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_iComObj);
            }
        }
    }
}
