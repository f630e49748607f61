/*
 * Base implementation of ICwNode that holds a reference, name and type, with leaf-node defaults:
 * no children, a null Children, an empty connection string and ActualType equal to Type.
 */
using System;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
  using Interface = SelviZa.CloudWorx.Interface;

  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwNode))]
  public class CwNodeBase : ICwNode
  {
    protected CmDbRef _NodeRef;
    protected string _Name;
    protected NodeType _Type;

    public virtual CmDbRef NodeRef
    {
      get { return _NodeRef; }
    }
    
    /// <summary>
    /// Lets a subclass such as CwNode fill the protected fields itself instead of going through
    /// CyCom.
    /// </summary>
    protected CwNodeBase(){}

    public CwNodeBase(CmDbRef nodeRef)
    {
      _NodeRef = nodeRef;
      // An unknown class id makes ClsidToNodeType throw ArgumentException before the name is
      // looked up.
      _Type = CwNode.ClsidToNodeType(nodeRef.ClsId);
      _Name = CyCom.GetName(nodeRef);
    }

    public virtual String Name
    {
      get { return _Name; }
    }

    public virtual NodeType Type
    {
      get { return _Type; }
    }

    public virtual NodeType ActualType
    {
      get
      {
        return _Type;
      }
    }

    public virtual Boolean HasChildren
    {
      get 
      { 
        return false; 
      }
    }

    public virtual ICwNodeEnumerable Children
    {
      get
      {
        return null; 
      }
    }

    public virtual String ConnectionString
    {
      get
      {
        return "";
      }
    }
  }
}
