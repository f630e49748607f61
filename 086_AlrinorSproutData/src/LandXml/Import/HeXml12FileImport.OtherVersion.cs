/*
 * Copies parsed LandXML v1.2 data into the domain model in two separate areas: the code-related
 * parts of a point, and a coordinate system definition. For points, MapPointPartsFromLandXml lets
 * the base import fill the common parts first, then copies codes, linework and info strings, but
 * only when the point is the PointCode subtype. For coordinate systems,
 * MapCoordSystemToCssDefinition looks at the runtime type of the system's Item and takes one of
 * two paths. A CsCs model gets its projection, transformation, geoid and ellipsoid mapped into
 * objects taken from CannesIoc. A customized projection gets its parameter object and ellipsoid
 * instead, and any other item type throws. After either path, CssDefinitionHelper adjusts the
 * extent and the EPSG code, in that order.
 */
using System;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using NLog;
using AngleKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind;
using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;

using HexagonLandXMLPointPointCode = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLPointPointCode;
using HexagonLandXMLCoordinateSystemCsCsModel = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemCsCsModel;
using HexagonLandXMLCoordinateSystemProjectionCustomizedProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
using HexagonLandXMLCoordinateSystemGeoidModel = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemGeoidModel;
using HexagonLandXMLCoordinateSystemProjectionUtmProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionUTMProjection;
using HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
using HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
using HexagonLandXMLCoordinateSystemEllipsoid = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemEllipsoid;
using HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
using HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
using HexagonLandXMLCoordinateSystemProjectionMercatorProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
using HexagonLandXMLCoordinateSystemProjectionObliqueMercator = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
using HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
using HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
using HexagonLandXMLCoordinateSystemProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjection;
using Approx1DTransformationType = Alrinor.Sprout.Data.LandXml.HeXml.V12.Approx1DTransformationType;
using Helmert2DTransformationType = Alrinor.Sprout.Data.LandXml.HeXml.V12.Helmert2DTransformationType;
using Helmert3DTransformationType = Alrinor.Sprout.Data.LandXml.HeXml.V12.Helmert3DTransformationType;
using HexagonLandXMLPoint = Alrinor.Sprout.Data.LandXml.V12.HexagonLandXMLPoint;
using ITechnicalPoint = Alrinor.Sprout.Dom.ITechnicalPoint;
using ICodeInstance = Alrinor.Sprout.Dom.Coding.ICodeInstance;
using CssDefinitionHelper = Alrinor.Sprout.Dom.CoordinateSystems.CssDefinitionHelper;
using CscsModel = Alrinor.Sprout.Dom.CoordinateSystems.CscsModel;
using Projection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection;
using CustomizedProjection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized;
using Mercator = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator;
using ObliqueMercator = Alrinor.Sprout.Dom.CoordinateSystems.Projections.ObliqueMercator;
using PolarStereographic = Alrinor.Sprout.Dom.CoordinateSystems.Projections.PolarStereographic;
using Utm = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Utm;
using CassiniSoldner = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CassiniSoldner;
using DoubleStereographic = Alrinor.Sprout.Dom.CoordinateSystems.Projections.DoubleStereographic;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;
using RectifiedSkewedOrthometric = Alrinor.Sprout.Dom.CoordinateSystems.Projections.RectifiedSkewedOrthometric;
using Lambert = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert;
using Lambert2 = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert2;
using Approx1DTransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Approx1D;
using Helmert2DTransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert2D;
using Helmert3DTransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert3D;
using TransformationModelKind = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind;
using Transformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  /// <summary>
  /// Class representing the CNF v1.2 import.
  /// </summary>
  internal sealed partial class HeXml12FileImport : LandXml12FileImport
  {
    /// <summary>
    /// Maps the LandXML point into the <see cref="ITechnicalPoint"/> and its parts.
    /// </summary>
    /// <param name="landXmlPoint">The LandXML point.</param>
    /// <param name="technicalPoint">The cnf point.</param>
    public override void MapPointPartsFromLandXml(HexagonLandXMLPoint landXmlPoint, ITechnicalPoint technicalPoint)
    {
      // The base import maps the parts shared by all LandXML points first; the steps below only
      // add code-related data to that result.
      base.MapPointPartsFromLandXml(landXmlPoint, technicalPoint);

      // Any other point type stops after the base mapping, so none of the code, group, attribute,
      // linework or info mapping below runs for it.
      if (landXmlPoint is HexagonLandXMLPointPointCode hePointPointCode)
      {
        // A null code array is tolerated: MapPointCodesFromLandXml returns without touching the
        // point.
        MapPointCodesFromLandXml(hePointPointCode.code, technicalPoint);
        MapStringableCodeFromLandXml(hePointPointCode.codeDesc, technicalPoint);
        MapGroupCodeFromLandXml(hePointPointCode.codeGroup, technicalPoint);
        MapAttributeFromLandXml(hePointPointCode.Attribute, technicalPoint);

        // The whole point-code object is passed rather than a single value, because the linework
        // value must be read together with its Specified flag.
        MapLineworkCodeFromLandXml(hePointPointCode, technicalPoint);
        // Information strings are handled last; a null or empty array leaves the point's Info
        // untouched.
        MapPointInfoFromLandXml(hePointPointCode.codeInformation, technicalPoint);
      }
    }

    /// <summary>
    /// Maps the Linework code in the LandXML point into technical points point code.
    /// </summary>
    /// <param name="landXmlPointAttributes">The LandXMLPointPointCode.</param>
    /// <param name="technicalPoint">The cnf point.</param>
    private static void MapLineworkCodeFromLandXml(HexagonLandXMLPointPointCode landXmlPointAttributes, ITechnicalPoint technicalPoint)
    {
      // The linework value is read only when its companion Specified flag is set. Without the flag
      // the point keeps whatever code instances it already has, and the value field is ignored.
      if (landXmlPointAttributes.codeLineworkSpecified)
      {
        var codeLinework = landXmlPointAttributes.codeLinework;
        // The linework value is turned into a stringable code before it is used as the key for the
        // point's code instances.
        var stringableCode = ToStringableCode(codeLinework);
        // The same stringable code is both the lookup key and the value written onto the code
        // instance that GetOrAddCodeInstance returns.
        technicalPoint.AbstractPoint.GetOrAddCodeInstance(stringableCode).StringableCode = stringableCode;
      }
    }

    /// <summary>
    /// Maps the LandXML point codes into the cnf point codes.
    /// </summary>
    /// <param name="landXmlPointCodes">The LandXMLPointPointCodeCode.</param>
    /// <param name="technicalPoint">The cnf point.</param>
    private static void MapPointCodesFromLandXml(string[] landXmlPointCodes, ITechnicalPoint technicalPoint)
    {
      // A missing code element shows up as a null array; returning here keeps the loop from
      // throwing. An empty array simply loops zero times.
      if (landXmlPointCodes == null)
      {
        return;
      }

      foreach(var landXmlPointCode in landXmlPointCodes)
      {
        // The returned code instance is discarded; the call is made only to register the code
        // string on the point's abstract point.
        technicalPoint.AbstractPoint.GetOrAddCodeInstance(landXmlPointCode);
      }
    }

    /// <summary>
    /// Maps the point info from LandXML into technical point.
    /// </summary>
    /// <param name="landXmlPointInfo">The LandXMLPointPointCodeCodeInformation.</param>
    /// <param name="technicalPoint">The cnf point.</param>
    private static void MapPointInfoFromLandXml(string[] landXmlPointInfo, ITechnicalPoint technicalPoint)
    {
      // Both null and empty arrays return before any info object is created, so a point with no
      // information text never gets a fresh standard info.
      if(landXmlPointInfo == null || landXmlPointInfo.Length == 0)
      {
        return;
      }
      
      // A standard point info is created only when the current Info reports itself transient. An
      // existing non-transient Info is kept and extended by the loop below.
      if (technicalPoint.Info.IsTransient())
      {
        technicalPoint.Info = DomModelFactory.CreateStandardPointInfo();
      }

      foreach(var s in landXmlPointInfo)
      {
        // Each string is checked on its own against the point's current standard info before it is
        // added.
        AddInfoIfNotDuplicate(technicalPoint, s);
      }
    }

    /// <summary>
    /// Adds the information if not duplicate.
    /// </summary>
    /// <param name="technicalPoint">The cnf point.</param>
    /// <param name="s">The string containing the information.</param>
    private static void AddInfoIfNotDuplicate(ITechnicalPoint technicalPoint, string s)
    {
      // The predicate runs against each standard info's CustomInfo; a new info is created only
      // when the query returns null, meaning no standard info matched the string.
      if (technicalPoint.QueryStandardInfo(p => p.CustomInfo.Contains(s)) == null)
      {
        technicalPoint.CreateInfo(s);
      }
    }
    

    #region CoordinateSystem

    /// <summary>
    /// Maps a LandXML coordinate system to this instance.
    /// </summary>
    /// <param name="hexaonLandXmlCoordinateSystem">HexagonLandXMLCoordinateSystem containing all information.</param>
    /// <exception cref="InvalidOperationException">LandXML element was not defined.</exception>
    public static void MapCoordSystemToCssDefinition(HexagonLandXMLCoordinateSystem hexaonLandXmlCoordinateSystem)
    {
      // The as-cast yields null for any other item type, which sends control to the
      // customized-projection branch below.
      var hexagonCscsModel = hexaonLandXmlCoordinateSystem.Item as HexagonLandXMLCoordinateSystemCsCsModel;
      if (hexagonCscsModel != null)
      {
        // The model comes from the CannesIoc container. Its name is the DocFileRef name, or null
        // when the model has no DocFileRef.
        var cscsModel = CannesIoc.Get<CscsModel>();
        cscsModel.Name = hexagonCscsModel.DocFileRef?.name;
        cscsModel.ModelKind = ToCscsModelKind(hexagonCscsModel.csCsModelKind);
        
        // Projections and transformations are both read from the same Items1 array; each mapper
        // gets the entries of its own kind and looks only at the first of them.
        MapProjections(cscsModel, hexagonCscsModel.Items1.Where(p => !IsTransformationItem(p.Item)).ToArray());
        // Each mapper receives only its own kind of entry from the shared array, so the two
        // filtered arrays together cover every entry in Items1.
        MapTransformations(cscsModel, hexagonCscsModel.Items1.Where(p => IsTransformationItem(p.Item)).ToArray());
        // Only the first geoid entry in the array is read.
        MapGeoidModel(cscsModel, hexagonCscsModel.GeoidModel);
        
        // The ellipsoid is mapped after the projection and transformations; the customized branch
        // uses the same helper, so both paths set the ellipsoid the same way.
        MapCssDefinitionMetadata(hexaonLandXmlCoordinateSystem, cscsModel);
      }
      else
      {
        // Reached only when Item is not a CsCs model. A customized projection is the second and
        // last accepted kind.
        var hexagonCustomizedProjection = hexaonLandXmlCoordinateSystem.Item as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
        if (hexagonCustomizedProjection != null)
        {
          var customizedProjection = CannesIoc.Get<CustomizedProjection>();
          customizedProjection.Name = hexagonCustomizedProjection.name;
          // The kind is converted from the LandXML enumeration by ToCustomizedProjectionKind
          // before it is stored.
          customizedProjection.ProjectionKind = ToCustomizedProjectionKind(hexagonCustomizedProjection.customizedProjectionKind);

          // Parameter creation accepts fewer item types than MapProjections: UTM, Mercator,
          // oblique Mercator, polar stereographic and rectified skewed orthometric. A
          // Cassini-Soldner, double stereographic or Lambert item therefore throws here.
          customizedProjection.ProjectionParam = CreateCustomizedProjectionParameters(hexagonCustomizedProjection.Items);

          MapCssDefinitionMetadata(hexaonLandXmlCoordinateSystem, customizedProjection);
        }
        else
        {
          // Any other item type stops the import with an exception whose message names the runtime
          // type of the item.
          throw new InvalidOperationException("Unknown LandXML element: " + hexaonLandXmlCoordinateSystem.Item.GetType());
        }
      }

      // Both adjustments run after either successful branch and take no arguments. Whatever they
      // adjust is not passed in from this method, and the extent is adjusted before the EPSG code.
      CssDefinitionHelper.AdjustExtent();
      CssDefinitionHelper.AdjustEpsgCode();
    }

    /// <summary>
    /// Tells whether an Items1 entry holds a transformation.
    /// </summary>
    /// <param name="item">The entry's item.</param>
    /// <returns>True for a transformation item.</returns>
    private static bool IsTransformationItem(object item)
    {
      // Only these three types count as transformations. Every other entry, including an
      // unrecognised type, is routed to MapProjections, where an unknown type throws.
      return item is Approx1DTransformationType || item is Helmert2DTransformationType || item is Helmert3DTransformationType;
    }

    /// <summary>
    /// Maps a geoid model to the CscsModel.
    /// </summary>
    /// <param name="cscsModel">The cscsModel that gets the mapping.</param>
    /// <param name="geoidModel">The geoid model's LandXML data.</param>
    private static void MapGeoidModel(CscsModel cscsModel, HexagonLandXMLCoordinateSystemGeoidModel[] geoidModel)
    {
      // for the moment only one geoid model is supported
      var geoid = geoidModel.FirstOrDefault();
      // An empty array gives null here, and the method then does nothing. Any entries after the
      // first are ignored.
      if(geoid != null)
      {
        // A new geoid model object is taken from the container for the first entry.
        var geoidModel1 = CannesIoc.Get<GeoidModel>();
        // Name and FileName both come from the same DocFileRef name. They end up equal, or both
        // null when DocFileRef is missing.
        geoidModel1.Name = geoid.DocFileRef?.name;
        geoidModel1.CoordinateSystemKind = ToCoordinateSystemKind(geoid.coordinateSystemKind);
        // The datum and the coordinate system kind are each converted from their LandXML
        // enumerations before they are assigned.
        geoidModel1.GeodeticDatum = ToGeodeticDatumKind(geoid.geodeticDatumKind);
        geoidModel1.FileName = geoid.DocFileRef?.name;
      }
    }

    /// <summary>
    /// Maps the projections defined in the LandXMLCoordinateSystem to the CssDefinition.
    /// </summary>
    /// <param name="cscsModel">The cscsModel that gets the mappings.</param>
    /// <param name="projections">The LandXML projections.</param>
    /// <exception cref="InvalidOperationException">LandXML element was not defined.</exception>
    private static void MapProjections(CscsModel cscsModel, HexagonLandXMLCoordinateSystemProjection[] projections)
    {
      // for the moment only one projection is supported
      var hexagonProjection = projections.FirstOrDefault();

      // With no projection entry, the model's Projection is left as it was, and the method returns
      // without error.
      if (hexagonProjection == null)
      {
        return;
      }

      // The item is tested against each supported type in turn, and the first matching branch
      // builds the domain projection. Every branch ends by replacing cscsModel.Projection.
      var utmProjection = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionUtmProjection;
      if (utmProjection != null)
      {
        var projection = CannesIoc.Get<Utm>();
        projection.Name = utmProjection.name;
        projection.Hemisphere = ToHemisphereKind(utmProjection.hemisphere);
        // The zone number is stored as text and parsed with the helper's current culture. For
        // example "32" becomes 32, while a non-numeric string makes int.Parse throw.
        projection.ZoneNumber = int.Parse(utmProjection.zoneNumber, DataSerializationDefinition.ToHelper.CurrentCultureInfo);

        cscsModel.Projection = projection;
      }
      else
      {
        // This branch copies only FalseN, Lambda0 and scale0. Any other Mercator properties keep
        // the values the container-created object already has.
        var transverseMercatorProjection = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
        if (transverseMercatorProjection != null)
        {
          var projection = CannesIoc.Get<Mercator>();
          projection.Name = transverseMercatorProjection.name;
          projection.FalseN = transverseMercatorProjection.falseN;
          projection.Lambda0 = transverseMercatorProjection.lambda0;
          projection.Scale = transverseMercatorProjection.scale0;
          
          cscsModel.Projection = projection;
        }
        else
        {
          var cassiniSoldnerProjection = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
          if (cassiniSoldnerProjection != null)
          {
            var projection = CannesIoc.Get<CassiniSoldner>();
            projection.Name = cassiniSoldnerProjection.name;
            projection.FalseE = cassiniSoldnerProjection.falseE;
            // Unlike the other branches, Cassini-Soldner converts lambda0 and phi0 with
            // ToLongitude and ToLatitude in AngularUnit.Default instead of assigning them
            // directly.
            projection.Lambda0 = cassiniSoldnerProjection.lambda0.ToLongitude(AngularUnit.Default);
            projection.Phi0 = cassiniSoldnerProjection.phi0.ToLatitude(AngularUnit.Default);
            projection.Scale = cassiniSoldnerProjection.scale0;

            // Only the Cassini-Soldner branch copies the cs2cs processing kind, converted by
            // ToCs2CsProcessingKind.
            projection.Cs2CsProcessing = ToCs2CsProcessingKind(cassiniSoldnerProjection.cs2csProcessing);
            
            cscsModel.Projection = projection;
          }
          else
          {
            // Double stereographic copies the false easting and northing, both origin angles and
            // the scale, all assigned directly.
            var doubleStereographicProjection = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if (doubleStereographicProjection != null)
            {
              var projection = CannesIoc.Get<DoubleStereographic>();
              projection.Name = doubleStereographicProjection.name;
              projection.FalseE = doubleStereographicProjection.falseE;
              projection.FalseN = doubleStereographicProjection.falseN;
              projection.Lambda0 = doubleStereographicProjection.lambda0;
              projection.Phi0 = doubleStereographicProjection.phi0;
              projection.Scale = doubleStereographicProjection.scale0;
              
              cscsModel.Projection = projection;
            }
            else
            {
              // The Lambert variant without scale maps to Lambert2 and carries Phi2 instead of a
              // scale factor.
              var hexagonLambertProjectionWithoutScale = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
              if (hexagonLambertProjectionWithoutScale != null)
              {
                var projection = CannesIoc.Get<Lambert2>();
                projection.Name = hexagonLambertProjectionWithoutScale.name;
                projection.FalseE = hexagonLambertProjectionWithoutScale.falseE;
                projection.FalseN = hexagonLambertProjectionWithoutScale.falseN;
                projection.Lambda0 = hexagonLambertProjectionWithoutScale.lambda0;
                projection.Phi0 = hexagonLambertProjectionWithoutScale.phi0;
                projection.Phi2 = hexagonLambertProjectionWithoutScale.phi2;

                cscsModel.Projection = projection;
              }
              else
              {
                // The conformal conic Lambert maps to Lambert and copies Phi together with scale0;
                // this is the scaled counterpart of the branch above.
                var hexagonLambertConformalConicProjection = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
                if (hexagonLambertConformalConicProjection != null)
                {
                  var projection = CannesIoc.Get<Lambert>();
                  projection.Name = hexagonLambertConformalConicProjection.name;
                  projection.FalseE = hexagonLambertConformalConicProjection.falseE;
                  projection.FalseN = hexagonLambertConformalConicProjection.falseN;
                  projection.Lambda0 = hexagonLambertConformalConicProjection.lambda0;
                  projection.Phi0 = hexagonLambertConformalConicProjection.phi0;
                  projection.Phi = hexagonLambertConformalConicProjection.phi;
                  projection.Scale = hexagonLambertConformalConicProjection.scale0;

                  cscsModel.Projection = projection;
                }
                else
                {
                  // Oblique Mercator copies the angle together with its kind from angleChoice,
                  // plus an initial longitude. No false northing is set here.
                  var csvObliqueMercator = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
                  if (csvObliqueMercator != null)
                  {
                    var projection = CannesIoc.Get<ObliqueMercator>();
                    projection.Name = csvObliqueMercator.name;
                    projection.FalseE = csvObliqueMercator.falseE;
                    projection.Lambda0 = csvObliqueMercator.lambda0;
                    projection.Phi0 = csvObliqueMercator.phi0;
                    projection.Angle = csvObliqueMercator.angle;
                    projection.AngleKind = ToAngleKind(csvObliqueMercator.angleChoice);
                    projection.Scale = csvObliqueMercator.scale0;
                    // InitialLongitude is copied only in this branch; the oblique Mercator built
                    // for a customized projection does not set it.
                    projection.InitialLongitude = csvObliqueMercator.initLongitude;

                    cscsModel.Projection = projection;
                  }
                  else
                  {
                    // Polar stereographic copies false easting and northing, both origin angles
                    // and the scale.
                    var csvPolarStereographic = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
                    if (csvPolarStereographic != null)
                    {
                      var projection = CannesIoc.Get<PolarStereographic>();
                      projection.Name = csvPolarStereographic.name;
                      projection.FalseE = csvPolarStereographic.falseE;
                      projection.FalseN = csvPolarStereographic.falseN;
                      projection.Lambda0 = csvPolarStereographic.lambda0;
                      projection.Phi0 = csvPolarStereographic.phi0;
                      projection.Scale = csvPolarStereographic.scale0;

                      cscsModel.Projection = projection;
                    }
                    else
                    {
                      // Rectified skewed orthometric is the last type accepted; it adds the
                      // Rectify value on top of the angle and angle kind.
                      var hexagonRectifiedSkewedOrthometricProjection = hexagonProjection.Item as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
                      if (hexagonRectifiedSkewedOrthometricProjection != null)
                      {
                        var projection = CannesIoc.Get<RectifiedSkewedOrthometric>();
                        projection.Name = hexagonRectifiedSkewedOrthometricProjection.name;
                        projection.FalseE = hexagonRectifiedSkewedOrthometricProjection.falseE;
                        projection.FalseN = hexagonRectifiedSkewedOrthometricProjection.falseN;
                        projection.Lambda0 = hexagonRectifiedSkewedOrthometricProjection.lambda0;
                        projection.Phi0 = hexagonRectifiedSkewedOrthometricProjection.phi0;
                        projection.Angle = hexagonRectifiedSkewedOrthometricProjection.angle;
                        projection.AngleKind = ToAngleKind(hexagonRectifiedSkewedOrthometricProjection.angleChoice);
                        projection.Rectify = hexagonRectifiedSkewedOrthometricProjection.rectify;
                        projection.Scale = hexagonRectifiedSkewedOrthometricProjection.scale0;

                        cscsModel.Projection = projection;
                      }
                      else
                      {
                        // An item matching none of the eight types throws, naming its runtime
                        // type, and no projection is assigned.
                        throw new InvalidOperationException("Unknown LandXML element: " + hexagonProjection.Item.GetType());
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates the customized projection parameters.
    /// </summary>
    /// <param name="items">The HexagonLandXMLCoordinateSystemProjection items.</param>
    /// <returns>The <see cref="IProjectionParam"/>.</returns>
    /// <exception cref="InvalidOperationException">If the type is unknown.</exception>
    private static IProjectionParam CreateCustomizedProjectionParameters(object items)
    {
      // Unlike MapProjections, this uses a flat sequence of casts with early returns. The first
      // type that matches supplies the returned parameter object.
      var utm = items as HexagonLandXMLCoordinateSystemProjectionUtmProjection;
      if(utm != null)
      {
        var projection = CannesIoc.Get<Utm>();
        projection.Name = utm.name;
        projection.Hemisphere = ToHemisphereKind(utm.hemisphere);
        // The zone number is parsed exactly as in MapProjections, so a non-numeric zone throws
        // here as well.
        projection.ZoneNumber = int.Parse(utm.zoneNumber, DataSerializationDefinition.ToHelper.CurrentCultureInfo);
        
        return projection;
      }

      // This Mercator mapping also copies phi0 into Phi0, which the Mercator branch in
      // MapProjections does not.
      var mercator = items as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
      if (mercator != null)
      {
        var projection = CannesIoc.Get<Mercator>();
        projection.Name = mercator.name;
        projection.FalseN = mercator.falseN;
        projection.Lambda0 = mercator.lambda0;
        projection.Phi0 = mercator.phi0;
        projection.Scale = mercator.scale0;

        return projection;
      }

      // The oblique Mercator and polar stereographic objects built here get no Name. The name is
      // set on the customized projection that owns them.
      var obliqueMercator = items as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
      if (obliqueMercator != null)
      {
        var projection = CannesIoc.Get<ObliqueMercator>();
        projection.FalseE = obliqueMercator.falseE;
        projection.Lambda0 = obliqueMercator.lambda0;
        projection.Phi0 = obliqueMercator.phi0;
        projection.Angle = obliqueMercator.angle;
        // The angle kind is converted from angleChoice the same way as in MapProjections.
        projection.AngleKind = ToAngleKind(obliqueMercator.angleChoice);
        projection.Scale = obliqueMercator.scale0;
        
        return projection;
      }

      var polarStereographic = items as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
      if (polarStereographic != null)
      {
        var projection = CannesIoc.Get<PolarStereographic>();
        projection.FalseE = polarStereographic.falseE;
        projection.FalseN = polarStereographic.falseN;
        projection.Lambda0 = polarStereographic.lambda0;
        projection.Phi0 = polarStereographic.phi0;
        projection.Scale = polarStereographic.scale0;
        
        return projection;
      }

      // Rectified skewed orthometric is mapped with the same fields as in MapProjections, name
      // included.
      var rectified = items as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
      if (rectified != null)
      {
        var projection = CannesIoc.Get<RectifiedSkewedOrthometric>();
        projection.Name = rectified.name;
        projection.FalseE = rectified.falseE;
        projection.FalseN = rectified.falseN;
        projection.Lambda0 = rectified.lambda0;
        projection.Phi0 = rectified.phi0;
        projection.Angle = rectified.angle;
        projection.AngleKind = ToAngleKind(rectified.angleChoice);
        projection.Rectify = rectified.rectify;
        projection.Scale = rectified.scale0;

        return projection;
      }

      // Reached when items matches none of the five accepted types, so the customized import fails
      // instead of storing a null parameter object.
      throw new InvalidOperationException("Unknown LandXML element: " + items.GetType());
    }

    /// <summary>
    /// Maps the transformations defined in the LandXMLCoordinateSystem to the CssDefinition.
    /// </summary>
    /// <param name="cscsModel">The cscsModel that gets the mappings.</param>
    /// <param name="transformations">The LandXML transformations.</param>
    /// <exception cref="InvalidOperationException">LandXML element was not defined.</exception>
    private static void MapTransformations(CscsModel cscsModel, HexagonLandXMLCoordinateSystemProjection[] transformations)
    {
      // Just one transformation is allowed and supported!
      var hexagonTransformation = transformations.FirstOrDefault();
      // An empty transformation list leaves the model's transformations unchanged. Only the first
      // entry is mapped, and any later ones are ignored.
      if (hexagonTransformation == null)
      {
        return;
      }

      var approxTransformation1D = hexagonTransformation.Item as Approx1DTransformationType;
      if (approxTransformation1D != null)
      {
        var transformation = CannesIoc.Get<Approx1DTransformation>();
        transformation.Name = approxTransformation1D.name;
        // The LandXML parA value goes into B and parC goes into C.
        transformation.B = approxTransformation1D.parA;
        transformation.C = approxTransformation1D.parC;
        // X0 and Y0 are each converted with ToDistance in LinearUnit.Millimetre, and the results
        // form the two components of the barycentre.
        transformation.Barycentre = new Vector2D(approxTransformation1D.X0.ToDistance(LinearUnit.Millimetre), approxTransformation1D.Y0.ToDistance(LinearUnit.Millimetre));
        transformation.HeightKind = ToHeightKind(approxTransformation1D.heightKind);
        
        // The transformation is appended with Add, so transformations already held by the model
        // remain in the collection.
        cscsModel.Transformations.Add(transformation);
      }
      else
      {
        var hexagonHelmert2DTransformation = hexagonTransformation.Item as Helmert2DTransformationType;
        if (hexagonHelmert2DTransformation != null)
        {
          var transformation = CannesIoc.Get<Helmert2DTransformation>();
          transformation.Name = hexagonHelmert2DTransformation.name;
          // The 2D rotation is assigned as read, while the 3D branch converts each rotation with
          // ToRawAngle.
          transformation.Rotation = hexagonHelmert2DTransformation.rotation;
          // The rotation origin and the shift are each built from the separate X and Y values in
          // the LandXML element.
          transformation.RotationOrigin = new Vector2D(hexagonHelmert2DTransformation.rotationOriginalX,
                                                       hexagonHelmert2DTransformation.rotationOriginalY);
          transformation.Shift = new Vector2D(hexagonHelmert2DTransformation.shiftdX, hexagonHelmert2DTransformation.shiftdY);
          transformation.Scale = hexagonHelmert2DTransformation.scale;
          // The model kind is converted by ToTransformationModelKind; the 2D variant has no height
          // kind, unlike the 1D and 3D ones.
          transformation.ModelKind = ToTransformationModelKind(hexagonHelmert2DTransformation.transformationModel);
          
          cscsModel.Transformations.Add(transformation);
        }
        else
        {
          var hexagonHelmert3DTransformation = hexagonTransformation.Item as Helmert3DTransformationType;
          if (hexagonHelmert3DTransformation != null)
          {
            var transformation = CannesIoc.Get<Helmert3DTransformation>();
            transformation.Name = hexagonHelmert3DTransformation.name;
            // Each of the three rotations is converted with ToRawAngle in AngularUnit.Default
            // before it is stored.
            transformation.RotationX = hexagonHelmert3DTransformation.rotationX.ToRawAngle(AngularUnit.Default);
            transformation.RotationY = hexagonHelmert3DTransformation.rotationY.ToRawAngle(AngularUnit.Default);
            transformation.RotationZ = hexagonHelmert3DTransformation.rotationZ.ToRawAngle(AngularUnit.Default);
            transformation.RotationOrigin = new Vector3D(hexagonHelmert3DTransformation.rotationOriginalX,
                                                       hexagonHelmert3DTransformation.rotationOriginalY,
                                                       hexagonHelmert3DTransformation.rotationOriginalZ);
            transformation.Shift = new Vector3D(hexagonHelmert3DTransformation.shiftdX,
                                                hexagonHelmert3DTransformation.shiftdY,
                                                hexagonHelmert3DTransformation.shiftdZ);
            transformation.Scale = hexagonHelmert3DTransformation.scale;
            // Height kind and model kind are both converted from the LandXML enumerations, and the
            // 3D transformation is the only one that carries both.
            transformation.HeightKind = ToHeightKind(hexagonHelmert3DTransformation.heightKind);
            transformation.ModelKind = ToTransformationModelKind(hexagonHelmert3DTransformation.transformationModel);
            
            cscsModel.Transformations.Add(transformation);
          }
          else
          {
            // An item that is none of the three transformation types throws, naming its runtime
            // type. Because of the IsTransformationItem filter, this branch is not reached from
            // MapCoordSystemToCssDefinition.
            throw new InvalidOperationException("Unknown LandXML element: " + hexagonTransformation.Item.GetType());
          }
        }
      }
    }

    /// <summary>
    /// Maps the information defined in the HexagonLandXMLCoordinateSystem to the CssDefinition.
    /// </summary>
    /// <param name="hexaonLandXmlCoordinateSystem">The LandXML information.</param>
    /// <param name="cssDefinition">The <see cref="CssDefinition"/>.</param>
    private static void MapCssDefinitionMetadata(HexagonLandXMLCoordinateSystem hexaonLandXmlCoordinateSystem, CssDefinition cssDefinition)
    {
      // Ellipsoid
      var hexagonEllipsoid = hexaonLandXmlCoordinateSystem.Ellipsoid;
      // A new ellipsoid is created each time, filled with the name, flattening and semi-major
      // axis, and it replaces the definition's current ellipsoid.
      var ellipsoid = CannesIoc.Get<Ellipsoid>();
      ellipsoid.Name = hexagonEllipsoid.name;
      ellipsoid.Flattening = hexagonEllipsoid.Flattening;
      ellipsoid.SemiMajorAxis = hexagonEllipsoid.SemiMajorAxis;
      
      cssDefinition.Ellipsoid = ellipsoid;
    }

    #endregion
  }
}
