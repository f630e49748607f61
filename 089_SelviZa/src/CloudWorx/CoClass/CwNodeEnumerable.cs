/*
 * Makes a node's children enumerable for COM clients by keeping the browser and the parent node.
 * Each GetEnumerator call hands out a fresh enumerator, so separate enumerations never share a
 * position.
 */
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass {
	using System.Runtime.InteropServices;

	using SelviZa.CloudWorx.Interface;

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwNodeEnumerable))]
	public class CwNodeEnumerable : ICwNodeEnumerable {
		private readonly CwStorageBrowser _StorageBrowser;
		private readonly CwNode _Node;

		public CwNodeEnumerable(CwStorageBrowser browser, CwNode node) {
			_StorageBrowser = browser;
			_Node = node;
		}

		public ICwNodeEnumerator GetEnumerator() {
			return new CwNodeEnumerator(_StorageBrowser, _Node);
		}
	}
}
