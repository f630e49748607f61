namespace Alrinor.Sprout.Remoting.Assets
{
    public sealed partial class AssetClientService
    {
        /// <summary>
        /// Serves the container of the hosted (or default) asset container provider.
        /// </summary>
        public AssetClientService()
            : this(RemotingServiceProvider.GetAssetContainerProvider().GetContainer())
        {
        }
    }
}
