using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Alignment = Alrinor.Sprout.Dom.Infrastructure.Alignment;

#nullable enable
namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml12FileImport : LandXml12FileImport
  {
    private Image CreateImage(DocFileRef hexagonImageReference)
    {
      Image image = new Image();
      // A null reference yields an unnamed image that is not linked to any file.
      if (hexagonImageReference == null)
        return image;
      if (!string.IsNullOrEmpty(hexagonImageReference.name))
        image.Name = hexagonImageReference.name;
      string extension = "";
      if (!string.IsNullOrEmpty(hexagonImageReference.fileFormat))
        extension = hexagonImageReference.fileFormat;
      string fileName2 = "";
      if (!string.IsNullOrEmpty(hexagonImageReference.location))
        fileName2 = hexagonImageReference.location;
      string fileName1 = this.FilePath;
      string obj;
      // A name that already has an extension is used as is; otherwise the file format is appended,
      // e.g. name "plan" with format ".png" gives "~/plan.png".
      if (Path.HasExtension(image.Name))
        obj = image.Name;
      else
        obj = string.Format(CultureInfo.InvariantCulture, "~/{0}{1}", image.Name, extension);
#if OTHER_DOMAIN_VERSION
      string fileName = this.AddFile(fileName1, fileName2, obj);
#endif
      // TryAdd keeps the first file name registered for an image name; later duplicates do not
      // overwrite it.
#if OTHER_DOMAIN_VERSION
      ImageFileNames.TryAdd(image.Name, fileName);
#endif
      return image;
    }

    private Image? GetOrCreateImage(DocFileRef hexagonImageReference)
    {
      // Images are keyed by name, so a nameless reference cannot be shared and is skipped.
      if (string.IsNullOrEmpty(hexagonImageReference.name))
        return null;
      Image image = this.GetImage(hexagonImageReference.name);
      if (image == null)
      {
        image = this.CreateImage(hexagonImageReference);
        // Registered under the reference name so later references with the same name reuse this
        // image.
        this.Images.AddChecked<string, Image, Image>(hexagonImageReference.name, image);
      }
      return image;
    }

    protected override StringIdSet GetCenterlineDefinition()
    {
      StringIdSet stringIdSet = new StringIdSet();
      HexagonLandXMLAlignments[]? hexagonAlignmentsArray = this.rawHexagonLandXml?.Alignments;
      if (hexagonAlignmentsArray == null)
        return stringIdSet;
      foreach (HexagonLandXMLAlignments hexagonAlignment in hexagonAlignmentsArray)
      {
        HexagonLandXMLAlignmentsRRStringLineLayer[] rrStringLineLayersArray = hexagonAlignment.RRStringLineLayer;
        if (rrStringLineLayersArray == null)
          continue;
        foreach (HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayers in rrStringLineLayersArray)
        {
          // The centreline is recorded only when a construction value is present; a layer with an
          // empty Constr contributes nothing.
          if (!string.IsNullOrEmpty(rrStringLineLayers.Constr))
            ((HashSet<string>) stringIdSet).Add(rrStringLineLayers.centreLine);
        }
      }
      return stringIdSet;
    }

    private static void ProcessStyle(IEnumerable<FeatureEntity> features, HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributes)
    {
      // Lazy so a FeatureStyle is created only when at least one display attribute applies.
      Lazy<FeatureStyle> lazy = new Lazy<FeatureStyle>(() => new FeatureStyle());
      Color rrggbb;
      if (!string.IsNullOrEmpty(displayAttributes.lineColor) && Conversion.TryParseColor(displayAttributes.lineColor, out rrggbb))
        lazy.Value.StrokeColor = rrggbb;
      // Solid is the default pattern, so only non-solid styles set a stroke pattern.
#if OTHER_DOMAIN_VERSION
      if (displayAttributes.lineStyle != HexagonLandXMLAlignmentsAlignmentDisplayAttributesEnumLineStyle.Solid)
        lazy.Value.StrokePattern = HeXml12FileImport.ToStrokePattern(displayAttributes.lineStyle);
#endif
      int result;
      // Width is read as an integer in 1/7200-inch units; an unparsable width is ignored rather
      // than failing the import.
      if (!string.IsNullOrEmpty(displayAttributes.lineWidth) && int.TryParse(displayAttributes.lineWidth, out result))
        FeatureStyleExtensions.SetStrokeThickness7200Dpi((IFeatureStyle) lazy.Value, result);
      // An empty style is never assigned: if no attribute produced a value, or the result is not
      // valid, features keep their existing style.
      if (!lazy.IsValueCreated || !((DomainObject) lazy.Value).IsValid)
        return;
      foreach (FeatureEntity feature in features)
        feature.Style = (IFeatureStyle) lazy.Value;
    }

    private void ProcessCrossSections(
      HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect,
      IFacilityPart facilityPart)
    {
      Road? road = facilityPart as Road;
      if (road != null)
        this.ProcessCrossSections(crossSect, road);
    }

    private void ProcessCrossSections(
      HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections,
      Road road)
    {
      CrossSection? previousCrossSection = null;
      foreach (HexagonLandXMLAlignmentsAlignmentCrossSect hexagonCrossSection in hexagonCrossSections)
      {
        CrossSection? crossSection = road.CrossSections.FirstOrDefault<ICrossSection>(com => com.Name == hexagonCrossSection.Name) as CrossSection;
        if (crossSection != null)
        {
          List<LandXmlFileImport.CrossSectionDetail> crossSectionDetails = new List<LandXmlFileImport.CrossSectionDetail>();
          HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] crossSectSurfArray = hexagonCrossSection.CrossSectSurf;
          foreach (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf crossSectSurf in crossSectSurfArray ?? Array.Empty<HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf>())
          {
#if OTHER_DOMAIN_VERSION
            ICrossSectionComponent component = crossSection.Components.FirstOrDefault<ICrossSectionComponent>(comp => comp.Name == crossSectSurf.Name);
#endif
#if OTHER_DOMAIN_VERSION
            if (component == null)
              continue;
#endif
            string toPropertyValue = crossSectSurf.PointsProperty;
            // Components whose points cannot be renamed are skipped, so no connection detail is
            // built from unrenamed points.
#if OTHER_DOMAIN_VERSION
            if (!LandXmlFileImport.TryRenameCrossSectionPoints(component, toPropertyValue))
              continue;
#endif
            HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections linkedCrossSectionPointInfo = crossSectSurf.RRVertexConnections;
            if (linkedCrossSectionPointInfo != null)
            {
              crossSectionDetails.Add(this.CreateCrossSectionDetail(crossSectSurf.Name, new Dictionary<string, string>()
              {
                ["Grade_From"] = linkedCrossSectionPointInfo.Grade1,
                ["Grade_To"] = linkedCrossSectionPointInfo.Grade2,
                ["Slope"] = linkedCrossSectionPointInfo.Slope
              }));
            }
          }
          // Connections link this section's points to those of the previous matching section on
          // the same road, so sections must be processed in file order.
          LandXmlFileImport.CreateCrossSectionPointConnections(crossSectionDetails, crossSection, previousCrossSection);
        }
        // Set even when no match was found, so a missing section breaks the chain and the next
        // section is not connected to an older one.
        previousCrossSection = crossSection;
      }
    }

    private void ProcessHexagonAlignment(
      HexagonLandXMLAlignmentsAlignment hexagonAlignment)
    {
      IList<Alignment> lines;
      if (this.Alignments.TryGetValue(hexagonAlignment.Name, out lines))
      {
        if (hexagonAlignment.DisplayAttributes != null)
          ProcessStyle(lines, hexagonAlignment.DisplayAttributes);
        if (hexagonAlignment.CrossSect != null)
        {
          // Only the first alignment under this name is used to find the facility part; cross
          // sections are applied once, not per alignment.
          Alignment stringLine2 = lines.FirstOrDefault<Alignment>();
          if (stringLine2 == null)
            return;
          IFacilityPart facilityPart;
          if (this.AlignmentToFacilityPart.TryGetValue(stringLine2, out facilityPart))
            this.ProcessCrossSections(hexagonAlignment.CrossSect, facilityPart);
        }
      }
      // A name can be both an alignment and a string line, so both lookups run; styling applies to
      // each.
      IList<Alignment> stringLine1;
      if (!this.StringLines.TryGetValue(hexagonAlignment.Name, out stringLine1))
        return;
      if (hexagonAlignment.DisplayAttributes != null)
        ProcessStyle(stringLine1, hexagonAlignment.DisplayAttributes);
    }

    private void ProcessHexagonStringLineLayers(
      HexagonLandXMLAlignmentsAlignment[] hexagonAlignments)
    {
      if (hexagonAlignments == null)
        return;
      base.ProcessHexagonStringLineLayers(hexagonAlignments.Select<HexagonLandXMLAlignmentsAlignment, string>(hal => hal.Name).ToHashSet<string>());
    }

    private void ProcessHexagonStringLineLayers(
      HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayers)
    {
      // Without a start point no dependencies are recorded for this layer.
      if (string.IsNullOrEmpty(rrStringLineLayers.StartPoint))
        return;
      Dictionary<string, List<string>> anchorToDependencyListMap = new Dictionary<string, List<string>>();
      anchorToDependencyListMap.Add("RROfDependentSLCs", new List<string>()
      {
        rrStringLineLayers.StartPoint
      });
      if (!string.IsNullOrEmpty(rrStringLineLayers.Constr))
      {
        anchorToDependencyListMap.Add("RROfDependentSLs", new List<string>()
        {
          rrStringLineLayers.centreLine
        });
      }
      if (!string.IsNullOrEmpty(rrStringLineLayers.DepStations))
        anchorToDependencyListMap.Add("RROfDependentStations", rrStringLineLayers.DepStations.Trim().Split(',').ToList<string>());
      // DepSLs is optional; a layer without it has no dependent string lines.
      this.ProcessHexagonStringLineLayers(rrStringLineLayers.DepSLs?.Trim().Split(',') ?? Array.Empty<string>(), anchorToDependencyListMap);
    }
  }
}
