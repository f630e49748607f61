using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Imaging
{
  /// <summary>Provides property metadata for <see cref="T:Alrinor.Sprout.Dom.Imaging.CameraCalibration" />.</summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class CameraCalibrationMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    private static EqualsBuilder<ICameraCalibration> EqualsBuilder;

    /// <summary>The table of property names and descriptors.</summary>
    /// <returns>The dictionary of property names-descriptor pairs.</returns>
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    /// <summary>Gets the DOM type.</summary>
    /// <returns>The specific DOM type.</returns>
    public override Type DomType => typeof(CameraCalibration);

    /// <summary>Gets the interface type.</summary>
    /// <returns>The interface type.</returns>
    public override Type InterfaceType => typeof(ICameraCalibration);

    static CameraCalibrationMetadata()
    {
      EqualsBuilder = new EqualsBuilder<ICameraCalibration>().Include((Expression<Func<ICameraCalibration, CameraCalibrationSource>>)(x => x.Source)).Include((Expression<Func<ICameraCalibration, double>>)(x => x.XPixelSize)).Include((Expression<Func<ICameraCalibration, double>>)(x => x.YPixelScale)).Include((Expression<Func<ICameraCalibration, int>>)(x => x.Width)).Include((Expression<Func<ICameraCalibration, int>>)(x => x.Height)).Include((Expression<Func<ICameraCalibration, CameraDistortionModel>>)(x => x.DistortionModel)).Include((Expression<Func<ICameraCalibration, double>>)(x => x.K1)).Include((Expression<Func<ICameraCalibration, double>>)(x => x.K2)).Include((Expression<Func<ICameraCalibration, double[]>>)(x => x.RadialDistortion)).Include((Expression<Func<ICameraCalibration, double[]>>)(x => x.RadialDistortionDenominator)).Include((Expression<Func<ICameraCalibration, double[]>>)(x => x.TangentialDistortion)).Include((Expression<Func<ICameraCalibration, double[]>>)(x => x.AffineShearing)).Include((Expression<Func<ICameraCalibration, double>>)(x => x.Skew)).Include((Expression<Func<ICameraCalibration, double>>)(x => x.Shear)).Include((Expression<Func<ICameraCalibration, int>>)(x => x.SerialNumber)).Include((Expression<Func<ICameraCalibration, IExteriorOrientation>>)(x => x.ExteriorOrientation)).Include((Expression<Func<ICameraCalibration, IChipWindow>>)(x => x.ChipWindow)).Include((Expression<Func<ICameraCalibration, VersionInfo>>)(x => x.FirmwareVersion)).Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>((Func<IDictionary<string, IPropertyMetadata>>)CreateProperties);
    }

    /// <summary>Compares two <see cref="T:Alrinor.Sprout.Dom.Imaging.CameraCalibration" />s.</summary>
    /// <returns>The comparison.</returns>
    public static bool AreEqual(ICameraCalibration a, ICameraCalibration b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>Compares two <see cref="T:Alrinor.Sprout.Dom.Imaging.CameraCalibration" />s.</summary>
    /// <returns>The comparison.</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return CameraCalibrationMetadata.AreEqual(a as ICameraCalibration, b as ICameraCalibration);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>()
      {
        {
          "Source",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, CameraCalibrationSource>("Source", (MeasureBase) null, (CheckedConstraints<CameraCalibrationSource>) CheckedConstraints<CameraCalibrationSource>.Empty, (EnforcedConstraints<CameraCalibrationSource>) EnforcedConstraints<CameraCalibrationSource>.Empty, false)
        },
        {
          "XPixelSize",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double>("XPixelSize", (MeasureBase) null, (CheckedConstraints<double>) CheckedConstraints<double>.Empty, (EnforcedConstraints<double>) EnforcedConstraints<double>.Empty, false)
        },
        {
          "YPixelScale",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double>("YPixelScale", (MeasureBase) null, (CheckedConstraints<double>) CheckedConstraints<double>.Empty, (EnforcedConstraints<double>) EnforcedConstraints<double>.Empty, false)
        },
        {
          "Width",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, int>("Width", (MeasureBase) null, (CheckedConstraints<int>) CheckedConstraints<int>.Empty, (EnforcedConstraints<int>) EnforcedConstraints<int>.Empty, false)
        },
        {
          "Height",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, int>("Height", (MeasureBase) null, (CheckedConstraints<int>) CheckedConstraints<int>.Empty, (EnforcedConstraints<int>) EnforcedConstraints<int>.Empty, false)
        },
        {
          "DistortionModel",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, CameraDistortionModel>("DistortionModel", (MeasureBase) null, (CheckedConstraints<CameraDistortionModel>) CheckedConstraints<CameraDistortionModel>.Empty, (EnforcedConstraints<CameraDistortionModel>) EnforcedConstraints<CameraDistortionModel>.Empty, false)
        },
        {
          "K1",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double>("K1", (MeasureBase) null, (CheckedConstraints<double>) CheckedConstraints<double>.Empty, (EnforcedConstraints<double>) EnforcedConstraints<double>.Empty, false)
        },
        {
          "K2",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double>("K2", (MeasureBase) null, (CheckedConstraints<double>) CheckedConstraints<double>.Empty, (EnforcedConstraints<double>) EnforcedConstraints<double>.Empty, false)
        },
        {
          "RadialDistortion",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double[]>("RadialDistortion", (MeasureBase) null, (CheckedConstraints<double[]>) CheckedConstraints<double[]>.Empty, (EnforcedConstraints<double[]>) EnforcedConstraints<double[]>.Empty, false)
        },
        {
          "RadialDistortionDenominator",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double[]>("RadialDistortionDenominator", (MeasureBase) null, (CheckedConstraints<double[]>) CheckedConstraints<double[]>.Empty, (EnforcedConstraints<double[]>) EnforcedConstraints<double[]>.Empty, false)
        },
        {
          "TangentialDistortion",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double[]>("TangentialDistortion", (MeasureBase) null, (CheckedConstraints<double[]>) CheckedConstraints<double[]>.Empty, (EnforcedConstraints<double[]>) EnforcedConstraints<double[]>.Empty, false)
        },
        {
          "AffineShearing",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double[]>("AffineShearing", (MeasureBase) null, (CheckedConstraints<double[]>) CheckedConstraints<double[]>.Empty, (EnforcedConstraints<double[]>) EnforcedConstraints<double[]>.Empty, false)
        },
        {
          "Skew",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double>("Skew", (MeasureBase) null, (CheckedConstraints<double>) CheckedConstraints<double>.Empty, (EnforcedConstraints<double>) EnforcedConstraints<double>.Empty, false)
        },
        {
          "Shear",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, double>("Shear", (MeasureBase) null, (CheckedConstraints<double>) CheckedConstraints<double>.Empty, (EnforcedConstraints<double>) EnforcedConstraints<double>.Empty, false)
        },
        {
          "SerialNumber",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, int>("SerialNumber", (MeasureBase) null, (CheckedConstraints<int>) CheckedConstraints<int>.Empty, (EnforcedConstraints<int>) EnforcedConstraints<int>.Empty, false)
        },
        {
          "ExteriorOrientation",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, IExteriorOrientation>("ExteriorOrientation", (MeasureBase) null, (CheckedConstraints<IExteriorOrientation>) CheckedConstraints<IExteriorOrientation>.Empty, (EnforcedConstraints<IExteriorOrientation>) EnforcedConstraints<IExteriorOrientation>.Empty, false)
        },
        {
          "ChipWindow",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, IChipWindow>("ChipWindow", (MeasureBase) null, (CheckedConstraints<IChipWindow>) CheckedConstraints<IChipWindow>.Empty, (EnforcedConstraints<IChipWindow>) EnforcedConstraints<IChipWindow>.Empty, false)
        },
        {
          "FirmwareVersion",
          (IPropertyMetadata) new PropertyMetadata<ICameraCalibration, VersionInfo>("FirmwareVersion", (MeasureBase) null, (CheckedConstraints<VersionInfo>) CheckedConstraints<VersionInfo>.Empty, (EnforcedConstraints<VersionInfo>) EnforcedConstraints<VersionInfo>.Empty, false)
        }
      };
    }

    public CameraCalibrationMetadata()
    {
    }
  }
}
