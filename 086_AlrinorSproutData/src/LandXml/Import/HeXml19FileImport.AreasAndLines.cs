#nullable disable
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;
using Line = Alrinor.Sprout.Dom.Features.Line;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml19FileImport : LandXml12FileImport
  {
#if OTHER_DOMAIN_VERSION // CreateCurve inner guard left no return
    private Arc CreateCurve(HexagonLandXMLPlanFeatureCoordGeomCurve hexagonCoordCurve)
    {
      if (hexagonCoordCurve == null || hexagonCoordCurve.Items == null)
        return (Arc) null;
      // A curve needs exactly three references, and both parallel arrays must match in length so
      // each item has its element name at the same index.
      if (hexagonCoordCurve.Items.Length != 3 || hexagonCoordCurve.ItemsElementName.Length != 3)
        return (Arc) null;
      IPoint3 point3_1 = (IPoint3) null;
      IPoint3 point3_2 = (IPoint3) null;
      IPoint3 point3_3 = (IPoint3) null;
      for (int index = 0; index < hexagonCoordCurve.Items.Length; ++index)
      {
        PointType point = hexagonCoordCurve.Items[index];
        string pntRef = point != null ? point.pntRef : (string) null;
        // A missing or empty reference leaves that slot null, so the curve is dropped below rather
        // than built from two points.
        if (string.IsNullOrEmpty(pntRef))
          continue;
        switch (hexagonCoordCurve.ItemsElementName[index])
        {
          case Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType1.Start:
            point3_1 = this.GetTechnicalPoint(pntRef);
            break;
          case Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType1.End:
            point3_2 = this.GetTechnicalPoint(pntRef);
            break;
          case Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType1.Mid:
            point3_3 = this.GetTechnicalPoint(pntRef);
            break;
        }
      }
      // Any reference that did not resolve, or a role that was missing or repeated in place of
      // another, yields no arc.
      if (point3_1 == null || point3_2 == null || point3_3 == null)
        return (Arc) null;
      // Arc takes start, mid, end in that order, so the mid point goes second even though it is
      // collected third.
#if OTHER_DOMAIN_VERSION // ProjectSettings.SpatialTolerance
      return new Arc(point3_1, point3_3, point3_2, this.ProjectSettings.SpatialTolerance);
#endif
    }
#endif

    /// <summary>
    /// Same rules as the plan feature overload; the parcel schema uses its own choice enum, so the
    /// body cannot be shared.
    /// </summary>
#if OTHER_DOMAIN_VERSION // CreateCurve inner guard left no return
    private Arc CreateCurve(HexagonLandXMLParcelCoordGeomCurve hexagonCoordCurve)
    {
      if (hexagonCoordCurve == null || hexagonCoordCurve.Items == null)
        return (Arc) null;
      if (hexagonCoordCurve.Items.Length != 3 || hexagonCoordCurve.ItemsElementName.Length != 3)
        return (Arc) null;
      IPoint3 point3_1 = (IPoint3) null;
      IPoint3 point3_2 = (IPoint3) null;
      IPoint3 point3_3 = (IPoint3) null;
      for (int index = 0; index < hexagonCoordCurve.Items.Length; ++index)
      {
        PointType point = hexagonCoordCurve.Items[index];
        string pntRef = point != null ? point.pntRef : (string) null;
        if (string.IsNullOrEmpty(pntRef))
          continue;
        switch (hexagonCoordCurve.ItemsElementName[index])
        {
          case ItemsChoiceType2.Start:
            point3_1 = this.GetTechnicalPoint(pntRef);
            break;
          case ItemsChoiceType2.End:
            point3_2 = this.GetTechnicalPoint(pntRef);
            break;
          case ItemsChoiceType2.Mid:
            point3_3 = this.GetTechnicalPoint(pntRef);
            break;
        }
      }
      if (point3_1 == null || point3_2 == null || point3_3 == null)
        return (Arc) null;
#if OTHER_DOMAIN_VERSION // ProjectSettings.SpatialTolerance
      return new Arc(point3_1, point3_3, point3_2, this.ProjectSettings.SpatialTolerance);
#endif
    }
#endif

    private void CreateLines()
    {
#if OTHER_DOMAIN_VERSION // CS0030 Cannot convert type 'PlanFeature' to 'HexagonLandXMLPlanFeature', CS0272 The property or indexer 'Entity.Id' cannot be used in this context bec
      foreach (PlanFeature planFeature in this.RawLandXml.Items.OfType<PlanFeatures>().SelectMany<PlanFeatures, PlanFeature>(i => i.PlanFeature).Where<PlanFeature>(f => f is HexagonLandXMLPlanFeature && ((HexagonLandXMLPlanFeature) f).coordGeom != null))
      {
        // Null curves are skipped, so a feature whose curves all fail gives zero vertices and is
        // skipped below.
        Polyline polyline = new Polyline(planFeature.Items.OfType<CoordGeom>().SelectMany<CoordGeom, LandXmlFileImport.CurveInfo>(c => this.GetCurveInfo(c)).Select<LandXmlFileImport.CurveInfo, ICurve>(ci => ci.Curve).WhereNotNull<ICurve>(), DimensionKind.Planimetry3D);
#if OTHER_DOMAIN_VERSION // Polyline.NumberOfVertices
        if (polyline.NumberOfVertices <= 0)
          continue;
#endif
        Line line = new Line();
        // A single vertex is stored as a point, not as a one-vertex polyline.
#if OTHER_DOMAIN_VERSION // Line.Geometry, Polyline.GetVertex, Polyline.NumberOfVertices
        line.Geometry = polyline.NumberOfVertices != 1 ? (ICurve) polyline : (ICurve) polyline.GetVertex(0);
#endif
        line.Id = planFeature.name;
        this.ProcessLineCodes(line, LandXmlFileExtensions.ToDictionary(planFeature.Items.OfType<Feature>().FirstOrDefault<Feature>(f => f is HexagonLandXMLPlanFeatureCode)));
        // Lines without a name are not registered but are still checked for validity.
        if (!string.IsNullOrEmpty(line.Id))
          ((IDictionary<string, Line>) this.Lines).TryAddChecked<string, Line, Line>(line.Id, line);
        // An invalid line stops the whole import rather than being skipped.
        if (!line.IsValid)
          throw new InvalidDataException(Resources.CanNotCreateCurveInformationFromDataPleaseCheckValidityOfCoordinateInformationForPlanFeataureWithOID0OfTypeName1_3);
      }
#endif
    }

    private void ProcessAreas()
    {
      HexagonLandXMLParcel[] hexagonLandXmlParcelArray = this.rawHexagonLandXml?.Parcel;
      if (hexagonLandXmlParcelArray == null)
        return;
      for (int index1 = 0; index1 < hexagonLandXmlParcelArray.Length; ++index1)
      {
        HexagonLandXMLParcel parcel = hexagonLandXmlParcelArray[index1];
        Area area;
        // Parcels only enrich areas that already exist under the same name; unmatched parcels are
        // ignored.
        if (this.Areas.TryGetValue(parcel.name, out area))
        {
          this.ProcessCoordGeom((IFeature) area, parcel);
          if (parcel.DocFileRef != null && parcel.DocFileRef.Any<DocFileRef>())
          {
            DocFileRef[] source = parcel.DocFileRef;
            for (int index2 = 0; index2 < source.Length; ++index2)
            {
              DocFileRef rawImage = source[index2];
              Image orCreateImage = this.GetOrCreateImage(rawImage);
              // Each image may have several owners; a reference that yields no image is skipped.
              if (orCreateImage != null)
                ((IImage) orCreateImage).AddOwner((IEntity) area);
            }
          }
          HexagonLandXMLParcelAreaCode areaCode = parcel.AreaCode;
          // An area code with no code, no group and a zero style carries nothing and is not
          // applied.
          if (areaCode != null && (!string.IsNullOrEmpty(areaCode.code) || !string.IsNullOrEmpty(areaCode.codeGroup) || areaCode.style != 0))
            this.ProcessAreaCodes((IFeature) area, areaCode);
          // Attributes are applied only when at least one of them was present in the file.
#if OTHER_DOMAIN_VERSION // ProcessParcelAttributes missing
          if (parcel.areaSpecified || parcel.stateSpecified || parcel.parcelTypeSpecified || parcel.perimeterSpecified)
            ProcessParcelAttributes(area, parcel);
#endif
        }
      }
    }
  }
}
