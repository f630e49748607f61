using System;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Enumerates blocks containing 3D points.
	/// </summary>
	public class CmPointEnumerable
	{
		/// <summary>
		/// A single traverser is built once and handed out on every GetEnumerator call, so all
		/// foreach loops share its state.
		/// </summary>
		readonly CmPointVisualTraverser _Enumerator;

		/// <summary>Initializes the enumerable.</summary>
		public CmPointEnumerable(CmProject owner, CmPointVisualTraverser.CursorMode mode, Int32 viewNumber)
		{
			// The mode and view number are used as given; the traverser sets up its budgets for
			// that mode.
			_Enumerator = new CmPointVisualTraverser(owner, mode, viewNumber);
		}

		/// <summary>Returns the computed enumerator.</summary>
		public CmPointVisualTraverser GetEnumerator()
		{
			return _Enumerator;
		}
	}
}
