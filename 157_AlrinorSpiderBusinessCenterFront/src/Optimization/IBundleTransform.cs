namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
	/// <summary>
	/// Changes a whole bundle's response, such as minifying it.
	/// </summary>
	public interface IBundleTransform
	{
		void Process(BundleContext context, BundleResponse response);
	}
}
