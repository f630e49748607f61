using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
  /// <summary>
  /// This class provide some helper functionality for treenode 
 
  /// </summary>
  internal class TreeNodeHelper
  {
    // Use to store TreeNode class
    private TreeNode treeNode;

    /// <summary>
    /// Wraps one node by reference. Every call works on that node's native handle and its
    /// TreeView's handle.
    /// </summary>
    public TreeNodeHelper(TreeNode tr)
    {
      treeNode = tr;
    }

    /// <summary>
    /// The getter is true when real child nodes exist, and otherwise asks the native control. The
    /// setter only forces the '+' sign; it adds no nodes.
    /// </summary>
    public bool HasChildren
    {
      get
      {
        return IsTreeNodeHasChildren(treeNode);
      }
      set
      {
        MakeTreeNodeHasChildren(treeNode, value);
      }
    }

    // TreeNodeView Message Constants.
    public const uint TV_FIRST = 0x1100;        //TreeView messages
    public const uint TVSIL_NORMAL = 0x0000;
    public const uint TVSIL_STATE = 0x0002;
    public const uint TVM_SETIMAGELIST = (TV_FIRST + 9);
    public const uint TVM_GETNEXTITEM = (TV_FIRST + 10);
    public const uint TVIF_HANDLE = 0x0010;
    public const uint TVIF_STATE = 0x0008;
    public const uint TVIS_STATEIMAGEMASK = 0xF000;
    public const uint TVM_SETITEM = (TV_FIRST + 13);
    public const uint TVM_GETITEM = (TV_FIRST + 12);
    public const uint TVGN_ROOT = 0x0000;

    public const int TVIF_CHILDREN = 0x0040;

    public const uint TVIS_EXPANDEDONCE = 0x0040;


    #region ! Treeview functions

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern uint SendMessage(
      IntPtr hWnd,
      uint Msg,
      uint wParam,
      uint lParam);

    [DllImport("User32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, ref TV_ITEM lParam);

    /// <summary>
    /// The field order and packing must match the native tree item structure, since it is passed by
    /// reference to SendMessage.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
    public struct TV_ITEM
    {
      public uint mask;
      public IntPtr hItem;
      public uint state;
      public uint stateMask;
      public IntPtr pszText;
      public int cchTextMax;
      public int iImage;
      public int iSelectedImage;
      public int cChildren;
      public IntPtr lParam;

    }


    /// <summary>
    /// Force the specified node to display/not display a '+' sign.
    /// </summary>
    /// <param name="tr">Node to affect</param>
    /// <param name="bHasChildren">true to force '+', false to unforce</param>
    public static void MakeTreeNodeHasChildren(TreeNode tr, bool bHasChildren)
    {
      TV_ITEM tvItem = new TV_ITEM();
      // 0x0010 is TVIF_HANDLE. Together with TVIF_CHILDREN it tells the control to read hItem and
      // cChildren.
      tvItem.mask = 0x0010 | TVIF_CHILDREN;
      // The node must already belong to a TreeView; if tr.TreeView is null, the following line
      // throws.
      tvItem.hItem = tr.Handle;
      tvItem.cChildren = bHasChildren ? 1 : 0;
      SendMessage(tr.TreeView.Handle, TVM_SETITEM, 0, ref tvItem); 
    }


    /// <summary>
    /// Query if a node has children or not.
    /// </summary>
    /// <param name="tr">Node to query</param>
    /// <returns>true if the node has children</returns>
    public static bool IsTreeNodeHasChildren(TreeNode tr)
    {
      // Nodes that exist in the managed collection answer without a native call.
      if (tr.Nodes.Count > 0)
        return true;

      TV_ITEM tvItem = new TV_ITEM();
      tvItem.mask = 0x0010 | TVIF_CHILDREN;
      tvItem.hItem = tr.Handle;

      SendMessage(tr.TreeView.Handle, TVM_GETITEM, 0, ref tvItem);
      // Only a value of exactly 1 counts as having children; any other value returns false.
      return tvItem.cChildren == 1;
    }

    /// <summary>
    /// Set State(expanded or collapsed onece etc) to the specified tree item.
    /// </summary>
    /// <param name="tr"></param>
    /// <param name="state"></param>
    /// <param name="mask"></param>

    public static void SetItemState(TreeNode tr, uint  state,uint mask)
    {
      TV_ITEM tvItem = new TV_ITEM();
      tvItem.mask = TVIF_HANDLE | TVIF_STATE;
      tvItem.hItem = tr.Handle;
      tvItem.state = state;
      tvItem.stateMask = mask;
      SendMessage(tr.TreeView.Handle, TVM_SETITEM, 0, ref tvItem);
    }
    #endregion
  }
}
