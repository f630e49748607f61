/*
 * Keeps the three Mercator parameters, FalseE, FalseN and Lambda0, as XML attributes, and with no
 * Phi0 or Scale property only these three bind when XmlSerializer reads the XML.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
  using System.Xml.Serialization;
  using Alrinor.Sprout.Utility;

  public sealed class MercatorProjection
  {
    /// <summary>
    /// Fields default to 0.0 until they are set or deserialized.
    /// </summary>
    private double _falseE;
    private double _falseN;
    private double _lambda0;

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
  }
}
