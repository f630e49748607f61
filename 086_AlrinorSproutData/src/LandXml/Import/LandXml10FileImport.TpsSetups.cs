using AutoMapper;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class LandXml10FileImport : LandXmlFileImport
  {
    #region Processing Functions

    private void ProcessTPSInstrumentSetups(Survey survey, TPSInstrumentDetail tpsInstrumentDetail)
    {
      foreach (var instrumentSetup in survey.Items.OfType<InstrumentSetup>().Where(a => !string.IsNullOrEmpty(a.id)))
      {
        TPSInstrumentSetup tpsInstrumentSetup = new TPSInstrumentSetup()
        {
#if OTHER_DOMAIN_VERSION
          InstrumentOffsetHeight = instrumentSetup.instrumentHeight.ToDistance(HeightUnit),
#endif
#if OTHER_DOMAIN_VERSION
          InstrumentOffsetInfo = tpsInstrumentDetail.TPSInstrumentInfo
#endif
        };

        if (instrumentSetup.orientationAzimuthSpecified)
        {
          tpsInstrumentSetup.OrientationAzimuth = instrumentSetup.orientationAzimuth.ToDirection(DirectionUnit);
        }

        // Only the first PointType among the setup items is taken as the instrument's position;
        // any later ones are ignored here.
        PointType instrumentPointType = ((IList)instrumentSetup.Items).OfType<PointType>().FirstOrDefault();
        // A point with neither a reference nor a name takes the setup's station name, so
        // GetOrCreateTechnicalPoint has a name to find or create the point by.
        if ((instrumentPointType != null) &&
            string.IsNullOrEmpty(instrumentPointType.pntRef) &&
            string.IsNullOrEmpty(instrumentPointType.name))
        {
          instrumentPointType.name = instrumentSetup.stationName;
        }

#if OTHER_DOMAIN_VERSION
        tpsInstrumentSetup.TechnicalPoint = GetOrCreateTechnicalPoint(instrumentPointType);
#endif
#if OTHER_DOMAIN_VERSION
        tpsInstrumentSetup.ApplicationTimeStamp = GetTimeStamp(instrumentPointType);
#endif

        // The outer loop already drops setups without an id, so this check always passes here.
        if (!string.IsNullOrEmpty(instrumentSetup.id))
        {
          // Setups are keyed by the file's id, which is what traverse stations use later to find
          // their instrument setup.
          TPSInstrumentSetups.TryAddChecked(instrumentSetup.id, DataSource, tpsInstrumentSetup);
          TPSInstrumentDetails.TryAdd(instrumentSetup.id, tpsInstrumentDetail);
        }

        ProcessTPSTargets(instrumentSetup.Items.OfType<TargetSetup>());

        ProcessTPSInstrumentMeasurements((IList)instrumentSetup.Items, tpsInstrumentSetup, tpsInstrumentDetail);

        IEnumerable<ObservationGroup> observationGroups = instrumentSetup.Items.OfType<ObservationGroup>()
                                                                                .Where(a => !string.IsNullOrEmpty(a.id));
        foreach (ObservationGroup observationGroup in observationGroups)
        {
          ProcessObservationGroup(observationGroup, tpsInstrumentSetup, tpsInstrumentDetail);
        }

        // Runs after every observation group is read, because the delta angle right is derived
        // from the setup's complete set of observations.
        TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);

        if ((tpsInstrumentSetup.SetupApplication != null) &&
            tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
        {
          // Backsight observations are skipped so the setup's time stamp comes from the last
          // foresight or other observation; if only backsights exist, the point's own time stamp
          // is kept.
#if OTHER_DOMAIN_VERSION
          ITPSSetupObservation lastObservation = tpsInstrumentSetup.SetupApplication.SetupObservations.LastOrDefault(a => !(a is BackSightObservation));
#endif
#if OTHER_DOMAIN_VERSION
          if (lastObservation != null)
          {
#if OTHER_DOMAIN_VERSION
            tpsInstrumentSetup.ApplicationTimeStamp = lastObservation.ObservationTimeStamp;
#endif
          }
#endif
        }

        if (tpsInstrumentSetup.TechnicalPoint != null)
        {
#if OTHER_DOMAIN_VERSION
          tpsInstrumentSetup.TechnicalPoint.AddRole(PointRole.Station);
#endif
          // DateTime.MinValue means no time stamp was found, so the technical point keeps its
          // existing value rather than being reset.
#if OTHER_DOMAIN_VERSION
          if (tpsInstrumentSetup.ApplicationTimeStamp != DateTime.MinValue)
          {
            tpsInstrumentSetup.TechnicalPoint.TimeStamp = tpsInstrumentSetup.ApplicationTimeStamp;
          }
#endif
        }
      }
    }

    private void ProcessTPSTargets(IEnumerable<TargetSetup> targetSetups)
    {
      foreach (TargetSetup targetSetup in targetSetups.Where(a => !string.IsNullOrEmpty(a.id)))
      {
        GetOrCreateTPSTarget(targetSetup.id, targetSetup.targetHeight.ToDistance(HeightUnit), targetSetup.prismConstant.ToDistance(LinearUnit));
      }
    }

#if OTHER_DOMAIN_VERSION
    private bool ProcessTPSTraverseStations(Dom.Tps.Applications.ITPSTraverseApplication tpsTraverseApplication, XmlLinkedNode feature, IDictionary<string, TechnicalPoint> tpsTraverseControlPoints)
    {
      if (tpsTraverseApplication == null || feature == null)
      {
        return false;
      }

#if OTHER_DOMAIN_VERSION
      IEnumerable<TPSTraverseSetup> tpsTraverseSetups = feature.ToDictionary(true)
        .Where(p => (p.Key == ControlPointNameAttribute) || (p.Key == ControlPointIdentifierAttribute))
        .Select(p =>
         {
           TPSInstrumentSetup tpsInstrumentSetup;
           // The lookup uses the value of the control point name or identifier attribute;
           // a value with no registered setup yields null.
           if (!TPSInstrumentSetups.TryGetValue(p.Value, out tpsInstrumentSetup))
           {
             return null;
           }

           return new TPSTraverseSetup() { InstrumentSetup = tpsInstrumentSetup };
         });
#endif

#if OTHER_DOMAIN_VERSION
      return base.ProcessTPSTraverseStations(tpsTraverseApplication, tpsTraverseSetups, tpsTraverseControlPoints);
#endif
    }
#endif

    #endregion

    #region Save Functions

    private void PutTPSSurvey(ICatalogOperationUnit unit)
    {
      // Measurements are stored before traverse applications, which refer to the instrument setups
      // the measurements belong to.
      PutTPSMeasurements(unit);
      PutTPSTraverseApplications(unit);
    }

    #endregion
    #region Value Extract Validation and Conversion Functions

    bool IsTransformationSetExist(ITransformationSet transformationSet)
    {
      // Plain ordinal comparison, so a name that differs only in case does not count as the same
      // transformation set.
      return string.Equals(transformationSet.Name, TransformationSet);
    }

#if OTHER_DOMAIN_VERSION
    Alrinor.Sprout.Geometry.Shapes.ContourLine2 CreateContourLine(Contour countourLine)
    {
#if OTHER_DOMAIN_VERSION
      return new ContourLine2(countourLine.elev.ToDistance(LinearUnit), ParsePntList2D(countourLine.PntList2D));
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    IEnumerable<LandXmlFileImport.CurveInfo> CreateCurves(CoordGeom c)
    {
#if OTHER_DOMAIN_VERSION
      return CreateCurves(c, Alrinor.Sprout.Data.LandXml.Base.CoordGeomKind.PlanFeature);
#endif
    }
#endif

    Dom.Infrastructure.StationEquation ToStationEquation(StaEquation staEquation)
    {
      var stationEquation = new Dom.Infrastructure.StationEquation()
      {
        Description = staEquation.desc
      };
      // A missing back station takes the ahead station, so the equation then adds no offset.
#if OTHER_DOMAIN_VERSION
      stationEquation.StaBackEquals(staEquation.staBackSpecified ? staEquation.staBack.ToDistance(LinearUnit) : staEquation.staAhead.ToDistance(LinearUnit));
#endif
#if OTHER_DOMAIN_VERSION
      stationEquation.StaAheadEquals(staEquation.staAhead.ToDistance(LinearUnit));
#endif
      return stationEquation;
    }

    KeyValuePair<string, TechnicalPoint> GetTPSTraverseControlPoint(XmlLinkedNode controlPoint)
    {
      return GetTPSTraverseControlPoint(controlPoint.ToDictionary());
    }

    Dom.Tps.Applications.TPSTraverseSetup GetTPSTraverseSetup(KeyValuePair<string, string> p)
    {
      Dom.Tps.TPSInstrumentSetup tpsInstrumentSetup;
      if (!TPSInstrumentSetups.TryGetValue(p.Key, out tpsInstrumentSetup))
      {
        return null;
      }

      return new TPSTraverseSetup() { InstrumentSetup = tpsInstrumentSetup };
    }

    #endregion
  }
}
