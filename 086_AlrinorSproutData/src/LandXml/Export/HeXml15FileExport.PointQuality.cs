using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using ColorExtensions = Alrinor.Sprout.Media.ColorExtensions;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        private HexagonLandXMLPointPointQuality CreatePointQuality(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint is null)
            {
                return null;
            }

            // Only quality attributes that implement IQuality can give covariance terms; any other
            // kind yields no quality element.
#if OTHER_DOMAIN_VERSION // IPosition.QualityAttributes
            IQuality qualityAttributes3D = technicalPoint.Position?.QualityAttributes as IQuality;
#endif

#if OTHER_DOMAIN_VERSION // qualityAttributes3D (guarded above)
            if (qualityAttributes3D is null)
            {
                return null;
            }
#endif

            HexagonLandXMLPointPointQuality pointQuality = new HexagonLandXMLPointPointQuality();

            // The Q terms are written scaled by the mean error, so a NaN mean error leaves every
            // covariance field unset even when the Q values exist.
#if OTHER_DOMAIN_VERSION // qualityAttributes3D (guarded above)
            if (!double.IsNaN(qualityAttributes3D.MeanError))
            {
                if (!double.IsNaN(qualityAttributes3D.Q11))
                {
                    pointQuality.Qxx = qualityAttributes3D.MeanError * qualityAttributes3D.Q11;
                }

                if (!double.IsNaN(qualityAttributes3D.Q12))
                {
                    pointQuality.Qxy = qualityAttributes3D.MeanError * qualityAttributes3D.Q12;
                }

                if (!double.IsNaN(qualityAttributes3D.Q13))
                {
                    pointQuality.Qxz = qualityAttributes3D.MeanError * qualityAttributes3D.Q13;
                }

                if (!double.IsNaN(qualityAttributes3D.Q22))
                {
                    pointQuality.Qyy = qualityAttributes3D.MeanError * qualityAttributes3D.Q22;
                }

                if (!double.IsNaN(qualityAttributes3D.Q23))
                {
                    pointQuality.Qyz = qualityAttributes3D.MeanError * qualityAttributes3D.Q23;
                }

                if (!double.IsNaN(qualityAttributes3D.Q33))
                {
                    pointQuality.Qzz = qualityAttributes3D.MeanError * qualityAttributes3D.Q33;
                }
            }
#endif

            // When the coordinate quality can't be computed, the covariance terms set above are
            // still returned rather than discarded.
            if (!ComputeCoordinateQuality(technicalPoint, out double horizontalComponent, out double verticalComponent, out double dimension))
            {
                return pointQuality;
            }

            // Each coordinate quality component is flagged as specified only when it is a number,
            // so NaN components are left out of the output.
            if (!double.IsNaN(horizontalComponent))
            {
                pointQuality.CQPositionSpecified = true;
                pointQuality.CQPosition = horizontalComponent;
            }

            if (!double.IsNaN(verticalComponent))
            {
                pointQuality.CQHeightSpecified = true;
                pointQuality.CQHeight = verticalComponent;
            }

            if (!double.IsNaN(dimension))
            {
                pointQuality.CQ3DSpecified = true;
                pointQuality.CQ3D = dimension;
            }

            return pointQuality;
        }

        private IEnumerable<CgPoints> CreatePoints()
        {
            PrepareDisplayLinework();

            List<CgPoints> xmlPoints = new List<CgPoints>();
            List<CgPoint> points = new List<CgPoint>();

            // Null points are dropped before filtering and again after, and points stored in the
            // data context come first, so the identity-based set keeps one entry per resolved
            // reference and no point is written twice.
            foreach (ITechnicalPoint technicalPoint in DataContext.GetFiltered<TechnicalPoint>(QueryCache.TechnicalPoints.Where(pt => pt is not null))
                                                                 .WhereNotNull()
                                                                 .Select<TechnicalPoint, ITechnicalPoint>(GetCgPointReference)
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.StoredInDataContext
                                                                 .OrderByDescending(pt => pt.StoredInDataContext)
#endif
                                                                 .ToHashSet(IdentityComparer<ITechnicalPoint>.Instance))
            {
                if (technicalPoint.AbstractPoint is null)
                {
                    continue;
                }

                CgPoint? point = CreateCgPoint(technicalPoint);
                if (point is not null)
                {
                    points.Add(point);

                    // The extended record is added only when the CgPoint was created, keeping the
                    // two lists matched one to one.
                    hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(technicalPoint));
                }
            }

            // All points go into a single CgPoints element, which is emitted even when the list is
            // empty.
            xmlPoints.Add(new CgPoints { CgPoint = points.ToArray() });

            return xmlPoints;
        }

        private bool TryGetUniqueId(ITechnicalPoint technicalPoint, out string uniqueId)
        {
            if (technicalPoint is not null && TryGetCgPointReference(ref technicalPoint, out uniqueId))
            {
                return true;
            }

            if (technicalPoint?.AbstractPoint is not null)
            {
                // A point not yet exported is written on demand as its own CgPoints block,
                // together with its extended point record, so later references to it resolve.
                CgPoint? cgPoint = CreateCgPoint(technicalPoint, out uniqueId);
                if (cgPoint is not null)
                {
                    // The written point's name is what other elements use to refer to it, so it
                    // replaces the id returned by the call.
                    uniqueId = cgPoint.name;

                    CgPoints points = new CgPoints();
                    points.CgPoint = new List<CgPoint> { cgPoint }.ToArray();

                    hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(technicalPoint));

                    LandXmlItems.Add(points);

                    return true;
                }
            }

            // On failure the id is empty rather than null, and nothing has been added to the
            // output.
            uniqueId = string.Empty;
            return false;
        }

        private IEnumerable<HexagonLandXMLFreeCode> CreateFreeCodes(FreeCode fc)
        {
            // Each code instance becomes one free-code entry, with its attributes written as code
            // attribute values.
            return fc.CodeInstances.Select(codeInstance => new HexagonLandXMLFreeCode
            {
#if OTHER_DOMAIN_VERSION // ICodeInstance.Code
                codeName = codeInstance.Code.Name,
#endif
#if OTHER_DOMAIN_VERSION // ICodeInstance.Code
                codeType = ToCodeType(codeInstance.Code.CodeKind),
#endif
#if OTHER_DOMAIN_VERSION // CS1503
                codeValue = Conversion.ToString(codeInstance, CultureInfo.InvariantCulture),
#endif
#if OTHER_DOMAIN_VERSION // CS1061, CodeAttributeValueReference, HexagonLandXMLFreeCodeCodeAttrValue
                Item = codeInstance.Attributes.Select(x => new HexagonLandXMLFreeCodeCodeAttrValue
                {
                    codeAttrValue = new CodeAttributeValueReference()
                    {
                        attrName = x.AttributeName,
                        attrValue = x.ToLandXml(),
                    }
                }).ToArray()
#endif
            });
        }

#if OTHER_DOMAIN_VERSION // CS0161
        private bool IsNewTpsCorrection(ITPSCorrection tpsCorrection)
        {
            // Corrections are matched by name, so two corrections with the same name count as one.
            return !TPSCorrections.ContainsKey(tpsCorrection.CorrectionName());
        }
#endif

        private bool IsNewAlignment(IAlignment alignment)
        {
            // Alignments already in the processed set are skipped so each is written once.
            return !processedHexagonAlignments.Contains(alignment);
        }
    }
}
