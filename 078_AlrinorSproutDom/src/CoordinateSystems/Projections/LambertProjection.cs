/*
 * Holds six projection parameters as XML attributes for XmlSerializer; unlike Lambert2Projection
 * it pairs Phi and Phi0 with a Scale instead of a second Phi value.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
  using System.Xml.Serialization;
  using Alrinor.Sprout.Utility;

  public sealed class LambertProjection
  {
    private double _falseE;
    private double _falseN;
    private double _lambda0;
    /// <summary>
    /// Phi and Phi0 are separate attributes, so the XML must name both, and a missing one
    /// deserializes as 0.0.
    /// </summary>
    private double _phi;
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

    [XmlAttribute("Phi")]
    public double Phi
    {
      get
      {
        return _phi;
      }
      set
      {
        _phi=value;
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
      // Scale takes any double without a range check, so a value of 0 or a negative value is kept
      // as given.
      set
      {
        _scale=value;
      }
    }
  }
}
