using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwKeyPlanNodeEnumerable implements ICwNodeEnumerable interface which is used in CwTruSpaceSetup. 
	/// It iterates keyplan nodes as a children of truspace setup node in the database tree.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwNodeEnumerable))]
	class CwKeyPlanNodeEnumerable : ICwNodeEnumerable
	{
	    private readonly CwTruSpaceSetup _Owner;
        /// <summary>
        /// Constructs a new object of CwKeyPlanNodeEnumerable.
        /// </summary>		
        public CwKeyPlanNodeEnumerable(CwTruSpaceSetup owner)
		{
            _Owner = owner;
		}

        /// <summary>
        /// Generates a new instance of the key plan node enumerator.
        /// </summary>
        /// <returns>An instance of the key plan node enumerator.</returns>
        public ICwNodeEnumerator GetEnumerator()
        {
            // Each call returns a fresh enumerator, so separate iterations keep their own
            // positions. Key plans are listed when the enumerator is built, not here.
            return new CwKeyPlanNodeEnumerator(_Owner);
        }
      
    }
}
