namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Tps;
    using AttributeType = Alrinor.Sprout.Data.LandXml.HeXml.V16.AttributeType;
    using CgPoint = Alrinor.Sprout.Data.LandXml.V12.CgPoint;
    using CgPoints = Alrinor.Sprout.Data.LandXml.V12.CgPoints;

    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        private bool TryGetUniqueId(ITechnicalPoint technicalPoint, out string uniqueId)
        {
            if (technicalPoint != null)
            {
                // A hit means this point's construction-geometry entry already exists; reuse its
                // id so the CgPoint is written only once. The call may replace technicalPoint.
                if (TryGetCgPointReference(ref technicalPoint, out uniqueId))
                {
                    return true;
                }
#if OTHER_DOMAIN_VERSION
                if (technicalPoint.CgPoint != null)
                {
                    var cgPoint = CreateCgPoint(technicalPoint, out uniqueId);
                    if (cgPoint != null)
                    {
                        // The created point's name is the id, overriding the value CreateCgPoint
                        // returned.
                        uniqueId = cgPoint.name;
                        var cgPoints = new CgPoints();
                        cgPoints.CgPoint = new List<CgPoint> { cgPoint }.ToArray();
                        // Each new CgPoint gets one Hexagon point and one single-entry CgPoints
                        // block, in step.
                        hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(technicalPoint));
                        LandXmlItems.Add(cgPoints);
                        return true;
                    }
                }
#endif
            }

            // Null input or no CgPoint yields an empty id and false.
            uniqueId = string.Empty;
            return false;
        }

        private IEnumerable<HexagonLandXMLFreeCode> ToHexagonFreeCodes(FreeCode fc)
        {
            // One file entry per code instance. Code and description both carry the CodeId, and
            // attributes keep only their names.
            return fc.CodeInstances.Select(codeInstance => new HexagonLandXMLFreeCode
            {
                timeStamp = fc.AbsoluteDateTime(),
                code = codeInstance.CodeId,
#if OTHER_DOMAIN_VERSION
                codeGroup = fc.CodeTable.Name,
#endif
                codeDesc = codeInstance.CodeId,
                Attribute = codeInstance.Attributes.Select(codeAttribute => new AttributeType
                {
                    name = codeAttribute.Key,
                }).ToArray()
            });
        }

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private bool IsNewTPSCorrection(ITPSCorrection tpsCorrection)
        {
            // A correction counts as written when its transformation ID is already a key in
            // TPSCorrections.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            return !TPSCorrections.ContainsKey(CreateTPSCorrectionTransformationID(tpsCorrection));
#endif
        }
#endif

        private bool IsUnprocessedAlignment(IAlignment a)
        {
            return !processedHexagonAlignments.Contains(a);
        }
    }
}
