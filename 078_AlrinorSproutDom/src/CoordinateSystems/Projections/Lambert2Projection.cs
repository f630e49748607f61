/*
 * Stores six projection parameters as XML attributes for XmlSerializer, with Phi1 and Phi2 added
 * to the FalseE, FalseN, Lambda0 and Phi0 set that the Cassini-Soldner class also has.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
  using System.Xml.Serialization;
  using Alrinor.Sprout.Utility;

  public sealed class Lambert2Projection
  {
    /// <summary>
    /// Fields that are never set, and attributes absent from the XML, stay at 0.0.
    /// </summary>
    private double _falseE;
    private double _falseN;
    private double _lambda0;
    private double _phi0;
    private double _phi1;
    private double _phi2;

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

    [XmlAttribute("Phi1")]
    public double Phi1
    {
      get
      {
        return _phi1;
      }
      // Phi1 and Phi2 are stored independently, and nothing orders them or stops them from being
      // equal.
      set
      {
        _phi1=value;
      }
    }

    [XmlAttribute("Phi2")]
    public double Phi2
    {
      get
      {
        return _phi2;
      }
      set
      {
        _phi2=value;
      }
    }
  }
}
