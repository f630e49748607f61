/*
 * Plain settable record of a product prefix string, a Version and a release DateTime, with no
 * validation. A new instance holds null for the string and the version, and DateTime.MinValue for
 * the date. The file also defines ClmGateNotInitializedException, whose parameterless constructor
 * supplies a fixed message telling the caller to initialize the gate first;
 * ClmGate.EnsureInitialized throws that form.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrinor.Spider.Licensing
{
    public class ProductInfo 
        : IDisposable
    {
        #region variables

        private string _PrefixProduct;
        private Version _LicenseVersion;
        private DateTime _ReleaseDate;

        #endregion
        #region c-tor

        public ProductInfo()
        {
        }
        #endregion
        #region methods

        private void Cleanup()
        {
        }

        #endregion
        #region Dispose

        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
        {
            if ( disposing ) this.Cleanup();
        }

        public void Dispose()
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }
        #endregion
        #region properties

        public string PrefixProduct { get { return _PrefixProduct; } set { _PrefixProduct = value; } }
        public Version LicenseVersion { get { return _LicenseVersion; } set { _LicenseVersion = value; } }
        public DateTime ReleaseDate { get { return _ReleaseDate; } set { _ReleaseDate = value; } }

        #endregion
    }

    /// <summary>
    /// Derives from ClmGateException, so handlers catching the base type also catch this.
    /// </summary>
    public class ClmGateNotInitializedException : ClmGateException
    {
        public ClmGateNotInitializedException( string message, Exception inner ) : base( message, inner ) { }
        public ClmGateNotInitializedException( string message ) : base( message ) { }
        public ClmGateNotInitializedException() : base( "call initialize on the gate before using it" ) { }
    }
}
