/*
 * Pairs a Guid checkout identifier with a value of the feature type, which the constraint limits
 * to value types implementing IConvertible, as enumerations do. Both values are fixed by the
 * constructor and exposed read-only. The Dispose pair calls the virtual overload and then
 * suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrinor.Spider.Licensing
{
    public class ClmCheckoutFeatureHandle< TFeatureEnum > 
        : IDisposable where TFeatureEnum : struct, IConvertible
    {
        #region variables

        protected Guid m_checkoutId;
        protected TFeatureEnum m_featureId;

        #endregion
        #region properties

        public Guid CheckoutId { get { return m_checkoutId; } }
        public TFeatureEnum FeatureId { get { return m_featureId; } }

        #endregion
        #region c-tor

        public ClmCheckoutFeatureHandle( Guid checkoutId, TFeatureEnum featureId )
        {
            this.m_checkoutId = checkoutId;
            this.m_featureId = featureId;
        }

        #endregion
        #region methods

        private void Cleanup()
        {
        }

        /// <summary>
        /// Only code in the same assembly can call this; it clears the checkout id to Guid.Empty
        /// and keeps FeatureId unchanged.
        /// </summary>
        internal void Reset()
        {
            this.m_checkoutId = Guid.Empty;
        }

        #endregion
        #region Dispose

        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
        {
            this.Cleanup();
        }

        public void Dispose()
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }
        #endregion
    }
}
