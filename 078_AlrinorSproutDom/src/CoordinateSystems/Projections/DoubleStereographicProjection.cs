/*
 * Carries the five parameters of a double stereographic projection for XmlSerializer, one XML
 * attribute per property, with no computation or checks.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
  using System.Xml.Serialization;
  using Alrinor.Sprout.Utility;

  public sealed class DoubleStereographicProjection
  {
    /// <summary>
    /// Each field defaults to 0.0, which is also what an absent attribute gives after
    /// deserialization.
    /// </summary>
    private double _falseE;
    private double _falseN;
    private double _lambda0;
    private double _phi0;
    private double _scale;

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

    [XmlAttribute("Scale")]
    public double Scale
    {
      get
      {
        return _scale;
      }
      // Any double is stored as given, including zero, negative values, NaN or infinity, because
      // Scale is not validated here.
      set
      {
        _scale=value;
      }
    }
  }
}
