using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Line = Alrinor.Sprout.Dom.Features.Line;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml17FileImport : LandXml12FileImport
	{
		private static void ProcessAreaStyle(object area, object hexagonParcel)
		{
			// Each parcel starts from a clone of the default style, so edits never touch the
			// shared default.
#if OTHER_DOMAIN_VERSION // FeatureStyle.Default stands in no part
			Lazy<FeatureStyle> fillColor = new Lazy<FeatureStyle>(() => FeatureStyle.Default.Clone());
#endif
			if (!string.IsNullOrWhiteSpace(((HexagonLandXMLParcel)hexagonParcel).areaFillColor) && Conversion.TryParseColor(((HexagonLandXMLParcel)hexagonParcel).areaFillColor, out Color top))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.Color stands in no part
				fillColor.Value.Color = top;
#endif
			}
			if (!string.IsNullOrWhiteSpace(((HexagonLandXMLParcel)hexagonParcel).areaShadingColor) && Conversion.TryParseColor(((HexagonLandXMLParcel)hexagonParcel).areaShadingColor, out Color bottom))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.TileColor stands in no part
				fillColor.Value.TileColor = bottom;
#endif
			}
			if (!string.IsNullOrWhiteSpace(((HexagonLandXMLParcel)hexagonParcel).areaBorderStyle))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.FillBrush stands in no part
				fillColor.Value.FillBrush = Conversion.ParseHatchBrushPattern(((HexagonLandXMLParcel)hexagonParcel).areaBorderStyle);
#endif
			}
			// The shading distance becomes the stroke width only when it parses as an integer;
			// non-numeric text is ignored.
			if (((HexagonLandXMLParcel)hexagonParcel).areaShadingDistanceSpecified && int.TryParse(((HexagonLandXMLParcel)hexagonParcel).areaShadingDistance, out int result))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeWidth stands in no part
				fillColor.Value.StrokeWidth = result;
#endif
			}
			// The lazy style is only created once some setting parsed, so a parcel whose values
			// all fail to parse keeps its existing style; an invalid result is also dropped.
#if OTHER_DOMAIN_VERSION // needs fillColor (guarded above)
			if (fillColor.IsValueCreated && fillColor.Value.IsValid)
			{
				((Alrinor.Sprout.Dom.Features.FeatureEntity)area).Style = fillColor.Value;
			}
#endif
		}

		private static void ProcessLineStyle(object line, object hexagonPlanFeature)
		{
#if OTHER_DOMAIN_VERSION // FeatureStyle.Default stands in no part
			Lazy<FeatureStyle> lazy = new Lazy<FeatureStyle>(() => FeatureStyle.Default.Clone());
#endif
			if (!string.IsNullOrWhiteSpace(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineColor) && Conversion.TryParseColor(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineColor, out Color strokeColor))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.Color stands in no part
				lazy.Value.Color = strokeColor;
#endif
			}
			if (((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineStyleSpecified)
			{
				// The line pattern is applied whenever the flag is set, with no parse check.
#if OTHER_DOMAIN_VERSION // needs lazy (guarded above)
				lazy.Value.StrokePattern = Conversion.ParseStrokePattern(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineStyle);
#endif
			}
			if (((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineWidthSpecified && int.TryParse(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineWidth, out int result))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeWidth stands in no part
				lazy.Value.StrokeWidth = result;
#endif
			}
			// Only a created and valid style replaces the line's style; otherwise the line keeps
			// what it had.
#if OTHER_DOMAIN_VERSION // needs lazy (guarded above)
			if (lazy.IsValueCreated && lazy.Value.IsValid)
			{
				((Alrinor.Sprout.Dom.Features.FeatureEntity)line).Style = lazy.Value;
			}
#endif
		}

		private void CreateAreas()
		{
			using IEnumerator<Parcel> enumerator = Enumerable.Where(RawLandXml.Items.OfType<Parcels>().SelectMany((Parcels parcels) => parcels.Parcel.OfType<Parcel>()), (Parcel parcel) => parcel.@class == "Area").GetEnumerator();
			while (enumerator.MoveNext())
			{
				Parcel current = enumerator.Current;
#if OTHER_DOMAIN_VERSION // CurveInfo.FromCoordGeom stands in no part
				Polygon shape = new Polygon(EnumerableExtensions.WhereNotNull(from info in current.Items.OfType<CoordGeom>().SelectMany(CurveInfo.FromCoordGeom)
					select info.Curve), DimensionKind.XY);
#endif
				// Parcels whose geometry yields no usable curves are skipped silently rather than
				// failing the import.
#if OTHER_DOMAIN_VERSION // Polygon.SegmentCount stands in no part
				if (shape.SegmentCount <= 0)
				{
					continue;
				}
#endif
				Area area = new Area();
#if OTHER_DOMAIN_VERSION // needs shape (guarded above)
				area.Shape = shape;
#endif
				// The name falls back to oID when blank; ProcessAreas maps each oID back to this
				// key.
#if OTHER_DOMAIN_VERSION // Area.Name stands in no part
				area.Name = ((!string.IsNullOrWhiteSpace(current.name)) ? current.name : current.oID);
#endif
				if (current.Feature != null)
				{
					ProcessAreaCodes(area, current.Feature.FirstOrDefault((Alrinor.Sprout.Data.LandXml.V12.Feature f) => f.code == "Code").ToDictionary());
				}
#if OTHER_DOMAIN_VERSION // Area.Name stands in no part
				if (!string.IsNullOrWhiteSpace(area.Name))
				{
					// An unnamed area is still checked for validity but is never stored.
					Areas.TryAddChecked(area.Name, area);
				}
#endif
				// Validity is checked after storing, so an invalid area throws and ends the whole
				// import.
				if (!area.IsValid)
				{
					throw new InvalidDataException();
				}
			}
		}

		private void CreateLines()
		{
			using IEnumerator<PlanFeature> enumerator = Enumerable.Where(RawLandXml.Items.OfType<PlanFeatures>().SelectMany((PlanFeatures planFeatures) => planFeatures.PlanFeature.OfType<PlanFeature>()), (PlanFeature planFeature) => planFeature.@class == "FeaturePolyline").GetEnumerator();
			while (enumerator.MoveNext())
			{
				PlanFeature current = enumerator.Current;
#if OTHER_DOMAIN_VERSION // CurveInfo.FromCoordGeom stands in no part
				Polyline polyline = new Polyline(EnumerableExtensions.WhereNotNull(from info in current.Items.OfType<CoordGeom>().SelectMany(CurveInfo.FromCoordGeom)
					select info.Curve), DimensionKind.XY);
#endif
#if OTHER_DOMAIN_VERSION // Polyline.SegmentCount stands in no part
				if (polyline.SegmentCount <= 0)
				{
					continue;
				}
#endif
				// A polyline with a single segment is stored as that segment alone, so a one-curve
				// feature becomes a plain curve.
				Line line = new Line
				{
#if OTHER_DOMAIN_VERSION // Polyline.SegmentCount stands in no part
					Shape = ((polyline.SegmentCount > 1) ? ((IShape)polyline) : ((IShape)polyline[0])),
#endif
#if OTHER_DOMAIN_VERSION // Line.Name stands in no part
					Name = current.name
#endif
				};
				// FirstOrDefault can yield null when no "Code" feature exists; ToDictionary
				// receives that result either way.
				ProcessLineCodes(line, current.Items.OfType<Alrinor.Sprout.Data.LandXml.V12.Feature>().FirstOrDefault((Alrinor.Sprout.Data.LandXml.V12.Feature f) => f.code == "Code").ToDictionary());
#if OTHER_DOMAIN_VERSION // Line.Name stands in no part
				if (!string.IsNullOrWhiteSpace(line.Name))
				{
					Lines.TryAddChecked(line.Name, line);
				}
#endif
				if (!line.IsValid)
				{
					throw new InvalidDataException();
				}
			}
		}

		private string GetAreaKey(string oID)
		{
			Parcel parcel = RawLandXml.Items.OfType<Parcels>().SelectMany((Parcels parcels) => parcels.Parcel.OfType<Parcel>()).FirstOrDefault((Parcel p) => p.@class == "Area" && p.oID == oID);
			return (parcel != null && !string.IsNullOrWhiteSpace(parcel.name)) ? parcel.name : oID;
		}

		private void ProcessAreas()
		{
			// A missing extension document means no parcels are processed.
			foreach (HexagonLandXMLParcel param in rawHexagonLandXml?.Parcel ?? Array.Empty<HexagonLandXMLParcel>())
			{
				if (Areas.TryGetValue(GetAreaKey(param.oID), out Area value))
				{
					if (param.OnboardImages != null && param.OnboardImages.Any())
					{
						DocFileRef[] onboardImages = param.OnboardImages;
						for (int i = 0; i < onboardImages.Length; i++)
						{
							Image image = GetOrCreateImage(onboardImages[i]);
							if (image != null)
							{
								((Alrinor.Sprout.Dom.Imaging.IImage)image).AddOwner(value);
							}
						}
					}
					HexagonLandXMLParcelAreaCode hexagonLandXMLParcelAreaCode = (HexagonLandXMLParcelAreaCode)param.Source;
					// Codes are applied only if the source has a code, a group with a description,
					// or a non-zero level.
					if (hexagonLandXMLParcelAreaCode != null && (!string.IsNullOrEmpty(hexagonLandXMLParcelAreaCode.code) || (!string.IsNullOrEmpty(hexagonLandXMLParcelAreaCode.codeGroup) && !string.IsNullOrWhiteSpace(hexagonLandXMLParcelAreaCode.codeDescription)) || hexagonLandXMLParcelAreaCode.codeLevel != 0))
					{
						ProcessAreaCodes(value, hexagonLandXMLParcelAreaCode);
					}
					// Style is processed only when at least one style attribute is flagged as
					// present.
					if (param.areaFillColorSpecified || param.areaShadingColorSpecified || param.areaShadingDistanceSpecified || param.areaBorderStyleSpecified)
					{
						ProcessAreaStyle(value, param);
					}
				}
			}
		}
	}
}
