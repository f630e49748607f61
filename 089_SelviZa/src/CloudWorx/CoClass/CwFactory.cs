using System.Runtime.InteropServices;

using SelviZa.Licensing;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwFactory is the based class of a set of "CwXYZFactory" classes which are 
	/// capable of instantiating CwXYZ objects which are used to implement CloudWorx
	/// features.  
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwFactory ) )]
	public abstract class CwFactory : ICwFactory
	{

		#region Construction

		protected CwFactory()
		{
		}

		#endregion

		#region Factory Class Id Support

		/// <summary>
		/// Each subclass supplies the name that Name returns.
		/// </summary>
		protected abstract string GetName();

		public string Name
		{
			get { return GetName(); }
		}
		#endregion
	}
}
