using System;
using System.CodeDom.Compiler;
using System.Windows;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
  /// <summary>
  /// View model for exterior orientation.
  /// </summary>
  /// <remarks>
  /// Is a wrapper for <see cref="M:Alrinor.Sprout.Dom.Imaging.ExteriorOrientation" />
  /// </remarks>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof (ExteriorOrientationMetadata))]
  public class ExteriorOrientationViewModel : SproutDomainViewModel, IExteriorOrientation, IMetadataProvider, IEquatable<IExteriorOrientation>
  {
    #region fields
    private Vector3D principalPoint;
    private double phi;
    private double theta;
    private double kappa;
    #endregion

    #region ctor

  #region generated ctors

            public ExteriorOrientationViewModel(ExteriorOrientation boxedObject) : this()
        {
      if (boxedObject == null) throw new ArgumentNullException("boxedObject");
      BoxedObject = boxedObject;
    }
    #endregion

    protected ExteriorOrientationViewModel()
    {
    }
    #endregion

    #region properties
    public Vector3D PrincipalPoint
    {
      get { return principalPoint; }
      set
      {
        if(Equals(value, principalPoint)) return;
        principalPoint = value;
        RaisePropertyChangedEvent("PrincipalPoint");
      }
    }

    public double Phi
    {
      get { return phi; }
      set
      {
        if(Equals(value, phi)) return;
        phi = value;
        RaisePropertyChangedEvent("Phi");
      }
    }

    public double Theta
    {
      get { return theta; }
      set
      {
        if(Equals(value, theta)) return;
        theta = value;
        RaisePropertyChangedEvent("Theta");
      }
    }

    public double Kappa
    {
      get { return kappa; }
      set
      {
        if(Equals(value, kappa)) return;
        kappa = value;
        RaisePropertyChangedEvent("Kappa");
      }
    }
    #endregion

    #region methods

    #region equatable / comparable

    public bool Equals(IExteriorOrientation other)
    {
      return ExteriorOrientationMetadata.AreEqual(this, other);
    }
    #endregion

    #endregion
  }
}
