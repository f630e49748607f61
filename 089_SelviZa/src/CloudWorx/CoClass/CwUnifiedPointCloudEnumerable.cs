/*
 * Hands out point cloud enumerators for a project. Each GetEnumerator call builds a new
 * CwUnifiedPointCloudEnumerator over the stored owner, so separate enumerations keep their own
 * positions.
 */
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwUnifiedPointCloudEnumerable implements ICwUnifiedPointCloudEnumerable interface which is used in CwProject. 
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwUnifiedPointCloudEnumerable))]
	public class CwUnifiedPointCloudEnumerable : ICwUnifiedPointCloudEnumerable
	{
		private readonly CwProject _Owner;
		public CwUnifiedPointCloudEnumerable(CwProject owner)
		{
			_Owner = owner;
		}

		public ICwUnifiedPointCloudEnumerator GetEnumerator()
		{
			return new CwUnifiedPointCloudEnumerator(_Owner);
		}
	}
}
