namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
	/// <summary>
	/// Changes the content of one file of a bundle.
	/// </summary>
	public interface IItemTransform
	{
		string Process(BundleContext context, string virtualBundleFilePath, string input);
	}
}
