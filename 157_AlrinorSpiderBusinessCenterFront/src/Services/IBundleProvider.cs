using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// Holds the script and style bundles by their virtual path.
	/// </summary>
	public interface IBundleProvider
	{
		IList<BundleFile> GetBundleFiles(string virtualBundlePath);

		Bundle GetBundle(string virtualBundlePath);

		IBundleProvider AddBundle(Bundle bundle);
	}
}
