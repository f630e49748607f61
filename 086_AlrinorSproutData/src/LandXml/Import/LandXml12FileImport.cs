using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  /// <summary>
  ///   Class LandXml12FileImport
  /// </summary>
  internal partial class LandXml12FileImport : LandXmlFileImport
  {
    private readonly Dictionary<string, GPSSetup> gpsInstrumentMap;
    private readonly Dictionary<string, ITPSInstrumentMeasurement> tpsInstrumentMap;
    private readonly Alrinor.Sprout.Data.LandXml.V12.LandXML landXml;

    /// <summary>
    /// Gets the landxml12.
    /// </summary>
    /// <value>The landxml12.</value>
    public LandXML RawLandXml
    {
      get
      {
        return landXml;
      }
    }

    private void CreateFreeCodes()
    {
      foreach (var surveyFeature in landXml.Items.OfType<Survey>().Where(s => s != null && s.Feature != null).SelectMany(s => s.Feature))
      {
        var feature = surveyFeature;
        var freeCode = Alrinor.Sprout.Data.LandXml.Conversion.CreateFreeCode(DataSource, feature.ToDictionary());

        // Features that produce no free code are skipped without error.
        if (freeCode == null)
        {
          continue;
        }

        // An invalid free code aborts the whole import, and any codes already added stay in
        // FreeCodes.
        if (!freeCode.IsValid)
        {
          throw new System.IO.InvalidDataException(Resources.Error_LandXml_2);
        }

        FreeCodes.Add(freeCode);
      }
    }

    /// <summary>
    /// Imports the transformation set.
    /// </summary>
    /// <param name="transformationSets">The transformation sets.</param>
    /// <param name="catalog">The catalog.</param>
    public void ImportTransformationSet(IList<ITransformationSet> transformationSets, IPersistenceCatalog catalog)
    {
      // Units are set before the CRS is read, so the coordinate values are converted with them.
      DetermineUnits();
      DetermineCRS();

      // The set is added only when it is valid and not the same as one already in the list, so
      // importing the same file twice adds it once.
#if OTHER_DOMAIN_VERSION
      if (TransformationSet != null && Alrinor.Sprout.Data.LandXml.Conversion.IsValidTransformationSet(TransformationSet) && !transformationSets.Any(t => t.IsSameAs(TransformationSet)))
      {
        using (var catalogScope = catalog.BeginReadWrite())
        {
          ProcessCoordinateSystemComponents(catalogScope);
        }

        // A data source already set on the set is kept.
        if (TransformationSet.DataSource == null)
        {
          TransformationSet.DataSource = DataSource;
        }

        transformationSets.Add(TransformationSet);
      }
#endif
    }

    /// <summary>
    /// Determines the CRS.
    /// </summary>
    protected void DetermineCRS()
    {
      // Only the first coordinate system element is used, and any others are ignored.
      var coordinateSystems = landXml.Items.OfType<CoordinateSystem>().FirstOrDefault();
      if (coordinateSystems == null || coordinateSystems.Feature == null)
      {
        return;
      }

#if OTHER_DOMAIN_VERSION
      var crsDict = coordinateSystems.Feature.FirstOrDefault(f => f is CRS).ToDictionary();
#endif
#if OTHER_DOMAIN_VERSION
      var coordinateOperationValuesDict = coordinateSystems.Feature.FirstOrDefault(f => f is CoordinateOperation).ToDictionaryExtend();
#endif
#if OTHER_DOMAIN_VERSION
      var verticalAxisValuesDict = coordinateSystems.Feature.FirstOrDefault(f => f is VerticalDatum).ToDictionary();
#endif
#if OTHER_DOMAIN_VERSION
      var normalGridValuesDict = coordinateSystems.Feature.FirstOrDefault(f => f is NormalGrid).ToDictionary();
#endif
#if OTHER_DOMAIN_VERSION
      var ellipsoidGridValuesDict = coordinateSystems.Feature.FirstOrDefault(f => f is EllipsoidGrid).ToDictionary();
#endif
#if OTHER_DOMAIN_VERSION
      var masterLevelingDatum = coordinateSystems.Feature.FirstOrDefault(f => f is EllipsoidGrid).ToDictionary();
#endif

#if OTHER_DOMAIN_VERSION
      TransformationSet = CreateCoordinateSystem(crsDict, coordinateOperationValuesDict, verticalAxisValuesDict, normalGridValuesDict, ellipsoidGridValuesDict, masterLevelingDatum);
#endif

      if (TransformationSet != null)
      {
        // When the file gives no name, the default name for a new transformation set is used.
        TransformationSet.Name = string.IsNullOrEmpty(coordinateSystems.name) ? Alrinor.Sprout.Workspace.Properties.Resources.New_TransformationSet_Name : coordinateSystems.name;
      }
    }

    /// <summary>
    /// Gets the level instrument information.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <returns>ILevelInstrumentInfo.</returns>
    protected ILevelInstrumentInfo GetOrCreateLevelInstrumentInfo(string id)
    {
      ILevelInstrumentInfo levelInstrumentInfo;
      // The cache is checked first, so the Add in the overload never sees a duplicate id.
      if (LevelInstrumentInfos.TryGetValue(id, out levelInstrumentInfo))
      {
        return levelInstrumentInfo;
      }

      // The first survey whose equipment has a matching id wins. If no survey matches, null is
      // returned and nothing is cached.
      foreach (var survey in landXml.Items.OfType<Survey>())
      {
        levelInstrumentInfo = GetOrCreateLevelInstrumentInfo(survey, id);
        if (levelInstrumentInfo != null)
        {
          break;
        }
      }

      return levelInstrumentInfo;
    }

    private ILevelInstrumentInfo GetOrCreateLevelInstrumentInfo(Survey survey, string id)
    {
      if (survey == null)
      {
        return null;
      }

      var instrumentDetails = survey.Equipment == null ? null : survey.Equipment.Item as InstrumentDetails;
      if (instrumentDetails == null || instrumentDetails.id != id)
      {
        return null;
      }

      ILevelInstrumentInfo levelInstrumentInfo = new LevelInstrumentInfo()
      {
#if OTHER_DOMAIN_VERSION
        InstrumentKind = instrumentDetails.model,
#endif
#if OTHER_DOMAIN_VERSION
        InstrumentManufacturer = instrumentDetails.manufacturer,
#endif
        SerialNumber = instrumentDetails.rodID,
#if OTHER_DOMAIN_VERSION
        SurveyDate = instrumentDetails.lastCalibratedDate
#endif
      };

      LevelInstrumentInfos.Add(id, levelInstrumentInfo);

      return levelInstrumentInfo;
    }

    #region TPS and GPS import helper

    /// <summary>
    ///   Determines whether this instance [can replace] the specified new curve.
    /// </summary>
    /// <param name="newCurve">The new curve.</param>
    /// <param name="oldCurve">The old curve.</param>
    /// <returns><c>true</c> if this instance [can replace] the specified new curve; otherwise, <c>false</c>.</returns>
    protected static bool CanReplace(ICurve newCurve, ICurve oldCurve)
    {
      // A spline may only be replaced by another spline. An arc may be replaced by an arc or a
      // best-fit arc. Any other old curve is never replaced.
      if (oldCurve is Spline)
      {
        return newCurve is Spline;
      }
      else if (oldCurve is Arc)
      {
        return newCurve is Arc || newCurve is BestFitArc;
      }
      return false;
    }

    #region Sprout Curve ID helper

    /// <summary>
    /// Curve node ids start at 1 and run across the list in order. A LineSegmentStrip with n points
    /// takes n - 1 ids and any other curve takes one. For example, with a 4-point strip followed by
    /// an arc, the strip is id 1 and the arc is id 4. Ids that fall inside a strip, such as 2 or 3,
    /// match no curve.
    /// </summary>
    protected static bool TryGetCurveByReferencedId(IList<ICurve> curves, int referencedCurveId, out ICurve curve, out int curveId)
    {
      curve = null;
      curveId = -1;
      // A referenced id of 0 could never match either, because counting starts at 1.
      if (curves.Count == 0 || referencedCurveId < 0)
      {
        return false;
      }

      var tmpNodeId = 1;
      curveId = 0;
      foreach (var tmp in curves)
      {
        if (tmpNodeId == referencedCurveId)
        {
          curve = curves[curveId];
          break;
        }

        // curveId is advanced before the id step, so on a match it is the list index of the found
        // curve.
        curveId++;
        var lineSegmentStrip = tmp as LineSegmentStrip;
        if (lineSegmentStrip != null)
        {
          tmpNodeId += lineSegmentStrip.Points.Count - 1;
        }
        else
        {
          tmpNodeId++;
        }
      }

      return curve != null;
    }

    /// <summary>
    /// The id is read from the text after the last underscore. For example, "C_0012" gives 12. A
    /// trailing underscore or no underscore returns false.
    /// </summary>
    protected static bool TryGetCurveId(string id, out int curveId)
    {
      curveId = -1;
      if (String.IsNullOrEmpty(id))
      {
        return false;
      }

      var usIndex = id.LastIndexOf('_');
      if (usIndex < 0)
      {
        return false;
      }

      if (usIndex + 1 < id.Length)
      {
        id = id.Substring(usIndex + 1);
      }
      else
      {
        return false;
      }

      // Leading spaces and zeros are trimmed first. A suffix made only of zeros, such as "_000",
      // leaves nothing to parse and so fails.
      if (!int.TryParse(id.TrimStart(' ', '0'), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out curveId))
      {
        return false;
      }

      // A signed suffix such as "_-5" parses, but it is rejected here.
      return curveId >= 0;
    }

    #endregion

    #endregion TPS and GPS import helper
  }
}
