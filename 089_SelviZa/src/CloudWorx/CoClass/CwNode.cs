/*
 * Represents one entry of the storage browser's hierarchy, built from a CmDbRef. The constructor
 * asks the browser's hierarchy model for the display name, the referenced node and the list that
 * decides HasChildren, so each node makes that lookup once. For CrossDbRef and DbInfo entries,
 * NodeRef yields the referenced node and ActualType is that node's type. The two static methods
 * translate between NodeType and the numeric class ids carried by CmDbRef.
 */
using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
  using Interface = SelviZa.CloudWorx.Interface;

  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwNode))]
  public sealed class CwNode : CwNodeBase
  {
    private readonly CwStorageBrowser  _StorageBrowser;
    private readonly NodeType          _ActualType;
    private readonly Boolean           _HasChildren;

    //
    // For crossDbRefs and DbInfo nodes: the reference of the actual node they stand for
    //
    private readonly CmDbRef           _ActualNodeRef;   

    public CwStorageBrowser Owner
    {
      get
      {
        return _StorageBrowser;
      }
    }

    public override CmDbRef NodeRef
    {

      get
      {
        // Other node types keep their own reference, even though the constructor also fills
        // _ActualNodeRef for them.
        if(_Type == NodeType.CrossDbRef || _Type == NodeType.DbInfo) return _ActualNodeRef;
        else return _NodeRef;
      }
    }

    public CwNode(CwStorageBrowser browser, CmDbRef nodeRef)
    {
      _StorageBrowser = browser;
      _NodeRef        = nodeRef;
      _Type           = ClsidToNodeType(nodeRef.ClsId);

      //
      // Check wether the node is a CrossDbRef which will be replaced by _ActualNodeRef
      //

      List<CmDbRef> deepest;
      // Fills _ActualNodeRef and _Name from the hierarchy model; here the name comes from the
      // model, not from CyCom.GetName as in CwNodeBase.
      _StorageBrowser.HierModel.GetObjDisplayInfo(nodeRef, out _ActualNodeRef, out _Name, out deepest);

      // Reads the NodeRef property, which depends on _Type and _ActualNodeRef, so both must be
      // assigned before this line. For a CrossDbRef entry the actual type is the target's type;
      // for an ordinary node it equals _Type.
      _ActualType     = ClsidToNodeType(NodeRef.ClsId);
      // A null deepest list and an empty one both mean the node has no children.
      _HasChildren    = (deepest != null && deepest.Count > 0);
    }

    public override NodeType ActualType
    {
      get 
      { 
        return _ActualType; 
      }
    }

    public override Boolean HasChildren
    {
      get
      {
        return _HasChildren;
      }
    }

    public override ICwNodeEnumerable Children
    {
      get
      {
        // Returns null rather than an empty enumerable when there are no children; otherwise each
        // access creates a new enumerable.
        if (!_HasChildren)
          return null;
        else
        {
          var children = new CwNodeEnumerable(_StorageBrowser, this);
          return children;
        }
      }
    }

    public override string ConnectionString
    {
      get
      {
        // Uses _ActualNodeRef for every node type, unlike NodeRef; a null connection string
        // becomes an empty one.
        String conn = CyCom.DbRefToConnectionString(_ActualNodeRef);
        return conn == null ? "" : conn;
      }
    }

    /// <summary>
    /// Reverses ClsidToNodeType for the listed types. File throws NotImplementedException, and any
    /// other unlisted value, including KeyPlan, throws ArgumentException.
    /// </summary>
    public static int NodeTypeToClsid(NodeType nodeType)
    {
      int clsId;
      switch (nodeType)
      {
        case NodeType.TopLevelContainer: clsId = 13;   break;
        case NodeType.CrossDbRef:        clsId = 119;  break;
        case NodeType.ServerInfo:        clsId = 112;  break;
        case NodeType.DbRoot:            clsId = 19;   break;
        case NodeType.DbInfo:            clsId = 113;  break;
        case NodeType.Project:           clsId = 20;   break;
        case NodeType.ScanWorld:         clsId = 29;   break;
        case NodeType.ModelSpace:        clsId = 30;   break;
        case NodeType.ModelSpaceView:    clsId = 31;   break;
        case NodeType.Registration:      clsId = 32;   break;
        case NodeType.Image:             clsId = 87;   break;
        case NodeType.MultiImage:        clsId = 272;  break;
        case NodeType.ScannerInfo:       clsId = 12;   break;
        case NodeType.Scan:              clsId = 107;  break;
        case NodeType.ControlSpace:      clsId = 240;  break;
        case NodeType.Station:           clsId = 347;  break;
        case NodeType.Directory:         clsId = 118;  break;
        case NodeType.File:              throw new NotImplementedException();
        default: throw new ArgumentException("unknown APINodeType");
      }

      return clsId;
    }

    /// <summary>
    /// Any class id not listed throws ArgumentException, so constructing a CwNode for such a
    /// reference throws too. KeyPlan is mapped here but has no entry in NodeTypeToClsid.
    /// </summary>
    public static NodeType ClsidToNodeType(int nodeClsid)
    {
      NodeType type;

      switch (nodeClsid)
      {
        case 13:  type = NodeType.TopLevelContainer;  break;
        case 119: type = NodeType.CrossDbRef;         break;
        case 112: type = NodeType.ServerInfo;         break;
        case 19:  type = NodeType.DbRoot;             break;
        case 113: type = NodeType.DbInfo;             break;
        case 20:  type = NodeType.Project;            break;
        case 29:  type = NodeType.ScanWorld;          break;
        case 30:  type = NodeType.ModelSpace;         break;
        case 31:  type = NodeType.ModelSpaceView;     break;
        case 32:  type = NodeType.Registration;       break;
        case 87:  type = NodeType.Image;              break;
        case 272: type = NodeType.MultiImage;         break;
        case 12:  type = NodeType.ScannerInfo;        break;
        case 107: type = NodeType.Scan;               break;
        case 347: type = NodeType.Station;            break;
        case 240: type = NodeType.ControlSpace;       break;
        case 118: type = NodeType.Directory;          break;
        case 341: type = NodeType.KeyPlan;            break;
        default: throw new ArgumentException("Unknown com NodeType");
      }

      return type;
    }
  }
}
