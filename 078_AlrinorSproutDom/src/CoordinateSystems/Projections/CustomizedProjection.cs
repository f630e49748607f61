/*
 * Names a customized projection by its kind and an ellipsoid name, both carried through XML
 * attributes.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
  using System.Xml.Serialization;
  using Alrinor.Sprout.Utility;

  public sealed class CustomizedProjection
  {
    private CustomizedProjectionKind _customizedProjectionKind;
    private string _ellipsoidName;

    [XmlAttribute("CustomizedProjectionKind")]
    public CustomizedProjectionKind Kind
    {
      get
      {
        return _customizedProjectionKind;
      }
      set
      {
        _customizedProjectionKind=value;
      }
    }

    /// <summary>
    /// The XML attribute is EllipsoidRef, not EllipsoidName, so documents must use that spelling; a
    /// missing attribute leaves the property null.
    /// </summary>
    [XmlAttribute("EllipsoidRef")]
    public string EllipsoidName
    {
      get
      {
        return _ellipsoidName;
      }
      set
      {
        _ellipsoidName=value;
      }
    }
  }
}
