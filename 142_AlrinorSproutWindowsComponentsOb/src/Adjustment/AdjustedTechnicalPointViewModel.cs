/*
 * Holds one adjusted technical point for read-only display in an object inspector. SetPoint stores
 * the point, blanking the ordinates its role does not fix, and reads the error ellipse, residuals
 * and external reliability from it once. Ordinate, geographic and WGS84 values come from an
 * ExtendedPosition that is built lazily from the stored point and the document perspective. The
 * residual ordinate getters order X and Y by the perspective's coordinate order. SetPoint must run
 * before the lazy-backed getters are read, because their holders are created there.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
  internal sealed partial class AdjustedTechnicalPointViewModel : BaseViewModel, IDomainObjectContainer, ISelectionExtensionProvider
  {
    readonly DomainItemViewModelContext context;

    /// <summary>
    /// Created in SetPoint; every position-backed getter reads its Value, so the first such read
    /// builds the ExtendedPosition.
    /// </summary>
    FastLazy<ExtendedPosition> extendedPosition;

    FastLazy<IObjectReference> objectReference;

    /// <summary>
    /// The four error-ellipse fields are filled only through the out parameters in SetPoint.
    /// </summary>
    double orientationAbsoluteErrorEllipse;

    double sdHeightAbsoluteErrorEllipse;

    double semiMajorAxisAbsoluteErrorEllipse;

    double semiMinorAxisAbsoluteErrorEllipse;

    ITechnicalPoint technicalPoint;

    FastLazy<String> toolTip;

    /// <summary>
    /// The reliability and residual fields are reset to NaN on every SetPoint before any result is
    /// read.
    /// </summary>
    double m_externalReliabilityEastWest = default(double);

    double m_externalReliabilityHeight = default(double);

    double m_externalReliabilityNorthSouth = default(double);

    /// <summary>
    /// Holds the Northing residual; ResidualY holds Easting and ResidualZ holds Height, as mapped
    /// in SetPoint.
    /// </summary>
    double m_residualX = default(double);

    double m_residualY = default(double);

    double m_residualZ = default(double);

    String m_targetPointId = default(String);

    public IDomainObject DomainObject
    {
      get
      {
        return (IDomainObject)technicalPoint;
      }
    }

    public double EllipsoidalHeight
    {
      get
      {
        return extendedPosition.Value.EllipsoidalHeight;
      }
    }

    public IEntity Entity
    {
      get
      {
        return null;
      }
    }

    public IObjectReference ERef
    {
      get
      {
        return objectReference.Value;
      }
    }

    public double ExternalReliabilityEastWest
    {
      get
      {
        return m_externalReliabilityEastWest;
      }
      private set
      {
        this.m_externalReliabilityEastWest = value;
      }
    }

    public double ExternalReliabilityHeight
    {
      get
      {
        return m_externalReliabilityHeight;
      }
      private set
      {
        this.m_externalReliabilityHeight = value;
      }
    }

    public double ExternalReliabilityNorthSouth
    {
      get
      {
        return m_externalReliabilityNorthSouth;
      }
      private set
      {
        this.m_externalReliabilityNorthSouth = value;
      }
    }

    public double FirstOrdinate
    {
      get
      {
        return extendedPosition.Value.FirstValue;
      }
    }

    public double GeoidSeparation
    {
      get
      {
        return extendedPosition.Value.GeoidSeparation;
      }
    }

    public double Latitude
    {
      get
      {
        return extendedPosition.Value.Latitude;
      }
    }

    public double Longitude
    {
      get
      {
        return extendedPosition.Value.Longitude;
      }
    }

    public double OrientationAbsoluteErrorEllipse
    {
      get
      {
        return orientationAbsoluteErrorEllipse;
      }
    }

    public double ResidualFirstOrdinate
    {
      get
      {
        {
          // The null-conditional chain yields null if any link is missing, and GetValueOrDefault
          // then turns it into the enum's zero value, which goes to whichever case matches it.
          // EastingNorthing returns ResidualX, NorthingEasting breaks out to ResidualY, and any
          // other value gives NaN.
          switch (((context == null ? null : context.DocumentContext)?.Perspective?.OrdinateProvider?.CoordinateOrder).GetValueOrDefault()) 
          {
            default:
            return double.NaN;
            
            case Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing:
            return ResidualX;
            
            case Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting:
            break;
          }
          return ResidualY;
        }
      }
    }

    public double ResidualSecondOrdinate
    {
      get
      {
        {
          // Mirrors ResidualFirstOrdinate: EastingNorthing gives ResidualY and NorthingEasting
          // gives ResidualX, so for both known orders the two getters return different residuals.
          // Any other value breaks out to NaN.
          switch (((context == null ? null : context.DocumentContext)?.Perspective?.OrdinateProvider?.CoordinateOrder).GetValueOrDefault()) 
          {
            default:
            break;
            
            case Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing:
            return ResidualY;
            
            case Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting:
            return ResidualX;
          }
          return double.NaN;
        }
      }
    }

    public double ResidualThirdOrdinate
    {
      get
      {
        return ResidualZ;
      }
    }

    public double ResidualX
    {
      get
      {
        return m_residualX;
      }
      private set
      {
        this.m_residualX = value;
      }
    }

    public double ResidualY
    {
      get
      {
        return m_residualY;
      }
      private set
      {
        this.m_residualY = value;
      }
    }

    public double ResidualZ
    {
      get
      {
        return m_residualZ;
      }
      private set
      {
        this.m_residualZ = value;
      }
    }

    public IEntity Root
    {
      get
      {
        return (IEntity)technicalPoint;
      }
    }

    public double SDHeightAbsoluteErrorEllipse
    {
      get
      {
        return sdHeightAbsoluteErrorEllipse;
      }
    }

    public double SecondOrdinate
    {
      get
      {
        return extendedPosition.Value.SecondValue;
      }
    }

    public double SemiMajorAxisAbsoluteErrorEllipse
    {
      get
      {
        return semiMajorAxisAbsoluteErrorEllipse;
      }
    }

    public double SemiMinorAxisAbsoluteErrorEllipse
    {
      get
      {
        return semiMinorAxisAbsoluteErrorEllipse;
      }
    }

    public double StandardDeviationFirstOrdinate
    {
      get
      {
        // Returns NaN when SetPoint has not yet created the lazy holder, instead of dereferencing
        // null; the other position getters have no such guard.
        if (extendedPosition == null)
        {
          return double.NaN;
        }
        return extendedPosition.Value.StandardDeviationFirstValue;
      }
    }

    public double StandardDeviationSecondOrdinate
    {
      get
      {
        if (extendedPosition == null)
        {
          return double.NaN;
        }
        return extendedPosition.Value.StandardDeviationSecondValue;
      }
    }

    public double StandardDeviationThirdOrdinate
    {
      get
      {
        if (extendedPosition == null)
        {
          return double.NaN;
        }
        return extendedPosition.Value.StandardDeviationThirdValue;
      }
    }

    public String TargetPointId
    {
      get
      {
        return m_targetPointId;
      }
      private set
      {
        this.m_targetPointId = value;
      }
    }

    public double ThirdOrdinate
    {
      get
      {
        return extendedPosition.Value.ThirdValue;
      }
    }

    public String ToolTip
    {
      get
      {
        return toolTip.Value;
      }
    }

    public double WGS84EllipsoidalHeight
    {
      get
      {
        return extendedPosition.Value.WGS84EllipsoidalHeight;
      }
    }

    public double WGS84Latitude
    {
      get
      {
        return extendedPosition.Value.WGS84Latitude;
      }
    }

    public double WGS84Longitude
    {
      get
      {
        return extendedPosition.Value.WGS84Longitude;
      }
    }

    public object GetSelectionExtension()
    {
      // A new extension is built on every call, so callers do not share one instance.
      AdjustmentResultSelectionExtension extension = new AdjustmentResultSelectionExtension();
      extension.IsReadOnlyMode = true;
      return extension;
    }

    /// <summary>
    /// Replaces all per-point state, so calling it again discards everything derived from the
    /// previous point.
    /// </summary>
    void SetPoint(ITechnicalPoint tp)
    {
      Dictionary<ObservationKind, IResidual> residuals = default(Dictionary<ObservationKind, IResidual>);
      IResidual residual = default(IResidual);
      IExternalReliability er = default(IExternalReliability);

      if (tp == null)
      {
        throw new ArgumentNullException(@"tp");
      }

      // An excess coordinate is kept as the passed instance. Every other role gets a new
      // TechnicalPoint built from tp, and the NaN writes below go through that new object.
      if (tp.PointRole == PointRole.ExcessCoordinate)
      {
        technicalPoint = tp;
      }
      else
      {
        technicalPoint = new TechnicalPoint(tp);
        switch (tp.PointRole)
        {
          // For these roles the horizontal position (X, Y) and its cofactors Q11 and Q22 become
          // NaN, so the horizontal values show as undefined.
          case PointRole.CrossingReference:
          case PointRole.ConstructedPoint:
            technicalPoint.Position.X = double.NaN;
            technicalPoint.Position.Y = double.NaN;
            technicalPoint.Position.Quality.Q11 = double.NaN;
            technicalPoint.Position.Quality.Q22 = double.NaN;
            break;

          // For these roles only the height (Z) and its cofactor Q33 become NaN.
          case PointRole.BridgeControl:
          case PointRole.EccentricReference:
            technicalPoint.Position.Z = double.NaN;
            technicalPoint.Position.Quality.Q33 = double.NaN;
            break;
        }
      }

      // New lazy holders are made here, so values cached for an earlier point are not reused.
      objectReference = new FastLazy<IObjectReference>(CreateObjectReference);
      // Reads the id from technicalPoint, the possibly blanked instance, not from tp.
      TargetPointId = (string)technicalPoint.PointId();
      toolTip = EnumTranslationProvider.GetLazyTranslation(technicalPoint.PointRole);
      extendedPosition = new FastLazy<ExtendedPosition>(CreateExtendedPosition);
      // The out arguments always assign the four ellipse fields, whatever the returned success
      // flag is; that flag is ignored.
      Alrinor.Sprout.Dom.TechnicalPointExtensions.TryGetAbsoluteErrorEllipse(technicalPoint, out semiMajorAxisAbsoluteErrorEllipse, out semiMinorAxisAbsoluteErrorEllipse, out sdHeightAbsoluteErrorEllipse, out orientationAbsoluteErrorEllipse);

      // Resetting first means that a point without a result, residuals or reliability shows NaN
      // rather than the previous point's numbers.
      ExternalReliabilityEastWest = double.NaN;
      ExternalReliabilityNorthSouth = double.NaN;
      ExternalReliabilityHeight = double.NaN;
      ResidualX = double.NaN;
      ResidualY = double.NaN;
      ResidualZ = double.NaN;

      // Without an adjusted result, the residuals and reliability stay NaN.
      if (technicalPoint.AdjustedResult == null)
      {
        return;
      }

      residuals = ((IAdjustedPointResult)technicalPoint.AdjustedResult).Residuals;
      if (residuals != null)
      {
        // A kind missing from the dictionary leaves its field at NaN. For example, a dictionary
        // holding only Height gives NaN for ResidualX and ResidualY and the height residual's
        // value for ResidualZ.
        if (residuals.TryGetValue(ObservationKind.Northing, out residual))
        {
          ResidualX = residual.Value;
        }
        if (residuals.TryGetValue(ObservationKind.Easting, out residual))
        {
          ResidualY = residual.Value;
        }
        if (residuals.TryGetValue(ObservationKind.Height, out residual))
        {
          ResidualZ = residual.Value;
        }
      }

      er = ((IAdjustedPointResult)technicalPoint.AdjustedResult).ExternalReliability;
      // Residuals read above are kept even when reliability is absent.
      if (er == null)
      {
        return;
      }
      // Reliability X maps to north-south and Y to east-west, matching the Northing-to-X residual
      // mapping.
      ExternalReliabilityNorthSouth = er.ExternalReliabilityX;
      ExternalReliabilityEastWest = er.ExternalReliabilityY;
      ExternalReliabilityHeight = er.ExternalReliabilityZ;
    }

    IObjectReference CreateObjectReference()
    {
      // Runs on the first ERef read; the casts throw InvalidCastException if the point is not an
      // IEntity and Identifyable.
      return (IObjectReference)ObjectReference.Create((Identifyable)(IEntity)technicalPoint);
    }

    ExtendedPosition CreateExtendedPosition()
    {
      // Runs on the first read of a position-backed getter. It uses technicalPoint with any NaN
      // blanking applied, and it needs context and its DocumentContext to be non-null at that
      // moment.
      return new ExtendedPosition(technicalPoint, context.DocumentContext.Perspective);
    }
  }
}
