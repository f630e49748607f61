using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Data.LandXml.V12;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Processes the line code of a feature line.
        /// </summary>
        /// <param name="line">The feature line.</param>
        /// <param name="hexagonLineCode">Hexagon Line code to process.</param>
        private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
        {
            // The style is built lazily, but the unconditional LineType assignment below always
            // creates it, so IsValueCreated is always true by the validity check at the end.
            var featureStyle = new Lazy<FeatureStyle>(() => new FeatureStyle()); // Create only if required.

            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!string.IsNullOrEmpty(hexagonLineCode.color))
            {
                var color = default(Color);
                if (Conversion.TryParseColor(hexagonLineCode.color, out color))
                {
#if OTHER_DOMAIN_VERSION
                    featureStyle.Value.LineColor = color;
#endif
                }
            }

#if OTHER_DOMAIN_VERSION
            featureStyle.Value.LineType = hexagonLineCode.lineType.ToOurEnum();
#endif

            if (!string.IsNullOrEmpty(hexagonLineCode.code))
            {
                codeInstance = new CodeInstance(hexagonLineCode.code, DataSource);
                code = new Code(hexagonLineCode.code, CodeKind.LineCode);
            }

            if (!string.IsNullOrEmpty(hexagonLineCode.codeDesc))
            {
                // A description without a code still yields a Code, built from the empty or null
                // code string; it is kept only if IsValid later accepts it.
                if (code == null)
                    code = new Code(hexagonLineCode.code, CodeKind.LineCode);

                code.Description = hexagonLineCode.codeDesc;
            }

            if (!string.IsNullOrEmpty(hexagonLineCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonLineCode.codeGroup);
            }

            if (hexagonLineCode.attributes != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance { DataSource = DataSource };
                }

                // Set the code instance attribute related to this LineCode
                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();

                if (code == null)
                    code = new Code { CodeKind = CodeKind.LineCode };

                var codeAttributes = hexagonLineCode.attributes;

                for (int i = 0; i < codeAttributes.Length; i++)
                {
                    var attr = codeAttributes[i];
                    // TryAdd keeps the first value when an attribute name repeats, while the
                    // Code's attribute list gets one entry per occurrence, duplicates included.
                    codeInstance.Attributes.TryAdd(attr.name, attr.value);
                    code.Attributes.Add(new CodeAttribute(attr.name));
                }
            }

            // The code joins the group before validity is checked, so a group is registered only
            // when both the group and its code pass IsValid.
            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            // A code instance made only to carry attributes has no CodeId, so it is never attached
            // to the line even though its attributes were collected.
            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
                line.GetOrAddCodeInstance(codeInstance);
            }

            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }

            // The same style object is shared by the line and the code, so a later change through
            // either one shows on both.
            if (featureStyle.IsValueCreated && featureStyle.Value.IsValid)
            {
                line.Style = featureStyle.Value;

                if (code != null)
                {
                    code.Style = featureStyle.Value;
                }
            }
        }

        /// <summary>
        /// Processes the collection of feature codes.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="hexagonPointCode">Hexagon point code.</param>
        private void ProcessPointCodes(ITechnicalPoint technicalPoint, HexagonLandXMLPointPointCode hexagonPointCode)
        {
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!string.IsNullOrEmpty(hexagonPointCode.code))
            {
                codeInstance = new CodeInstance(hexagonPointCode.code, DataSource);
                code = new Code(hexagonPointCode.code, CodeKind.PointCode);
            }

            if (!string.IsNullOrEmpty(hexagonPointCode.codeDesc))
            {
                if (code == null)
                    code = new Code(hexagonPointCode.code, CodeKind.PointCode);

                code.Description = hexagonPointCode.codeDesc;
            }

            if (!string.IsNullOrEmpty(hexagonPointCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonPointCode.codeGroup);
            }

            if (hexagonPointCode.attributes != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance { DataSource = DataSource };
                }

                // Set the code instance attribute related to this PointCode
                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();

                if (code == null)
                    code = new Code { CodeKind = CodeKind.PointCode };

                var codeAttributes = hexagonPointCode.attributes;

                for (int i = 0; i < codeAttributes.Length; i++)
                {
                    var attr = codeAttributes[i];
                    codeInstance.Attributes.TryAdd(attr.name, attr.value);
                    code.Attributes.Add(new CodeAttribute(attr.name));
                }
            }

            if (hexagonPointCode.codeLineworkSpecified)
            {
                if (code == null)
                    code = new Code { CodeKind = CodeKind.PointCode };

#pragma warning disable CS0618 // Type or member is obsolete
                // The value is set only when the file marks codeLinework as specified; a point
                // code with no linework flag leaves StringableCode at its default.
#if OTHER_DOMAIN_VERSION
                code.StringableCode = Property.FromEmpty(hexagonPointCode.codeLinework);
#endif
#pragma warning restore CS0618 // Type or member is obsolete
            }

            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
                // The cast assumes the technical point wraps an AbstractPoint; any other point
                // type throws InvalidCastException here.
#if OTHER_DOMAIN_VERSION
                var point = (AbstractPoint)technicalPoint.Point;
#endif
#if OTHER_DOMAIN_VERSION
                point.AddCodeInstance(codeInstance);
#endif

                // Points that already existed before the import are recorded as modified so the
                // added code instance is saved with them.
#if OTHER_DOMAIN_VERSION
                if (!point.IsNew)
                {
                    ModifiedExistingEntities.Add(point);
                }
#endif
            }

            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }

            if (!string.IsNullOrEmpty(hexagonPointCode.codeInformation))
            {
                // PointInfo is created only when there is an information code to store, so points
                // without one keep a null PointInfo.
                if (technicalPoint.Info == null)
                {
                    technicalPoint.Info = new PointInfo();
                }

                // Set the code instance information code
#if OTHER_DOMAIN_VERSION
                technicalPoint.Info.InformationCode = hexagonPointCode.codeInformation;
#endif
            }
        }

        #region ImportData

        /// <summary>
        /// Imports the TransformationSet.
        /// </summary>
        /// <param name="transfSets">The catalog's TransformationSets.</param>
        /// <param name="catalog">The catalog.</param>
        public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
        {
            // Units and the CRS must be resolved before the coordinate system is processed, since
            // that step builds TransformationSet from them.
            DetermineUnits();

            DetermineCRS();

            ProcessCoordinateSystem();

            // Check if the transformation is valid (has source data) and if it
            // already exists in the catalog
            if (TransformationSet != null && Conversion.IsValidTransformationSet(TransformationSet) &&
                !transfSets.Any(ts => ts.Equals(TransformationSet)))
            {
                // Populate all the transformation set props
                using (var unit = catalog.BeginReadWrite())
                {
                    // The components are filled inside one read-write unit of the catalog; the
                    // unit is disposed before the set is added to the list.
                    ProcessCoordinateSystemComponents(unit);
                }

                // A DataSource already set while processing is kept; only a missing one falls back
                // to this import's source.
                if (TransformationSet.DataSource == null)
                {
                    TransformationSet.DataSource = DataSource;
                }

                // Add it to the catalog.
                transfSets.Add(TransformationSet);
            }
        }

        #endregion

        #region Create Parameters for the Transformation/Coordinate systems

        /// <summary>
        /// Creates the CSCS model.
        /// </summary>
        /// <param name="hexagonCscsModel">The Hexagon CSCS Model.</param>
        /// <returns>The CSCS Model.</returns>
        private static CscsModel CreateCscsModel(object hexagonCscsModel)
        {
            // Unlike the projection creators, which return null for a missing element, the CSCS
            // and geoid creators require their element and throw.
            if (hexagonCscsModel == null)
            {
                throw new ArgumentNullException(nameof(hexagonCscsModel));
            }

            string cscsName = null;

            // The argument is typed object, so a value of any other type than the HeXml CSCS model
            // fails this cast with InvalidCastException.
            var docFileRef = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).DocFileRef;
            // An empty file name is treated as absent, leaving CscsFileName null.
            if (docFileRef != null && !string.IsNullOrEmpty(docFileRef.name))
            {
                cscsName = docFileRef.name;
            }

            return new CscsModel
            {
                Name = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).name,
                ModelKind = ToCscsModelKind(((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).csCsModelKind),
#if OTHER_DOMAIN_VERSION
                CscsFileName = cscsName
#endif
            };
        }

        /// <summary>
        /// Creates the specialized Customized Projection parameters,
        /// </summary>
        /// <param name="hexagonCustomizedProjection">The HeXml Customized Projection.</param>
        /// <returns>The ProjectionParam model.</returns>
        private static IProjectionParam CreateCustomizedProjectionParameters(object hexagonCustomizedProjection)
        {
            if (hexagonCustomizedProjection == null)
                return null;

            return new Customized()
            {
#if OTHER_DOMAIN_VERSION
                CustomizedProjectionKind = ((HexagonLandXMLCoordinateSystemProjectionCustomizedProjection)hexagonCustomizedProjection).customizedProjectionKind.ToOurEnum()
#endif
            };
        }

        /// <summary>
        /// Creates the GEOID model.
        /// </summary>
        /// <param name="hexagonGeoidModel">The HeXml Geoid Model.</param>
        /// <returns>The Geoid Model.</returns>
        private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
        {
            if (hexagonGeoidModel == null)
            {
                throw new ArgumentNullException(nameof(hexagonGeoidModel));
            }

            string geoidName = null;

            var docFileRef = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).DocFileRef;
            if (docFileRef != null)
            {
                geoidName = docFileRef.name;
            }

            return new GeoidModel
            {
                Name = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name,
                CoordinateSystem = ToCoordinateSystemKind(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).SrsName),
#if OTHER_DOMAIN_VERSION
                IsValid = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).isApplied,
#endif
                FileName = !string.IsNullOrEmpty(geoidName) ? geoidName : null
            };
        }

        /// <summary>
        /// Creates the specialized UTM Projection parameters,
        /// </summary>
        /// <param name="hexagonUtmProjection">The HeXml UTM Projection.</param>
        /// <returns>The ProjectionParam model.</returns>
        private static IProjectionParam CreateUtmProjectionParameters(object hexagonUtmProjection)
        {
            if (hexagonUtmProjection == null)
                return null;

            return new Utm()
            {
                ZoneNumber = int.Parse(((HexagonLandXMLCoordinateSystemProjectionUTMProjection)hexagonUtmProjection).zoneNumber, CultureInfo.InvariantCulture),
#if OTHER_DOMAIN_VERSION
                ZoneLetter = ((HexagonLandXMLCoordinateSystemProjectionUTMProjection)hexagonUtmProjection).zoneLetter.ToString(CultureInfo.InvariantCulture)
#endif
            };
        }
        #endregion
    }
}
