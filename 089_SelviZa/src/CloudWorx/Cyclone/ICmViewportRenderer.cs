/*
 * Holds only a write-only IsDirty flag; the interface offers no getter.
 */
namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmViewportRenderer
	{
		// Properties
		bool IsDirty
		{
			set;
		}
	}
}
