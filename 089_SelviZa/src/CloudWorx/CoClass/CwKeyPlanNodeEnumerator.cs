using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwKeyPlanNodeEnumerator implements ICwNodeEnumerator interface which is used in CwTruSpaceSetup. 
	/// It iterates keyplan node objects.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwNodeEnumerator))]
	class CwKeyPlanNodeEnumerator : ICwNodeEnumerator
	{
		private readonly CwTruSpaceSetup _Owner;
		private int _Current;
		private readonly IList<CmDbRef> _Children;
		private readonly int _ChildrenCount;

		/// <summary>
		/// Constructs a new object of CwKeyPlanNodeEnumerator
		/// </summary>
		/// <param name="owner"></param>
		public CwKeyPlanNodeEnumerator(CwTruSpaceSetup owner)
		{
			_Owner = owner;

			if (_Owner.CycloneSetup != null)
				{
					// Key plans are listed once, at construction. The count cached below bounds
					// every later MoveNext.
					_Children = _Owner.CycloneSetup.EnumerateKeyPlans();
					_ChildrenCount = _Children.Count;
				}
				else
				{
					// With no Cyclone setup the count is zero, so the first MoveNext returns
					// false.
					_ChildrenCount = 0;
				}

			Reset();
		}

		#region ICwNodeEnumerator Members
		/// <summary>
		/// Returns the element in the collection at the current iterator position
		/// </summary>
		public ICwNode Current
		{
			get 
			{
				// A new node wrapper is built on every read, so two reads of Current give distinct
				// objects.
				return new CwNodeBase(_Children[_Current]);
			}
		}

		/// <summary>
		/// Move iterator's position forward.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			_Current++;
			if (_Current >= _ChildrenCount) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reset the iterator's position
		/// </summary>
		public void Reset()
		{
			_Current = -1;
		}
		#endregion
	}
}
