/*
 * Walks the children of a node, or the top-level containers when the node is null, using the usual
 * before-first enumerator protocol. The child list is fetched once in the constructor. Current
 * wraps the entry at the present position as a new node bound to the same browser.
 */
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.CoClass {
	using System.Runtime.InteropServices;
	using System.Collections.Generic;

	using SelviZa.CloudWorx.Cyclone;
	using SelviZa.CloudWorx.Interface;

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwNodeEnumerator))]
	public class CwNodeEnumerator : ICwNodeEnumerator {
		private readonly CwStorageBrowser _StorageBrowser;
		private readonly List<CmDbRef> _Children;
		private readonly int _ChildrenCount;
		private int _Current;

		public CwNodeEnumerator(CwStorageBrowser browser, CwNode node) {
			_StorageBrowser = browser;
			if (node == null) {
				// enumeration of top-level containers
				_Children = new List<CmDbRef>();
				CmHierModel.GetTopLevelContainersByName("SERVERS+,SHORTCUTS", ref _Children);
				_ChildrenCount = _Children.Count;
			} else {
				// enumeration of other objects
				string tempname;
				// Only a 0 result with a non-null list sets the count; otherwise the count stays 0
				// and the first MoveNext returns false.
				if (_StorageBrowser.HierModel.GetObjectInfo(node.NodeRef, out tempname, out _Children) == 0) {
					if (_Children != null) _ChildrenCount = _Children.Count;
				}
			}
			_Current = -1;
		}
		public ICwNode Current {
			get {
				return new CwNode(_StorageBrowser, _Children[_Current]);
			}
		}
		/// <summary>
		/// With 2 children, successive calls move to 0 and 1 and return true, then move to 2 and
		/// return false. Current is valid only after a true result.
		/// </summary>
		public bool MoveNext() {
			_Current++;
			if (_Current >= _ChildrenCount) {
				return false;
			}
			return true;
		}
		public void Reset() {
			_Current = -1;
		}
	}
}
