namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Workspace;
    using LLV12 = Alrinor.Sprout.Data.LandXml.HeXml.V12;
    using LLV10 = Alrinor.Sprout.Data.LandXml.V12;

    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        #region HeXml Methods

        /// <summary>
        /// Builds the code, code group and code instance for one point from one point-code element.
        /// Each object is created only when some field needs it, so a point-code element with no
        /// fields leaves the point and the code table untouched.
        /// </summary>
        private void ProcessPointCodes(ITechnicalPoint technicalPoint, LLV12.HexagonLandXMLPointPointCode hexagonPointCode)
        {
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!string.IsNullOrEmpty(hexagonPointCode.code))
            {
                codeInstance = new CodeInstance(hexagonPointCode.code, DataSource);
                code = new Code(hexagonPointCode.code, CodeKind.Dynamic);
            }

            if (!string.IsNullOrEmpty(hexagonPointCode.description))
            {
                if (code == null)
                {
                    // Reached when the description is present but the code text is empty or null,
                    // so the code is built with that empty or null name and only carries the
                    // description.
                    code = new Code(hexagonPointCode.code, CodeKind.Dynamic);
                }
                code.Description = hexagonPointCode.description;
            }

            if (!string.IsNullOrEmpty(hexagonPointCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonPointCode.codeGroup);
            }

            // check for attributes
            if (hexagonPointCode.Items != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance()
                    {
                        DataSource = DataSource
                    };
                }
                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }
                if (code == null)
                {
                    code = new Code()
                    {
#if OTHER_DOMAIN_VERSION
                        Kind = CodeKind.Dynamic
#endif
                    };
                }
                // The cast assumes every entry of Items is an attribute element; an entry of any
                // other type makes the cast throw.
                LLV12.AttributeType[] attributes = (LLV12.AttributeType[])hexagonPointCode.Items;
                for (int j = 0; j < attributes.Length; j++)
                {
                    LLV12.AttributeType typeBase = attributes[j];
                    // TryAdd keeps the first value when an attribute name repeats within one point
                    // code, while the next line still adds a code attribute for every entry,
                    // duplicates included.
                    codeInstance.Attributes.TryAdd(typeBase.name, ToCodeAttributeValue(typeBase));
                    code.Attributes.Add(new CodeAttribute(ToCodeAttributeName(typeBase)));
                }
            }

            if (hexagonPointCode.codeTypeSpecified)
            {
                if (code == null)
                {
                    code = new Code()
                    {
#if OTHER_DOMAIN_VERSION
                        Kind = CodeKind.Dynamic
#endif
                    };
                }
#if OTHER_DOMAIN_VERSION
                code.CodeType = ToCodeType(hexagonPointCode.codeType);
#endif
            }

            // The code is linked to the group before the validity check below, so an invalid pair
            // still ends up linked but is never added to the table.
            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            // Only a code instance with a non-empty code is attached to the point. An instance
            // created just to hold attributes, with no code text, is dropped together with its
            // attributes.
            if (codeInstance != null && !string.IsNullOrEmpty(codeInstance.CodeId))
            {
#if OTHER_DOMAIN_VERSION
                AbstractPoint item = (AbstractPoint)technicalPoint.Point;
#endif
#if OTHER_DOMAIN_VERSION
                item.AddCodeInstance(codeInstance);
#endif
                // Points that already existed before this import are recorded so the changed ones
                // can be told apart from new points.
#if OTHER_DOMAIN_VERSION
                if (!item.IsNew)
                {
                    ModifiedExistingEntities.Add(item);
                }
#endif
            }

            // The group goes to the code table builder only when both the group and its code pass
            // validation, so a group without a code, or an invalid code, never reaches the table.
            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
#if OTHER_DOMAIN_VERSION
                CodeTableBuilder.AddCode(codeGroup);
#endif
            }

            // A non-empty note replaces any note already on the point info, so with several point
            // codes on one point the last note wins.
            if (!string.IsNullOrEmpty(hexagonPointCode.note))
            {
                if (technicalPoint.Info == null)
                {
                    technicalPoint.Info = new PointInfo();
                }
                technicalPoint.Info.Note = hexagonPointCode.note;
            }
        }

        /// <summary>
        /// Units and the CRS are determined before the coordinate system is processed, because that
        /// processing builds the transformation set checked below.
        /// </summary>
        public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
        {
            DetermineUnits();

            DetermineCRS();
            ProcessCoordinateSystem();

            // A transformation set is added only if it is valid and no set of the same name is
            // already in the list. The name comparison is ordinal and case-sensitive.
            if (TransformationSet != null && Conversion.IsValidTransformationSet(TransformationSet) && !transfSets.Any(t => t.Name == TransformationSet.Name))
            {
                // write transformation set components to catalog 
                using (ICatalogOperationUnit catalogOperationUnit = catalog.BeginReadWrite())
                {
                    // The components are written inside a read-write unit that is disposed before
                    // the set is added to the list.
                    ProcessCoordinateSystemComponents(catalogOperationUnit);
                }

                // A data source already present on the set is kept; this import's source is used
                // only when none is set.
                if (TransformationSet.DataSource == null)
                    TransformationSet.DataSource = DataSource;

                transfSets.Add(TransformationSet);
            }
        }

        /// <summary>
        /// Throws when the model is null. An object of another type passes this check, but its name
        /// read then throws a NullReferenceException.
        /// </summary>
        private static CscsModel CreateCscsModel(object hexagonCscsModel)
        {
            if (hexagonCscsModel == null)
                throw new ArgumentNullException(nameof(hexagonCscsModel));

            // An empty grid file name is mapped to null, so FileName is either null or a non-empty
            // name.
            string grdFileNameFromPath = (hexagonCscsModel as LLV12.HexagonLandXMLCoordinateSystemCsCsModel)?.GRDFileRef is LLV10.DocFileRef docFileRef && !string.IsNullOrEmpty(docFileRef.name) 
                ? docFileRef.name 
                : null;

            var cscsModel = new CscsModel
            {
                Name = (hexagonCscsModel as LLV12.HexagonLandXMLCoordinateSystemCsCsModel).name,
#if OTHER_DOMAIN_VERSION
                CscsModelKind = ToCscsModelKind((hexagonCscsModel as LLV12.HexagonLandXMLCoordinateSystemCsCsModel).cscsModelType),
#endif
                FileName = (string.IsNullOrEmpty(grdFileNameFromPath) ? null : grdFileNameFromPath)
            };
            return cscsModel;
        }

        /// <summary>
        /// Same rules as the CSCS model: a null argument throws, and an empty geoid file name
        /// becomes null.
        /// </summary>
        private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
        {
#if OTHER_DOMAIN_VERSION
            if (hexagonGeoidModel == null)
                throw new ArgumentNullException(Foundation.Assets.Assets.HeXml12FileImport_CreateGeoidModel_hexagonGeoidModelMustNotBeNull);
#endif

            string grdFileNameFromPath = (hexagonGeoidModel as LLV12.HexagonLandXMLCoordinateSystemGeoidModel)?.GHTFileRef is LLV10.DocFileRef docFileRef && !string.IsNullOrEmpty(docFileRef.name)
                ? docFileRef.name
                : null;
            var geoidModel = new GeoidModel
            {
                Name = (hexagonGeoidModel as LLV12.HexagonLandXMLCoordinateSystemGeoidModel).name,
#if OTHER_DOMAIN_VERSION
                CoordinateSystem = (CoordinateSystem2D)(hexagonGeoidModel as LLV12.HexagonLandXMLCoordinateSystemGeoidModel).ellipsoid,
#endif
#if OTHER_DOMAIN_VERSION
                GeodeticDatumKind = ToGeodeticDatumKind((hexagonGeoidModel as LLV12.HexagonLandXMLCoordinateSystemGeoidModel).datum),
#endif
                FileName = (string.IsNullOrEmpty(grdFileNameFromPath) ? null : grdFileNameFromPath)
            };
            return geoidModel;
        }

        /// <summary>
        /// Returns null for a null input rather than throwing.
        /// </summary>
        private static IProjectionParam CreateCustomizedProjectionParameters(object hexagonCustomizedProjection)
        {
            if (hexagonCustomizedProjection != null)
            {
                Customized customized = new Customized()
                {
#if OTHER_DOMAIN_VERSION
                    CustomizedProjectionKind = ToCustomizedProjectionKind((hexagonCustomizedProjection as LLV12.HexagonLandXMLCoordinateSystemCustomized).customizedProjectionKind),
#endif
                };
                return customized;
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null input. centLong is parsed with the invariant culture, so "12.5"
        /// reads as 12.5 under any locale.
        /// </summary>
        private static IProjectionParam CreateUtmProjectionParameters(object hexagonUtmProjection)
        {
            if (hexagonUtmProjection != null)
            {
                Utm utm = new Utm
                {
                    Hemisphere = ToHemisphere((hexagonUtmProjection as LLV12.HexagonLandXMLCoordinateSystemProjectionUTMProjection).hemisphere),
#if OTHER_DOMAIN_VERSION
                    CentralLongitude = Convert.ToDouble((hexagonUtmProjection as LLV12.HexagonLandXMLCoordinateSystemProjectionUTMProjection).centLong, CultureInfo.InvariantCulture)
#endif
                };
                return utm;
            }
            return null;
        }

        /// <summary>
        /// Any value other than alpha or dDD falls back to arc seconds.
        /// </summary>
        private static AngleKind ToAngleKind(LLV12.AngleChoiceType hexagonAngleChoice)
        {
            if (hexagonAngleChoice == LLV12.AngleChoiceType.alpha)
            {
                return AngleKind.Alpha;
            }
            else if (hexagonAngleChoice == LLV12.AngleChoiceType.dDD)
            {
                return AngleKind.ArcDecimalDegree;
            }
            return AngleKind.Arcseconds;
        }

        /// <summary>
        /// Values that are not mapped become Unknown.
        /// </summary>
        private static CscsModelKind ToCscsModelKind(LLV12.CscsModelKindType cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case LLV12.CscsModelKindType.cartesian:
                {
                    return CscsModelKind.Cartesian;
                }
                case LLV12.CscsModelKindType.geodetic:
                {
                    return CscsModelKind.Geodetic;
                }
                case LLV12.CscsModelKindType.grid:
                {
                    return CscsModelKind.Grid;
                }
                case LLV12.CscsModelKindType.ellipsoidal:
                {
                    return CscsModelKind.Ellipsoidal;
                }
            }
            return CscsModelKind.Unknown;
        }

        /// <summary>
        /// Unmapped kinds become Unknown.
        /// </summary>
        private static CustomizedProjectionKind ToCustomizedProjectionKind(LLV12.CustomizedProjectionKind haexagonCustomizedProjectionKind)
        {
            switch (haexagonCustomizedProjectionKind)
            {
                case LLV12.CustomizedProjectionKind.Swiss:
                {
                    return CustomizedProjectionKind.Swiss;
                }
                case LLV12.CustomizedProjectionKind.NewZealand:
                {
                    return CustomizedProjectionKind.NewZealand;
                }
                case LLV12.CustomizedProjectionKind.MalayanRSO:
                {
                    return CustomizedProjectionKind.MalayanRSO;
                }
                case LLV12.CustomizedProjectionKind.Hungarian:
                {
                    return CustomizedProjectionKind.Hungarian;
                }
                case LLV12.CustomizedProjectionKind.Dutch:
                {
                    return CustomizedProjectionKind.Dutch;
                }
                case LLV12.CustomizedProjectionKind.FinishKKJ:
                {
                    return CustomizedProjectionKind.FinishKKJ;
                }
                case LLV12.CustomizedProjectionKind.Swiss95:
                {
                    return CustomizedProjectionKind.Swiss95;
                }
                case LLV12.CustomizedProjectionKind.DKBornholm:
                {
                    return CustomizedProjectionKind.DKBornholm;
                }
                case LLV12.CustomizedProjectionKind.DKJylland:
                {
                    return CustomizedProjectionKind.DKJylland;
                }
                case LLV12.CustomizedProjectionKind.DKSjelland:
                {
                    return CustomizedProjectionKind.DKSjelland;
                }
                case LLV12.CustomizedProjectionKind.SKKrovak:
                {
                    return CustomizedProjectionKind.SKKrovak;
                }
                case LLV12.CustomizedProjectionKind.RomaniaST70:
                {
                    return CustomizedProjectionKind.RomaniaST70;
                }
                case LLV12.CustomizedProjectionKind.DKS34Bornholm:
                {
                    return CustomizedProjectionKind.DKS34Bornholm;
                }
                case LLV12.CustomizedProjectionKind.DKS34Jylland:
                {
                    return CustomizedProjectionKind.DKS34Jylland;
                }
                case LLV12.CustomizedProjectionKind.DKS34Sjelland:
                {
                    return CustomizedProjectionKind.DKS34Sjelland;
                }
                case LLV12.CustomizedProjectionKind.CzechSJTSK:
                {
                    return CustomizedProjectionKind.CzechSJTSK;
                }
            }
            return CustomizedProjectionKind.Unknown;
        }

        /// <summary>
        /// Values other than north and south become Unknown.
        /// </summary>
        private static Hemisphere ToHemisphere(LLV12.HemisphereType hemisphere)
        {
            if (hemisphere == LLV12.HemisphereType.north)
            {
                return Hemisphere.North;
            }
            else if (hemisphere == LLV12.HemisphereType.south)
            {
                return Hemisphere.South;
            }
            return Hemisphere.Unknown;
        }

        /// <summary>
        /// Unmapped kinds fall back to NoDistribution, so they cannot be told apart from an
        /// explicit nodistribution.
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(LLV12.ResidualDistrKindType hexagonResidualDistributionKind)
        {
            switch (hexagonResidualDistributionKind)
            {
                case LLV12.ResidualDistrKindType.nodistribution:
                {
                    return ResidualDistributionKind.NoDistribution;
                }
                case LLV12.ResidualDistrKindType.distributionwith1distance:
                {
                    return ResidualDistributionKind.DistributionWith1Distance;
                }
                case LLV12.ResidualDistrKindType.distributionwith1distance2:
                {
                    return ResidualDistributionKind.DistributionWith1Distance2;
                }
                case LLV12.ResidualDistrKindType.distributionwith1distance32:
                {
                    return ResidualDistributionKind.DistributionWith1Distance32;
                }
                case LLV12.ResidualDistrKindType.multiquadraticdistribution:
                {
                    return ResidualDistributionKind.MultiQuadraticDistribution;
                }
            }
            return ResidualDistributionKind.NoDistribution;
        }
        #endregion

    }
}
