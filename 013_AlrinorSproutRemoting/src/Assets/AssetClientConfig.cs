/*
 * Asset-client configuration; adds nothing to its generic base.
 */
using Alrinor.Sprout.Remoting.Generic;

namespace Alrinor.Sprout.Remoting.Assets
{
	public sealed class AssetClientConfig : ClientConfig<IAssetClientService>
	{
	}
}
