namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// LandXML export using the HEXML package.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        private HexagonLandXMLPointPointQuality CreatePointQuality(ITechnicalPoint technicalPoint)
        {
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Coordinate stands in no part
            var quality = technicalPoint?.Coordinate?.Quality;
#endif
#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (quality == null)
            {
                return null;
            }
#endif

            var pointQuality = new HexagonLandXMLPointPointQuality();

            // NaN marks an unknown value; each field is set together with its Specified flag so
            // the serializer emits only the values that exist, and an absent value is left out
            // rather than written as NaN.
#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (!double.IsNaN(quality.MeanError))
            {
                pointQuality.MeanError = quality.MeanError.ToString(this.LinearUnit);
                pointQuality.MeanErrorSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (!double.IsNaN(quality.Q11))
            {
                pointQuality.Qxx = quality.Q11;
                pointQuality.QxxSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (!double.IsNaN(quality.Q12))
            {
                pointQuality.Qxy = quality.Q12;
                pointQuality.QxySpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (!double.IsNaN(quality.Q13))
            {
                pointQuality.Qxz = quality.Q13;
                pointQuality.QxzSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (!double.IsNaN(quality.Q22))
            {
                pointQuality.Qyy = quality.Q22;
                pointQuality.QyySpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (!double.IsNaN(quality.Q23))
            {
                pointQuality.Qyz = quality.Q23;
                pointQuality.QyzSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs quality (guarded above)
            if (!double.IsNaN(quality.Q33))
            {
                pointQuality.Qzz = quality.Q33;
                pointQuality.QzzSpecified = true;
            }
#endif

            // The coordinate-quality values are written only when the computation succeeds, and
            // each one is still dropped on its own if it comes back NaN, so a point can carry any
            // subset of CQ1D, CQ2D and CQ3D.
            if (this.ComputeCoordinateQuality(technicalPoint, out var cq2D, out var cq1D, out var cq3D))
            {
                if (!double.IsNaN(cq2D))
                {
                    pointQuality.CQ2DSpecified = true;
                    pointQuality.CQ2D = cq2D;
                }

                if (!double.IsNaN(cq1D))
                {
                    pointQuality.CQ1DSpecified = true;
                    pointQuality.CQ1D = cq1D;
                }

                if (!double.IsNaN(cq3D))
                {
                    pointQuality.CQ3DSpecified = true;
                    pointQuality.CQ3D = cq3D;
                }
            }

            return pointQuality;
        }

        private IEnumerable<V12.CgPoints> CreatePoints()
        {
            this.PrepareDisplayLinework();

            var cgPointsList = new List<V12.CgPoints>();

            var cgPoints = new List<V12.CgPoint>();
            // The references are ordered newest first before the identity set is built, and only
            // object identity decides duplicates, so two distinct point objects with equal data
            // both stay while the same reference reached twice is exported once.
            foreach (var cgPointTp in this.DataContext.GetFiltered(QueryCache.TechnicalPoints.Where(tp => tp != null))
                .WhereNotNull()
                .Select(GetCgPointReference)
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Timestamp stands in no part
                .OrderByDescending(tp => tp.Timestamp)
#endif
                .ToHashSet(IdentityComparer<ITechnicalPoint>.Instance))
            {
                // A reference without an abstract point is skipped, so the point list can be
                // shorter than the filtered input.
                if (cgPointTp.AbstractPoint == null)
                {
                    // Cannot handle single point references.
                    continue;
                }

                var cgPoint = this.CreateCgPoint(cgPointTp);
                if (cgPoint != null)
                {
                    cgPoints.Add(cgPoint);
                    // The extended point is added only when the plain point was created, keeping
                    // the two lists in step.
                    this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(cgPointTp));
                }
            }

            // Exactly one point group is returned, even when no point qualifies, in which case its
            // array is empty.
            cgPointsList.Add(new V12.CgPoints() { CgPoint = cgPoints.ToArray() });

            return cgPointsList;
        }

        private bool TryGetUniqueId(ITechnicalPoint technicalPoint, out string uniqueId)
        {
            uniqueId = string.Empty;

            if (technicalPoint == null)
            {
                return false;
            }

            // When the point is not already referenced, it is created here and appended as its own
            // single-point group, so the identifier always names a point that will appear in the
            // output.
            if (this.TryGetCgPointReference(ref technicalPoint, out uniqueId) == false)
            {
                if (technicalPoint.AbstractPoint == null)
                {
                    // The identifier is reset because the lookup may have written to it before
                    // failing; callers get an empty string with every false result.
                    uniqueId = string.Empty;
                    return false;
                }

                var cgPoint = this.CreateCgPoint(technicalPoint, out uniqueId);
                if (cgPoint == null)
                {
                    uniqueId = string.Empty;
                    return false;
                }

                uniqueId = cgPoint.name;

                var cgPoints = new V12.CgPoints()
                {
                    CgPoint = new List<V12.CgPoint>() { cgPoint }.ToArray()
                };

                this.LandXmlItems.Add(cgPoints);

                this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(technicalPoint));
            }

            return true;
        }

        /// <summary>
        /// Sets the data context and a fresh query cache, then writes units and project data ahead
        /// of the code list. Returns false when no code list can be built, in which case the root
        /// object is not assigned.
        /// </summary>
        public bool ExportCodeTable(ICodeTable codeTable, DataContext context)
        {
            if (context == null)
            {
                // The context is checked first because everything after it reads from it.
                throw new ArgumentNullException(nameof(context));
            }

            this.DataContext = context;
#if OTHER_DOMAIN_VERSION // DataContext.CreateNewInstance stands in no part
            this.QueryCache = context.CreateNewInstance<IQueryCache>();
#endif
            this.LandXmlItems.Add(this.CreateUnits(context));
#if OTHER_DOMAIN_VERSION // needs CreateProject (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            this.LandXmlItems.Add(CreateProject(context));
#endif

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS7036)
            var codeList = this.CreateHexagonCodeList(codeTable);
#endif
#if OTHER_DOMAIN_VERSION // needs codeList (guarded above)
            if (codeList != null)
            {
                // The root object is assigned only after the extended element is added, so the
                // array captures every item gathered so far.
                this.rawHexagonLandXml.Codelist = new[] { codeList };
                this.LandXmlItems.Add(this.rawHexagonLandXml);

                this.RawLandXml.Items = this.LandXmlItems.ToArray();

                return true;
            }
#endif

            return false;
        }

        /// <summary>
        /// The argument is typed as object but always cast to ICodeAttribute, so any other type
        /// fails at run time.
        /// </summary>
        private static CodeAttributesTypeInteger CreateCodeAttributesTypeInteger(object codeAttribute)
        {
            var newCodeAttribute = new CodeAttributesTypeInteger();

            // If defaulted.
            if (((ICodeAttribute)codeAttribute).DefaultValue is int)
            {
                newCodeAttribute.integerDefaultValue = Convert.ToString(((ICodeAttribute)codeAttribute).DefaultValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            // If list is defined.
            if (((ICodeAttribute)codeAttribute).Choicelist != null && ((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
                var newChoiceList = new CodeAttributesTypeIntegerIntegerChoiceList();
#if OTHER_DOMAIN_VERSION // CodeAttributesTypeIntegerIntegerChoiceListIntegerList.ValueDescription: a HeXML element of another schema generation
                var choices = ((ICodeAttribute)codeAttribute).Choicelist.Select(c => new CodeAttributesTypeIntegerIntegerChoiceListIntegerList
                    { Value = c.ToString(), ValueDescription = ((Choice)c).Description });
#endif

                // If list contains any items at all.
#if OTHER_DOMAIN_VERSION // needs choices (guarded above)
                var codeAttributesTypeIntegerIntegerChoiceListIntegerLists = choices as List<CodeAttributesTypeIntegerIntegerChoiceListIntegerList> ?? choices.ToList();
#endif
#if OTHER_DOMAIN_VERSION // needs codeAttributesTypeIntegerIntegerChoiceListIntegerLists (guarded above)
                if (codeAttributesTypeIntegerIntegerChoiceListIntegerLists.Any())
                {
                    newChoiceList.IntegerList = codeAttributesTypeIntegerIntegerChoiceListIntegerLists.ToArray();
                    newCodeAttribute.Item = newChoiceList;
                }
#endif

                return newCodeAttribute;
            }

            // if Range defined.
            if (((ICodeAttribute)codeAttribute).RangeFrom is int && ((ICodeAttribute)codeAttribute).RangeTo is int)
            {
                var newRange = new CodeAttributesTypeIntegerIntegerRange
                {
                    from = LandXmlFileExtensions.ToString(((ICodeAttribute)codeAttribute).RangeFrom, System.Globalization.CultureInfo.InvariantCulture),
                    to = Convert.ToString(((ICodeAttribute)codeAttribute).RangeTo, System.Globalization.CultureInfo.InvariantCulture)
                };

                newCodeAttribute.Item = newRange;
            }

            return newCodeAttribute;
        }

        private static CodeAttributesTypeReal CreateCodeAttributesTypeReal(object codeAttribute)
        {
            var newCodeAttribute = new CodeAttributesTypeReal();

            // If defaulted.
            if (((ICodeAttribute)codeAttribute).DefaultValue != null)
            {
                var dDefault = (double)((ICodeAttribute)codeAttribute).DefaultValue;
                if (!double.IsNaN(dDefault))
                {
                    newCodeAttribute.RealDefaultValue = dDefault;
                    newCodeAttribute.RealDefaultValueSpecified = true;
                }
            }

            // If list is defined.
            if (((ICodeAttribute)codeAttribute).Choicelist != null && ((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
#if OTHER_DOMAIN_VERSION // CodeAttributesTypeRealRealChoiceListRealList.ValueDescription: a HeXML element of another schema generation
                var codeAttributesTypeRealRealChoiceListRealLists = ((ICodeAttribute)codeAttribute)
                    .Choicelist
                    .Select(c => new CodeAttributesTypeRealRealChoiceListRealList
                    { Value = c.ToString(), ValueDescription = ((Choice)c).Description })
                    .ToList();
#endif

#if OTHER_DOMAIN_VERSION // needs codeAttributesTypeRealRealChoiceListRealLists (guarded above)
                if (codeAttributesTypeRealRealChoiceListRealLists.Any())
                {
                    var newChoiceList = new CodeAttributesTypeRealRealChoiceList
                    {
                        RealList = codeAttributesTypeRealRealChoiceListRealLists.ToArray()
                    };

                    newCodeAttribute.Item = newChoiceList;
                }
#endif

                return newCodeAttribute;
            }

            // if Range defined.
            if (((ICodeAttribute)codeAttribute).RangeFrom != null && ((ICodeAttribute)codeAttribute).RangeTo != null)
            {
                var dMin = (double)((ICodeAttribute)codeAttribute).RangeFrom;
                var dMax = (double)((ICodeAttribute)codeAttribute).RangeTo;

                if (!double.IsNaN(dMin) && !double.IsNaN(dMax))
                {
                    newCodeAttribute.Item = new CodeAttributesTypeRealRealRange { from = dMin, fromInclusive = true, to = dMax, toInclusive = true };
                }
            }

            return newCodeAttribute;
        }
    }
}
