/*
 * Associates a feature value with a name string, both set once by the constructor and read-only
 * afterwards. The name is stored as given, so FeatureName can be null or empty. Dispose calls the
 * virtual overload and then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrinor.Spider.Licensing
{
    public class ClmFeature<TFeatureEnum> 
        : IDisposable where TFeatureEnum : struct, IConvertible
    {
        #region variables

        protected TFeatureEnum m_featureId;
        protected string m_featureName;

        #endregion
        #region properties

        public TFeatureEnum FeatureId { get { return m_featureId; } }
        public string FeatureName { get { return m_featureName; } }

        #endregion
        #region c-tor

        public ClmFeature( TFeatureEnum featureId, string featureName )
        {
            this.m_featureId = featureId;
            this.m_featureName = featureName;
        }
        #endregion
        #region methods

        private void Cleanup()
        {
        }

        #endregion
        #region Dispose

        /// <summary>
        /// Only the public Dispose calls this in the code shown, and it always passes true.
        /// </summary>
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
