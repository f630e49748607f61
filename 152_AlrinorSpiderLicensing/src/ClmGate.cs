/*
 * Partial generic class holding two unmanaged pointers, one to a gate object and one to a signal
 * bridge, plus four grace-period events. The constructor sets both pointers to null.
 * EnsureInitialized throws ClmGateNotInitializedException while the gate pointer is still null, so
 * the gate pointer must be set before any member guarded by that check is used. Each public
 * virtual On method raises its matching event with the gate as sender and empty arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Management;

namespace Alrinor.Spider.Licensing
{
    public partial class ClmGate< TFeatureEnum > : 
        ILicensingSignalBridgeNotify, IDisposable where TFeatureEnum : struct, IConvertible
    {
        #region variables

        /// <summary>
        /// This is a raw pointer, so every member that touches it must run in an unsafe context,
        /// and the garbage collector does not track what it points to.
        /// </summary>
        protected unsafe IClmGate* m_pClmGate;

        protected unsafe CLicensingSignalBridge* m_pSignalBridge;

        /// <summary>
        /// These are backing delegates for the explicit event accessors below, so derived classes
        /// can read them directly.
        /// </summary>
        protected EventHandler m_GracePeriodEntered;
        protected EventHandler m_GracePeriodElapsed;
        protected EventHandler m_GracePeriodReset;
        protected EventHandler m_GracePeriodRecovered;

        #endregion
        #region c-tor

        public unsafe ClmGate()
        {
            this.m_pClmGate = null;
            this.m_pSignalBridge = null;
        }
        #endregion
        #region methods

        #region overridable notification methods

        public event EventHandler GracePeriodEntered { add { m_GracePeriodEntered += value; } remove { m_GracePeriodEntered -= value; } }
        public event EventHandler GracePeriodElapsed { add { m_GracePeriodElapsed += value; } remove { m_GracePeriodElapsed -= value; } }
        public event EventHandler GracePeriodReset { add { m_GracePeriodReset += value; } remove { m_GracePeriodReset -= value; } }
        public event EventHandler GracePeriodRecovered { add { m_GracePeriodRecovered += value; } remove { m_GracePeriodRecovered -= value; } }

        public virtual void OnGracePeriodEntered()
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the check and the call cannot cause a NullReferenceException.
            EventHandler tmp = this.m_GracePeriodEntered;

            if ( tmp != null )
                tmp( this, EventArgs.Empty );
        }

        public virtual void OnGracePeriodElapsed()
        {
            EventHandler tmp = this.m_GracePeriodElapsed;

            if ( tmp != null )
                tmp( this, EventArgs.Empty );
        }

        public virtual void OnGracePeriodReset()
        {
            EventHandler tmp = this.m_GracePeriodReset;

            if ( tmp != null )
                tmp( this, EventArgs.Empty );
        }

        public virtual void OnGracePeriodRecovered()
        {
            EventHandler tmp = this.m_GracePeriodRecovered;

            if ( tmp != null )
                tmp( this, EventArgs.Empty );
        }

        #endregion

        /// <summary>
        /// This checks only the gate pointer; a null signal bridge passes.
        /// </summary>
        protected unsafe void EnsureInitialized()
        {
            if ( this.m_pClmGate == null )
                throw new ClmGateNotInitializedException();
        }

        #endregion
        #region Dispose

        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
        {
            // Cleanup runs only when disposing is true; a call with false does nothing.
            if ( disposing ) this.Cleanup();
        }

        public void Dispose()
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }
        #endregion
    }
}
