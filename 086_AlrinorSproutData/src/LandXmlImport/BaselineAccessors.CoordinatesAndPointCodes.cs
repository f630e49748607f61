/*
 * Copies LandXML coordinates and point codes into domain positions, coordinate reference systems
 * and code tables during import. The three coordinate methods follow one pattern. If the position
 * has a CRS, they tag it with a coordinate system kind and a height kind. They then write each
 * present component into X, Y or Z after unit conversion, so absent components keep their earlier
 * values. ImportPointCode builds a code instance, a code and a code group from one point-code
 * element, then hands them to the point's abstract point and to the code table builder.
 * ImportPoint finds or creates the technical point for an id before passing it to an overload.
 */
namespace LandXmlImport
{
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using Alrinor.Sprout.Data.LandXml.HeXml.V12;
	using Alrinor.Sprout.Data.LandXml.Import;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Extensions;

	internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
	{
	    /// <summary>
	    /// Cartesian input is tagged with height kind Undefined. A component is skipped when it is
	    /// NaN, so an X of NaN leaves the position's earlier X unchanged while Y and Z are still
	    /// written.
	    /// </summary>
	    [MethodImpl (MethodImplOptions.NoInlining)]
	    private void ApplyCartesianCoordinates(IPosition position, CartesianCoordinateType cartesianCoordinate)
	    {
	        // A null CRS skips the tagging but still lets the coordinate values be written.
	        var crs = (ICoordinateReferenceSystem)GetPositionCrs(position);
	        if (crs != null)
	        {
	            SetCrsCoordinateSystem(crs, CoordinateSystemKind.Cartesian);
	            SetCrsHeightKind(crs, HeightKind.Undefined);
	        }

	        // Import coordinateData
	        if (!IsNotANumber(GetCartesianX(cartesianCoordinate)))
	        {
	            SetPositionX(position,
	                                           ConvertToDistance(GetCartesianX(cartesianCoordinate), LinearUnit));
	        }
	        if (!IsNotANumber(GetCartesianY(cartesianCoordinate)))
	        {
	            SetPositionY(position,
	                                           ConvertToDistance(GetCartesianY(cartesianCoordinate), LinearUnit));
	        }
	        if (!IsNotANumber(GetCartesianZ(cartesianCoordinate)))
	        {
	            SetPositionZ(position,
	                                            ConvertToDistance(GetCartesianZ(cartesianCoordinate),
	                                                                 LinearUnit));
	        }
	    }

	    /// <summary>
	    /// Latitude is written to X and longitude to Y, using LatLongAngularUnit. If both heights
	    /// are present, ellipsoidal height wins over orthometric, both for the CRS height kind and
	    /// for Z. If neither is present, the height kind and Z are left untouched.
	    /// </summary>
	    [MethodImpl (MethodImplOptions.NoInlining)]
	    private void ApplyGeodeticCoordinates(IPosition position, GeodeticCoordinateType geodeticCoordinate)
	    {
	        var crs =
	            (ICoordinateReferenceSystem)
	                GetPositionCrs(position);
	        if (crs != null)
	        {
	            SetCrsCoordinateSystem(crs, CoordinateSystemKind.Geodetic);

	            // Determine the height kind of the input geodetic coordinate
	            if (IsGeodeticEllipsoidalHeightSpecified(geodeticCoordinate))
	            {
	                SetCrsHeightKind(crs, HeightKind.Ellipsoidal);
	            }
	            else if (IsGeodeticOrthometricHeightSpecified(geodeticCoordinate))
	            {
	                SetCrsHeightKind(crs, HeightKind.Orthometric);
	            }
	        }

	        // Import coordinateData
	        if (IsLatitudeSpecified(geodeticCoordinate))
	        {
	            SetPositionX(position, ConvertToLatitude(GetLatitude(geodeticCoordinate),
	                                               LatLongAngularUnit));
	        }

	        if (IsLongitudeSpecified(geodeticCoordinate))
	        {
	            SetPositionY(position, ConvertToLongitude(GetLongitude(geodeticCoordinate),
	                                            LatLongAngularUnit));
	        }

	        if (IsGeodeticEllipsoidalHeightSpecified(geodeticCoordinate))
	        {
	            // Heights are converted with HeightUnit rather than LinearUnit, so the vertical
	            // unit can differ from the horizontal one.
	            SetPositionZ(position,
	                                            ConvertToDistance(GetEllipsoidalHeight(geodeticCoordinate),
	                                                                 HeightUnit));
	        }
	        else if (IsGeodeticOrthometricHeightSpecified(geodeticCoordinate))
	        {
	            SetPositionZ(position,
	                                            ConvertToDistance(GetOrthometricHeight(geodeticCoordinate),
	                                                                 HeightUnit));
	        }
	    }
	
	    /// <summary>
	    /// Grid input marks the CRS as Projected with a Local datum. Here orthometric height is
	    /// preferred over ellipsoidal, the reverse of the geodetic order. Z and the height kind use
	    /// the same preference, so they always agree.
	    /// </summary>
	    [MethodImpl (MethodImplOptions.NoInlining)]
	    private void ApplyGridCoordinates(IPosition position, GridCoordinateType gridCoordinateType)
	    {
	        ICoordinateReferenceSystem geodeticCoordinateReferenceSystem = (ICoordinateReferenceSystem)GetPositionCrs(position);
	        if (geodeticCoordinateReferenceSystem != null)
	        {
	            SetCrsCoordinateSystem(geodeticCoordinateReferenceSystem, CoordinateSystemKind.Projected);
	            SetGeodeticDatum(geodeticCoordinateReferenceSystem, GeodeticDatumKind.Local);

	            if (IsGridOrthometricHeightSpecified(gridCoordinateType))
	            {
	                SetCrsHeightKind(geodeticCoordinateReferenceSystem, HeightKind.Orthometric);
	            }
	            else if (IsGridEllipsoidalHeightSpecified(gridCoordinateType))
	            {
	                SetCrsHeightKind(geodeticCoordinateReferenceSystem, HeightKind.Ellipsoidal);
	            }
	        }

	        // Import coordinateData
	        if (IsGridNorthingSpecified(gridCoordinateType))
	        {
	            // Northing is written to X and easting to Y, both converted with LinearUnit.
	            SetPositionX(position, ConvertToDistance(GetGridNorthing(gridCoordinateType), LinearUnit));
	        }

	        if (IsGridEastingSpecified(gridCoordinateType))
	        {
	            SetPositionY(position, ConvertToDistance(GetGridEasting(gridCoordinateType), LinearUnit));
	        }

	        if (IsGridOrthometricHeightSpecified(gridCoordinateType))
	        {
	            SetPositionZ(position, ConvertToDistance(GetGridOrthometricHeight(gridCoordinateType), HeightUnit));
	        }
	        else if (IsGridEllipsoidalHeightSpecified(gridCoordinateType))
	        {
	            SetPositionZ(position, ConvertToDistance(GetGridEllipsoidalHeight(gridCoordinateType), HeightUnit));
	        }
	    }

	    /// <summary>
	    /// Builds code objects lazily: each of value, description, group and attributes only
	    /// creates what is still missing. Only the pieces that pass the checks at the end are
	    /// attached to the point or the code table.
	    /// </summary>
	    [MethodImpl (MethodImplOptions.NoInlining)]
	    private void ImportPointCode(ITechnicalPoint
	                                      technicalPoint,
	                                  HexagonLandXMLPointPointCode
	                                      pointCode)
	    {
	        CodeInstance codeInstance = null;
	        CodeGroup groupToAdd = null;
	        Code newCode = null;

	        // A non-empty code value produces both a data-source-bound instance and a Point-kind
	        // code from the same string.
	        if (!IsNullOrEmptyString(GetPointCodeValue(pointCode)))
	        {
	            codeInstance = new CodeInstance((string) GetPointCodeValue(pointCode),
	                                          (IDataSource) DataSource);
	            newCode = new Code((string) GetPointCodeValue(pointCode), CodeKind.Point);
	        }

	        if (!IsNullOrEmptyString(GetPointCodeDescription(pointCode)))
	        {
	            // A description without a value still produces a Code, built from the same value
	            // getter used above.
	            if (newCode == null)
	            {
	                newCode = new Code((string) GetPointCodeValue(pointCode), CodeKind.Point);
	            }

	            SetCodeDescription(newCode, GetPointCodeDescription(pointCode));
	        }

	        if (!IsNullOrEmptyString(GetPointCodeGroup(pointCode)))
	        {
	            groupToAdd = new CodeGroup((string) GetPointCodeGroup(pointCode));
	        }

	        // Attributes need both an instance and a code, so blank ones are created here if the
	        // value branch did not run. The instance attributes keep the first value for each
	        // name, because TryAdd ignores duplicates. The code's Attributes gets a CodeAttribute
	        // for every entry, repeats included.
	        if (GetPointCodeAttribute(pointCode) != null)
	        {
	            if (codeInstance == null)
	            {
	                var createdInstance = new CodeInstance();
	                SetCodeInstanceDataSource(createdInstance, DataSource);
	                codeInstance = createdInstance;
	            }

	            if (codeInstance.Attributes == null)
	            {
	                codeInstance.Attributes = new Dictionary<string, object>();
	            }

	            if (newCode == null)
	            {
	                var createdCode = new Code();
	                SetCodeKind(createdCode, CodeKind.Point);
	                newCode = createdCode;
	            }

	            var codeAttributeTypes = (AttributeType[]) GetPointCodeAttribute(pointCode);
	            for (int index = 0; index < codeAttributeTypes.Length; index++)
	            {
	                var attributeType = codeAttributeTypes[index];
	                DictionaryExtensions.TryAdd<string, object>(codeInstance.Attributes,
	                                                            (string) GetAttributeName(attributeType),
	                                                            GetAttributeValue(attributeType));

	                // Attach the attributes to the new Code.
	                newCode.Attributes.Add(new CodeAttribute((string) GetAttributeName(attributeType)));
	            }
	        }

	        // The code joins the group only when both exist; a group alone stays empty.
	        if (newCode != null && groupToAdd != null)
	        {
	            groupToAdd.Codes.Add(newCode);
	        }

	        // The instance reaches the abstract point only when its value is non-empty. A blank
	        // instance made in the attribute branch therefore carries its attributes nowhere
	        // unless a value is set.
	        if (codeInstance != null && !IsNullOrEmptyString(GetCodeInstanceValue(codeInstance)))
	        {
	            // Add to the abstract point:
	            var abstractPoint = (AbstractPoint) GetAbstractPoint(technicalPoint);
	            GetOrAddCodeInstance(abstractPoint, codeInstance);
	            // A point that is not transient already exists, so it is recorded in
	            // ModifiedExistingEntities to track the change.
	            if (!IsTransient(abstractPoint))
	            {
	                ModifiedExistingEntities.Add(abstractPoint);
	            }
	        }

	        // Only the group is registered, and only when both it and its code are valid. The code
	        // reaches the table through the group's Codes collection.
	        if (groupToAdd != null && IsDomainObjectValid(groupToAdd) &&
	            newCode != null && IsDomainObjectValid(newCode))
	        {
	            // Add the Code Group to the CodeTable only
	            AddCodeGroup2(CodeTableBuilder, groupToAdd);
	        }
	    }

	    /// <summary>
	    /// Points without a unique id are ignored. Otherwise the technical point is looked up by
	    /// id. When it is missing, a new one is created with an abstract point from
	    /// GetOrCreateAbstractPoint and this import's data source, then registered in
	    /// TechnicalPoints.
	    /// </summary>
	    [MethodImpl (MethodImplOptions.NoInlining)]
	    private void ImportPoint(HexagonLandXMLPoint
	                                point)
	    {
	        if (IsNullOrEmptyString(GetPointUniqueId(point)))
	        {
	            return;
	        }

	        // Try to find the technical point from the id defined.
	        TechnicalPoint
	            target = GetTechnicalPoint((string) GetPointUniqueId(point));
	        if (target == null)
	        {
	            // The message text is fetched by a numeric key and formatted with the point and
	            // its id under the invariant culture.
	            LogInfo(LandXmlFileImport.Logger,
	                    FormatString(GetInvariantCulture(),
	                                 FeatureFlags.FeatureFlags.GetString(14966),
	                                 new object[] { point, GetPointUniqueId(point) }));

	            var techPoint = new TechnicalPoint();
	            SetTechnicalPointAbstractPoint(techPoint, GetOrCreateAbstractPoint((string) GetPointUniqueId(point)));
	            SetGroupableDataSource(techPoint, DataSource);
	            target = techPoint;
	            ModelExtension.AddChecked<string, TechnicalPoint, TechnicalPoint>(TechnicalPoints, (string) GetPointUniqueId(point), target);
	        }

	        ImportPoint(target, point);
	        // The indexer assignment overwrites any entry for the id, so the point returned by
	        // lookup is stored under that id in TechnicalPoints.
	        TechnicalPoints[(string) GetPointUniqueId(point)] = target;
	    }
	}
}
