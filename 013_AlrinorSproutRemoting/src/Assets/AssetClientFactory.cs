using Alrinor.Sprout.Remoting.Generic;

namespace Alrinor.Sprout.Remoting.Assets
{
    public sealed class AssetClientFactory : ClientFactory<IAssetClientService>, IAssetClientFactory
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetClientFactory"/> class.
        /// </summary>
        /// <param name="assetClientConfig"></param>
        public AssetClientFactory(AssetClientConfig assetClientConfig)
            : base(assetClientConfig)
        {
        }

        #endregion

        #region IAssetClientFactory Member

        /// <summary>
        /// Creates the client.
        /// </summary>
        /// <returns></returns>
        public IAssetClient CreateClient()
        {
            // A disposed factory never hands out a new client, so callers must not keep using it
            // after disposal.
            ThrowIfDisposed();

            // The client gets this factory as its source, so the factory has to stay alive for as
            // long as the client is in use.
            return new AssetClient(this);
        }
        #endregion
    }
}
