namespace SelviZa.CloudWorx.CoClass {
    using System;
    using System.Runtime.InteropServices;

    using SelviZa.CloudWorx.Cyclone;
    using SelviZa.CloudWorx.Cyclone.Com;
    using SelviZa.CloudWorx.Interface;
    using System.Reflection;
    using StdOle = SelviZa.CloudWorx.Cyclone.Com.CyCom;

    /// <summary>
    /// Provides the means to create back end Cyclone objects such as projects and views.
    /// </summary>
    [Obfuscation(Exclude=true, ApplyToMembers=false)]
    [Guid("7bb705a1-7017-318f-e297-557e6b3b577a")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwSession))]
    [ComVisible(true)]
    public class CCwSession : CmDisposable, ICwSession {
        /// <summary>
        /// A single shared session; it is replaced when missing or disposed.
        /// </summary>
        private static CCwSession _GlobalCwSession;
        private bool   _Disposed = false;        

        public CCwSession(){
        }

        /// <summary>
        /// Returns the singleton CwSession.
        /// </summary>
        static public CCwSession GlobalCwSession {
            get {
                // A disposed session is thrown away, so the getter never returns a disposed
                // instance.
                if (_GlobalCwSession == null || _GlobalCwSession.IsDisposed) {
                  _GlobalCwSession = null;
                  try {
                    _GlobalCwSession = new CCwSession();
                  }catch (Exception ex) {
                    CwLog.WriteLine("Exception in Creating CwSession. Reason:\n{0}", ex);
                    // The failure is logged and then rethrown, so callers still see the exception.
                    throw;
                  }
                }
                return _GlobalCwSession;
            }
        }
       
        /// <summary>
        /// Called to clean up the session by ICwFactory, or implicitly by the CLR.
        /// </summary>
        /// <param name="isDisposing">Indicates if called by ICwFactory or CLR.</param>
        protected override void Dispose(bool isDisposing) {
            // Guards against a second Uninitialize when Dispose runs more than once.
            if(_Disposed)
                return;

            _Disposed = true;

            // Cyclone is shut down and the singleton cleared only on explicit dispose, not from
            // the finalizer.
            if(isDisposing) {
                CmCycloneCom.Uninitialize();
                _GlobalCwSession = null;
                // Forces collection so Cyclone wrappers still pending are released after
                // Uninitialize.
                GC.Collect();
            }
        }
        
        /// <summary>
        /// Gets a bool indicating if the session has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return _Disposed;
            }
        }
    
        /// <summary>
        /// This method is used to get create a DbObject of the specified type.
        /// </summary>
        /// <param name="key">The type of the object to be created.</param>
        /// <returns>The ICwFactory for the type of object desired.</returns>
        public ICwFactoryCreator GetFactoryCreator(string key) {
            return new CwFactoryCreator(key);
        }


        /// <summary>
        /// This method should be called to make sure COM objects etc are cleaned up correctly.
        /// </summary>
        public void Shutdown() {
            Dispose();
        }
    }
}
