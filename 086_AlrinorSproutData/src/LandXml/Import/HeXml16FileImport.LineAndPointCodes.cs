namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using HeXml.V16;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Workspace;
    using Code = Alrinor.Sprout.Dom.Coding.Code;
    using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;

    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// Imports a <see cref="ITransformationSet"/>.
        /// </summary>
        /// <param name="transfSets">The resulting list of imported data objects.</param>
        /// <param name="catalog">The target <see cref="IPersistenceCatalog"/> to store the new elements.</param>
        public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
        {
            // Units and the CRS are resolved before the coordinate system is processed, so
            // TransformationSet is built from them; reordering these calls leaves it built from
            // stale or missing values.
            DetermineUnits();
            DetermineCRS();
            ProcessCoordinateSystem();

            // A set is added only when it was produced, passes IsValidTransformationSet and is not
            // already Equal to one in the list, so importing the same file twice does not add a
            // duplicate.
#if OTHER_DOMAIN_VERSION
            if (TransformationSet is not null && TransformationSet.IsValidTransformationSet() && !transfSets.Any(ts => ts.Equals(TransformationSet)))
            {
                // Components are written inside one read-write operation on the catalog, which
                // ends when the using block disposes it, even if processing throws.
                using (var op = catalog.BeginReadWrite())
                {
                    ProcessCoordinateSystemComponents(op);
                }

                // A DataSource already set on the set is kept; only a null one takes this import's
                // source.
                TransformationSet.DataSource ??= DataSource;
                transfSets.Add(TransformationSet);
            }
#endif
        }

        /// <summary>
        /// Each code list found in the raw document is handed to ProcessCodeList in file order; a
        /// document without code lists leaves the code table unchanged.
        /// </summary>
        private void ProcessCodeLists()
        {
            HexagonLandXMLCodelist[]? codelists = rawHexagonLandXml?.Codelist;
            if (codelists is null)
            {
                return;
            }

            for (int clNumber = 0; clNumber < codelists.Length; clNumber++)
            {
                var item = codelists[clNumber];
                ProcessCodeList(item);
            }
        }

        /// <summary>
        /// Builds the code, the per-line code instance and the optional group from one line code
        /// element, then attaches them and a style to the line.
        /// </summary>
        private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
        {
            // The style is created only when a colour or a non-default style is read, so
            // IsValueCreated later tells whether the element carried any styling.
            var defaultStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

            CodeInstance? instance = null;
            CodeGroup? group = null;
            Code? code = null;

            // A colour string that fails to parse is ignored rather than failing the import.
            if (!string.IsNullOrEmpty(hexagonLineCode.color) && Conversion.TryParseColor(hexagonLineCode.color, out var color))
            {
                defaultStyle.Value.StrokeColor = color;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (hexagonLineCode.style != parameterStyles.Default)
            {
                Conversion.ToStyle(defaultStyle.Value, hexagonLineCode.style.ToString());
            }
#endif

            if (!string.IsNullOrEmpty(hexagonLineCode.code))
            {
                instance = new CodeInstance(hexagonLineCode.code, DataSource);
                code = new Code(hexagonLineCode.code, CodeKind.Line);
            }

            if (!string.IsNullOrEmpty(hexagonLineCode.desc))
            {
                if (code is null)
                {
                    // Here the code string is null or empty, so the code carries a description
                    // without a name.
                    code = new Code(hexagonLineCode.code, CodeKind.Line);
                }

                code.Description = hexagonLineCode.desc;
            }

            if (!string.IsNullOrEmpty(hexagonLineCode.codeGroup))
            {
                group = new CodeGroup(hexagonLineCode.codeGroup);
            }

            // Attributes force an instance and a code to exist even when no code name was given,
            // so attribute keys are still recorded.
            if (hexagonLineCode.Attribute is not null)
            {
                if (instance is null)
                {
                    instance = new CodeInstance
                    {
                        DataSource = DataSource
                    };
                }

                if (instance.Attributes is null)
                {
                    instance.Attributes = new Dictionary<string, object>();
                }

                if (code is null)
                {
                    code = new Code
                    {
                        CodeKind = CodeKind.Line
                    };
                }

                var attributesKeyValuePairs = (AttributeType[])hexagonLineCode.Attribute;

                for (int attribNumber = 0; attribNumber < attributesKeyValuePairs.Length; ++attribNumber)
                {
                    var item = attributesKeyValuePairs[attribNumber];

                    if (string.IsNullOrEmpty(item.key))
                    {
                        continue;
                    }

                    // TryAdd keeps the first value when a key repeats; the code still gets one
                    // CodeAttribute per entry, duplicates included.
                    instance.Attributes.TryAdd(item.key, item.value);

                    code.Attributes.Add(new CodeAttribute(item.key));
                }
            }

            if (code is not null && group is not null)
            {
                group.Codes.Add(code);
            }

            // An instance made only for attributes has no name and is never attached to the line.
#if OTHER_DOMAIN_VERSION
            if (instance is not null && !string.IsNullOrEmpty(instance.Name))
            {
                line.AttachCodeData(instance);
            }
#endif

            // A group reaches the code table only when both it and its code are valid, so partial
            // definitions from the file are dropped.
            if (group is not null && group.IsValid && code is not null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(group);
            }

            // The same style object is shared by the line and its code, so a later change to one
            // shows on the other.
            if (defaultStyle.IsValueCreated && defaultStyle.Value.IsValid)
            {
                line.Style = defaultStyle.Value;

                if (code is not null)
                {
                    code.Style = defaultStyle.Value;
                }
            }
        }

        /// <summary>
        /// Point counterpart of ProcessLineCodes; it also reads a code type and a note, and records
        /// already persisted points as modified.
        /// </summary>
        private void ProcessPointCodes(ITechnicalPoint technicalPoint, HexagonLandXMLPointPointCode hexagonPointCode)
        {
            CodeInstance? codeInstance = null;
            CodeGroup? group = null;
            Code? code = null;

            if (!string.IsNullOrEmpty(hexagonPointCode.code))
            {
                codeInstance = new CodeInstance(hexagonPointCode.code, DataSource);
                code = new Code(hexagonPointCode.code, CodeKind.Api);
            }

            if (!string.IsNullOrEmpty(hexagonPointCode.desc))
            {
                if (code is null)
                {
                    code = new Code(hexagonPointCode.code, CodeKind.Api);
                }

                code.Description = hexagonPointCode.desc;
            }

            if (!string.IsNullOrEmpty(hexagonPointCode.codeGroup))
            {
                group = new CodeGroup(hexagonPointCode.codeGroup);
            }

            var attributesKeyValuePairs = hexagonPointCode.Attribute;

            if (attributesKeyValuePairs is not null)
            {
                if (codeInstance is null)
                {
                    codeInstance = new CodeInstance
                    {
                        DataSource = DataSource
                    };
                }

                if (codeInstance.Attributes is null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }

                if (code is null)
                {
                    code = new Code
                    {
                        CodeKind = CodeKind.Api
                    };
                }

                for (int attributesCounter = 0; attributesCounter < attributesKeyValuePairs.Length; attributesCounter++)
                {
                    var item = attributesKeyValuePairs[attributesCounter];

                    if (string.IsNullOrEmpty(item.key))
                    {
                        continue;
                    }

                    codeInstance.Attributes.TryAdd(item.key, item.value);

                    code.Attributes.Add(new CodeAttribute(item.key));
                }
            }

            // A specified code type alone is enough to create an unnamed code.
            if (hexagonPointCode.codeTypeSpecified)
            {
                if (code is null)
                {
                    code = new Code
                    {
                        CodeKind = CodeKind.Api
                    };
                }

#if OTHER_DOMAIN_VERSION
                code.Type = hexagonPointCode.codeType.ToCodeType();
#endif
            }

            if (code is not null && group is not null)
            {
                group.Codes.Add(code);
            }

#if OTHER_DOMAIN_VERSION
            if (codeInstance is not null && !string.IsNullOrEmpty(codeInstance.Name))
            {
                // Code data goes onto the first entity of the technical point; First throws when
                // its entity list is empty.
                var point = (AbstractPoint)technicalPoint.EntityList.First();
                point.AttachCodeData(codeInstance);

                // Points that existed before the import are tracked so their changed code data is
                // saved as a modification.
                if (!point.IsNew)
                {
                    ModifiedExistingEntities.Add(point);
                }
            }
#endif

            if (group is not null && group.IsValid && code is not null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(group);
            }

            // The note is stored even when no code was given, creating the point info on demand.
            if (!string.IsNullOrEmpty(hexagonPointCode.note))
            {
                if (technicalPoint.Info is null)
                {
                    technicalPoint.Info = new PointInfo();
                }

                technicalPoint.Info.Note = hexagonPointCode.note;
            }
        }
        #endregion Methods

        #region Static methods

        private static CscsModel CreateCscsModel(object hexagonCscsModel)
        {
            if (hexagonCscsModel is null)
            {
                throw new ArgumentNullException(nameof(hexagonCscsModel));
            }

            // The source CRS name is taken from the model reference only when it is a DocFileRef;
            // an empty name becomes null.
            string? crsName =
                hexagonCscsModel is HexagonLandXMLCoordinateSystemCsCsModel coordoneCSCSModel
                    ? (coordoneCSCSModel.csCsModelRef as DocFileRef)?.name
                    : null;

            // The casts throw InvalidCastException for any other model type, even though the
            // crsName test above tolerates it.
            var result = new CscsModel
            {
                Name = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).name,
                ModelKind = ToCscsModelKind(((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).csCsModelKind),
#if OTHER_DOMAIN_VERSION
                SourceCrs = string.IsNullOrEmpty(crsName) ? null : crsName
#endif
            };

            return result;
        }

        private static IProjectionParam? CreateCustomizedProjectionParameters(object? hexagonCustomizedProjection)
        {
            if (hexagonCustomizedProjection is null)
            {
                return null;
            }

            // Only the runtime type name of the source object is kept as the caption; no parameter
            // values are copied.
            var result = new Customized()
            {
#if OTHER_DOMAIN_VERSION
                Caption = hexagonCustomizedProjection.GetType().Name,
#endif
            };

            return result;
        }

        #endregion Static methods
    }
}
