using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using LandXmlNS = Alrinor.Sprout.Data.LandXml.V12;
using CustomizedProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : Alrinor.Sprout.Data.LandXml.Import.LandXml12FileImport
    {
    /// <summary>
    /// Maps one point-code element onto the point's code instance, its remark, and a possible
    /// feature code placed in a code group. Each part is built only when its source field is
    /// present, so an element with no fields changes nothing.
    /// </summary>
    private void ProcessPointCodes(ITechnicalPoint technicalPoint, HexagonLandXMLPointPointCode hexagonPointCode)
    {
        CodeInstance codeInstance = null;
        CodeGroup codeGroup = null;
        Code possibleFeatureCode = null;

        if (!string.IsNullOrEmpty(hexagonPointCode.valueOf))
        {
            codeInstance = new CodeInstance(hexagonPointCode.valueOf, DataSource);
            possibleFeatureCode = new Code(hexagonPointCode.valueOf, CodeKind.PossibleFeature);
        }

        if (!string.IsNullOrEmpty(hexagonPointCode.codeDesc))
        {
            if (possibleFeatureCode == null)
            {
                // Reached only when valueOf is empty, so the code is created with that empty value
                // and carries just the description.
                possibleFeatureCode = new Code(hexagonPointCode.valueOf, CodeKind.PossibleFeature);
            }

            possibleFeatureCode.Description = hexagonPointCode.codeDesc;
        }

        if (!string.IsNullOrEmpty(hexagonPointCode.codeGroup))
        {
            codeGroup = new CodeGroup(hexagonPointCode.codeGroup);
        }

        if (hexagonPointCode.HexagonAttributeSets != null)
        {
            if (codeInstance == null)
            {
                // Attribute sets can arrive without a point code value. The instance then carries
                // only the data source and the attributes.
                codeInstance = new CodeInstance { DataSource = DataSource };
            }

            if (codeInstance.Attributes == null)
            {
                codeInstance.Attributes = new Dictionary<string, object>();
            }

            if (possibleFeatureCode == null)
            {
                // Created only when neither valueOf nor codeDesc was given. It has no code value
                // and holds only attribute definitions.
                possibleFeatureCode = new Code { CodeKind = CodeKind.PossibleFeature };
            }

            AttributeType[] attSets = hexagonPointCode.HexagonAttributeSets;
            for (int i = 0; i < attSets.Length; i++)
            {
                AttributeType attributeSet = attSets[i];

                // TryAdd keeps the first value when an attribute set repeats an OID. The code's
                // attribute list below still receives one entry per set, duplicates included.
                codeInstance.Attributes.TryAdd(attributeSet.OIDAttribute, attributeSet.value);

                possibleFeatureCode.Attributes.Add(new CodeAttribute(attributeSet.OIDAttribute));
            }
        }

        // codeType is applied only when the file marks it as specified. Otherwise the code keeps
        // its default type.
        if (hexagonPointCode.codeTypeSpecified)
        {
            if (possibleFeatureCode == null)
            {
                possibleFeatureCode = new Code { CodeKind = CodeKind.PossibleFeature };
            }

#if OTHER_DOMAIN_VERSION
            possibleFeatureCode.CodeType = ToCodeType(hexagonPointCode.codeType);
#endif
        }

        if (possibleFeatureCode != null && codeGroup != null)
        {
            codeGroup.Codes.Add(possibleFeatureCode);
        }

        // A code instance made only from attribute sets has no CodeId, so it is not attached to
        // the point, although the attribute-only feature code may still reach the code group
        // below.
        if (codeInstance != null && !string.IsNullOrEmpty(codeInstance.CodeId))
        {
            AbstractPoint abstractPoint = (AbstractPoint)technicalPoint.AbstractPoint;
            abstractPoint.GetOrAddCodeInstance(codeInstance);

            // Points that already existed before this import are recorded so their new code
            // instance gets saved. Transient points are skipped here.
            if (!abstractPoint.IsTransient())
            {
                ModifiedExistingEntities.Add(abstractPoint);
            }
        }

        // The group is registered only when both it and its code pass validation. A group with no
        // code, or whose code was built without a value, is never added to the code table.
#if OTHER_DOMAIN_VERSION
        if (codeGroup != null && codeGroup.IsValid() && possibleFeatureCode != null && possibleFeatureCode.IsValid())
        {
            CodeTableBuilder.AddCodeGroup(codeGroup);
        }
#endif

        // The remark goes onto the point's info, not the code, and replaces any remark already
        // there.
        if (!string.IsNullOrEmpty(hexagonPointCode.remark))
        {
            if (technicalPoint.Info == null)
            {
                technicalPoint.Info = new PointInfo();
            }

#if OTHER_DOMAIN_VERSION
            technicalPoint.Info.Remark = hexagonPointCode.remark;
#endif
        }
    }

    /// <summary>
    /// Determines units and the CRS before processing the coordinate system, because the
    /// transformation set is built from those results. The set is added only when it is valid and
    /// no set with the same data source key and Id is already in the list, so importing the same
    /// file again adds nothing.
    /// </summary>
    public void ImportTransformationSet(IList<ITransformationSet> transfSets, Alrinor.Sprout.Workspace.IPersistenceCatalog catalog)
    {
        DetermineUnits();
        DetermineCRS();
        ProcessCoordinateSystem();

#if OTHER_DOMAIN_VERSION
        if (TransformationSet != null && Alrinor.Sprout.Data.LandXml.Import.Conversion.IsValidTransformationSet(TransformationSet) && !transfSets.Any(ts => ts.DataSource.Key == DataSource.Key && ts.Id == TransformationSet.Id))
        {
            // Coordinate system components are processed inside one read-write catalog unit, which
            // is disposed before the set is published to the list.
            using (ICatalogOperationUnit opUnit = catalog.BeginReadWrite())
            {
                ProcessCoordinateSystemComponents(opUnit);
            }

            // A data source already on the set is kept. Only a missing one is filled from this
            // import.
            if (TransformationSet.DataSource == null)
            {
                TransformationSet.DataSource = DataSource;
            }

            transfSets.Add(TransformationSet);
        }
#endif
    }

    /// <summary>
    /// Parameters are typed as object and cast to the V11 coordinate system types. Passing any
    /// other type throws InvalidCastException.
    /// </summary>
    private static CscsModel CreateCscsModel(object hexagonCscsModel)
    {
        if (hexagonCscsModel == null)
        {
            throw new ArgumentNullException("hexagonCscsModel");
        }

        string docName = null;
        {
            LandXmlNS.DocFileRef oDocFileRef = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).oDocFileRef;
            // Presence is checked on the document reference name, but the stored value is its
            // location. An empty location leaves the model name null.
            if (!string.IsNullOrEmpty(oDocFileRef != null ? oDocFileRef.name : null))
            {
                docName = oDocFileRef.location;
            }
        }

        var result = new CscsModel();
#if OTHER_DOMAIN_VERSION
        result.Id = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).id;
#endif
        result.ModelKind = ToCscsModelKind(((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).type);
        result.Name = !string.IsNullOrEmpty(docName) ? docName : null;

        return result;
    }

    /// <summary>
    /// Returns null for a missing element instead of throwing, so an absent projection simply
    /// yields no parameters.
    /// </summary>
#if OTHER_DOMAIN_VERSION
    private static IProjectionParam CreateCustomizedProjectionParameters(object hexagonCustomizedProjection)
    {
        if (hexagonCustomizedProjection == null)
        {
            return null;
        }

#if OTHER_DOMAIN_VERSION
        return new Customized { Kind = ToCustomizedProjectionKind(((HexagonLandXMLCoordinateSystemProjectionCustomized)hexagonCustomizedProjection).kind) };
#endif
    }
#endif

    private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
    {
        if (hexagonGeoidModel == null)
        {
            throw new ArgumentNullException("hexagonGeoidModel");
        }

        string docName = null;
        {
            LandXmlNS.DocFileRef oDocFileRef = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).oDocFileRef;
            // Same rule as for CSCS models: the name decides, the location is stored as File.
            if (!string.IsNullOrEmpty(oDocFileRef != null ? oDocFileRef.name : null))
            {
                docName = oDocFileRef.location;
            }
        }

        return new GeoidModel
        {
            Name = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name,
#if OTHER_DOMAIN_VERSION
            Id = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).id,
#endif
#if OTHER_DOMAIN_VERSION
            GeodeticDatumKind = ToGeodeticDatumKind(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).geodeticDatumKind),
#endif
#if OTHER_DOMAIN_VERSION
            File = !string.IsNullOrEmpty(docName) ? docName : null
#endif
        };
    }

#if OTHER_DOMAIN_VERSION
    private static IProjectionParam CreateUtmProjectionParameters(object hexagonUtmProjection)
    {
        if (hexagonUtmProjection == null)
        {
            return null;
        }

        // The zone is parsed with the invariant culture. A missing or non-numeric zone string
        // throws from int.Parse.
#if OTHER_DOMAIN_VERSION
        return new Utm { Hemisphere = ToHemisphere(((HexagonLandXMLCoordinateSystemProjectionUtm)hexagonUtmProjection).hemisphere), Zone = int.Parse(((HexagonLandXMLCoordinateSystemProjectionUtm)hexagonUtmProjection).zone, CultureInfo.InvariantCulture) };
#endif
    }
#endif

#if OTHER_VERSION // another version of ToAngleKind; the fuller one is built from HeXml11FileImport.CoordinateSystemReading.cs
    private static AngleKind ToAngleKind(AngleChoiceType hexagonAngleChoice)
    {
        if (hexagonAngleChoice == AngleChoiceType.left)
        {
            return AngleKind.Left;
        }
        
        if (hexagonAngleChoice == AngleChoiceType.alpha)
        {
            return AngleKind.Alpha;
        }
        
        // Every value other than left and alpha, including values added later, maps to Right.
        return AngleKind.Right;
    }
#endif

    private static CscsModelKind ToCscsModelKind(CscsModelKindType cscsModelKind)
    {
        switch (cscsModelKind)
        {
            case CscsModelKindType.cartesian:
                return CscsModelKind.Cartesian;
            case CscsModelKindType.geodetic:
                return CscsModelKind.Geodetic;
            case CscsModelKindType.grid:
                return CscsModelKind.Grid;
            case CscsModelKindType.ellipsoidal:
                return CscsModelKind.Ellipsoidal;
        }

        // Unmapped kinds become Undefined rather than throwing.
        return CscsModelKind.Undefined;
    }

    private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind ToCustomizedProjectionKind(Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind haexagonCustomizedProjectionKind)
    {
        switch (haexagonCustomizedProjectionKind)
        {
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.Swiss:
                return CustomizedProjectionKind.Swiss;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.NewZealand:
                return CustomizedProjectionKind.NewZealand;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.MalayanRSO:
                return CustomizedProjectionKind.MalayanRSO;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.Hungarian:
                return CustomizedProjectionKind.Hungarian;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.Dutch:
                return CustomizedProjectionKind.Dutch;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.FinishKKJ:
                return CustomizedProjectionKind.FinishKKJ;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.Swiss95:
                return CustomizedProjectionKind.Swiss95;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.DKBornholm:
                return CustomizedProjectionKind.DKBornholm;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.DKJylland:
                return CustomizedProjectionKind.DKJylland;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.DKSjelland:
                return CustomizedProjectionKind.DKSjelland;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.SKKrovak:
                return CustomizedProjectionKind.SKKrovak;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.RomaniaST70:
                return CustomizedProjectionKind.RomaniaST70;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.DKS34Bornholm:
                return CustomizedProjectionKind.DKS34Bornholm;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.DKS34Jylland:
                return CustomizedProjectionKind.DKS34Jylland;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.DKS34Sjelland:
                return CustomizedProjectionKind.DKS34Sjelland;
            case Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind.CzechSJTSK:
                return CustomizedProjectionKind.CzechSJTSK;
        }

        // Unlisted projection kinds map to Undefined.
        return CustomizedProjectionKind.Undefined;
    }

    private static Hemisphere ToHemisphere(HemisphereType hemisphere)
    {       
        if (hemisphere == HemisphereType.north)
        {
            return Hemisphere.North;
        }
        
        if (hemisphere == HemisphereType.south)
        {
            return Hemisphere.South;
        }

        return Hemisphere.Undefined;
    }

    private static ResidualDistributionKind ToResidualDistributionKind(ResidualDistrKindType hexagonResidualDistributionKind)
    {
        switch (hexagonResidualDistributionKind)
        {
            case ResidualDistrKindType.nodistribution:
                return ResidualDistributionKind.None;
            case ResidualDistrKindType.distributionwith1distance:
                return ResidualDistributionKind.DistributionWith1Distance;
            case ResidualDistrKindType.distributionwith1distance2:
                return ResidualDistributionKind.DistributionWith1Distance2;
            case ResidualDistrKindType.distributionwith1distance32:
                return ResidualDistributionKind.DistributionWith1Distance32;
            case ResidualDistrKindType.multiquadraticdistribution:
                return ResidualDistributionKind.MultiQuadraticDistribution;
        }

        // Unknown kinds fall back to None, the same result as an explicit nodistribution.
        return ResidualDistributionKind.None;
    }

#if OTHER_VERSION // another version of ToTransformationModelKind; the fuller one is built from HeXml11FileImport.CoordinateSystemReading.cs
    private static TransformationModelKind ToTransformationModelKind(TransformationModelType hexagonTransformationModelType)
    {
        if (hexagonTransformationModelType == TransformationModelType.molodensky)
        {
            return TransformationModelKind.Molodensky;
        }
        
        if (hexagonTransformationModelType == TransformationModelType.geocentric)
        {
            return TransformationModelKind.Geocentric;
        }

        // Only molodensky and geocentric are recognised. Everything else becomes Undefined.
        return TransformationModelKind.Undefined;
    }
#endif
    }
}
