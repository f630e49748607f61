/*
 * Holds the four parameters of a Cassini-Soldner projection as plain values that XmlSerializer
 * reads from and writes to XML attributes, with no projection math in the class.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
  using System.Xml.Serialization;
  using Alrinor.Sprout.Utility;

  public sealed class CassiniSoldnerProjection
  {
    /// <summary>
    /// Fields start at 0.0, and an attribute missing from the XML leaves its field at that value
    /// after deserialization.
    /// </summary>
    private double _falseE;
    private double _falseN;
    private double _lambda0;
    private double _phi0;

    [XmlAttribute("FalseE")]
    public double FalseE
    {
      get
      {
        return _falseE;
      }
      set
      {
        _falseE=value;
      }
    }

    [XmlAttribute("FalseN")]
    public double FalseN
    {
      get
      {
        return _falseN;
      }
      set
      {
        _falseN=value;
      }
    }

    [XmlAttribute("Lambda0")]
    public double Lambda0
    {
      get
      {
        return _lambda0;
      }
      set
      {
        _lambda0=value;
      }
    }

    [XmlAttribute("Phi0")]
    public double Phi0
    {
      get
      {
        return _phi0;
      }
      set
      {
        _phi0=value;
      }
    }
  }
}
