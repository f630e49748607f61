/*
 * Turns parsed LandXML point records into domain technical points, setting their coordinates and
 * point codes. ImportPoint finds or creates the technical point for a unique id, passes it to
 * ApplyPointData and stores it back in TechnicalPoints. Each coordinate setter first tags the
 * position's reference system, when it has one, with a coordinate system kind and height kind, and
 * then writes only the components that are present, scaled through LinearUnit, HeightUnit or
 * LatLongAngularUnit. ImportPointCode builds a code instance, code and code group from one point
 * code and registers them on the abstract point and CodeTableBuilder.
 */
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Extensions;

namespace LandXmlImport
{
    internal sealed partial class LandXmlFilePointParser : ImportBase.AccessorBase
    {
        /// <summary>
        /// Marks the reference system as three-dimensional with heights above mean sea level, then
        /// writes X, Y and Z from the Cartesian values, all scaled by LinearUnit.
        /// </summary>
        private void SetCartesianCoordinate(IPosition abstractPosition, CartesianCoordinateType cartesianCoordinates)
        {
            ICoordinateReferenceSystem coordinateReferenceSystem = (ICoordinateReferenceSystem)GetPositionCrs(abstractPosition);
            if (coordinateReferenceSystem != null)
            {
                SetCoordinateSystem(coordinateReferenceSystem, CoordinateSystemKind.ThreeDimensional);
                SetHeightKind2(coordinateReferenceSystem, HeightKind.AboveMeanSeaLevel);
            }

            // NaN means the component is absent, so that axis is not written at all; for example X
            // = 10, Y = NaN, Z = 5 sets only X and Z.
            if (!double.IsNaN(GetCartesianX(cartesianCoordinates)))
            {
                SetPositionX(abstractPosition, ConvertToDistance(GetCartesianX(cartesianCoordinates), LinearUnit));
            }

            if (!double.IsNaN(GetCartesianY(cartesianCoordinates)))
            {
                SetPositionY(abstractPosition, ConvertToDistance(GetCartesianY(cartesianCoordinates), LinearUnit));
            }

            if (!double.IsNaN(GetCartesianZ(cartesianCoordinates)))
            {
                SetPositionZ(abstractPosition, ConvertToDistance(GetCartesianZ(cartesianCoordinates), LinearUnit));
            }
        }

        /// <summary>
        /// Marks the reference system as geodetic and writes latitude to X, longitude to Y and
        /// height to Z. Angles use LatLongAngularUnit and heights use HeightUnit.
        /// </summary>
        private void SetGeodeticCoordinate(IPosition abstractPosition, GeodeticCoordinateType geodeticCoordinateType)
        {
            ICoordinateReferenceSystem coordinateReferenceSystem = (ICoordinateReferenceSystem)GetPositionCrs(abstractPosition);
            if (coordinateReferenceSystem != null)
            {
                SetCoordinateSystem(coordinateReferenceSystem, CoordinateSystemKind.Geodetic);
                // Ellipsoid height wins over orthometric height when both are given; the Z branch
                // below uses the same order, so the height kind always matches the value written.
                if (IsGeodeticHeightESpecified(geodeticCoordinateType))
                {
                    SetHeightKind2(coordinateReferenceSystem, HeightKind.EllipsoidHeight);
                }
                else if (IsGeodeticHeightHOSpecified(geodeticCoordinateType))
                {
                    SetHeightKind2(coordinateReferenceSystem, HeightKind.AboveGeoid);
                }
            }

            if (IsLatitudeSpecified(geodeticCoordinateType))
            {
                // Latitude goes to X and longitude to Y, which follows the grid convention of
                // northing in X.
                SetPositionX(abstractPosition, ConvertToLatitude(GetLatitude(geodeticCoordinateType), LatLongAngularUnit));
            }

            if (IsLongitudeSpecified(geodeticCoordinateType))
            {
                SetPositionY(abstractPosition, ConvertToLongitude(GetLongitude(geodeticCoordinateType), LatLongAngularUnit));
            }

            if (IsGeodeticHeightESpecified(geodeticCoordinateType))
            {
                SetPositionZ(abstractPosition, ConvertToDistance(GetGeodeticHeightE(geodeticCoordinateType), HeightUnit));
            }
            else if (IsGeodeticHeightHOSpecified(geodeticCoordinateType))
            {
                SetPositionZ(abstractPosition, ConvertToDistance(GetGeodeticHeightHO(geodeticCoordinateType), HeightUnit));
            }
        }

        /// <summary>
        /// Marks the reference system as a projected grid on the WGS84-plus-local-geoid datum, then
        /// writes northing, easting and height.
        /// </summary>
        private void SetGridCoordinate(IPosition abstractPosition, GridCoordinateType gridCoordinateType)
        {
            ICoordinateReferenceSystem coordinateReferenceSystem = (ICoordinateReferenceSystem)GetPositionCrs(abstractPosition);
            if (coordinateReferenceSystem != null)
            {
                SetCoordinateSystem(coordinateReferenceSystem, CoordinateSystemKind.ProjectedGrid);
                SetGeodeticDatum(coordinateReferenceSystem, GeodeticDatumKind.Wgs84PlusLocalGeoid);
                // Unlike the geodetic case, orthometric height wins over ellipsoid height here;
                // the Z branch below repeats the same precedence.
                if (IsGridHeightHOSpecified(gridCoordinateType))
                {
                    SetHeightKind2(coordinateReferenceSystem, HeightKind.AboveGeoid);
                }
                else if (IsGridHeightESpecified(gridCoordinateType))
                {
                    SetHeightKind2(coordinateReferenceSystem, HeightKind.EllipsoidHeight);
                }
            }

            if (IsGridNorthingSpecified(gridCoordinateType))
            {
                // Northing and easting are scaled by LinearUnit, while the heights below use
                // HeightUnit.
                SetPositionX(abstractPosition, ConvertToDistance(GetGridNorthing(gridCoordinateType), LinearUnit));
            }

            if (IsGridEastingSpecified(gridCoordinateType))
            {
                SetPositionY(abstractPosition, ConvertToDistance(GetGridEasting(gridCoordinateType), LinearUnit));
            }

            if (IsGridHeightHOSpecified(gridCoordinateType))
            {
                SetPositionZ(abstractPosition, ConvertToDistance(GetGridHeightHO(gridCoordinateType), HeightUnit));
            }
            else if (IsGridHeightESpecified(gridCoordinateType))
            {
                SetPositionZ(abstractPosition, ConvertToDistance(GetGridHeightE(gridCoordinateType), HeightUnit));
            }
        }

        /// <summary>
        /// A code value creates both the code instance and the code. A description alone creates
        /// only a code. Attributes force both to exist. The code joins a group only when a group
        /// name is present.
        /// </summary>
        private void ImportPointCode(ITechnicalPoint abstractPoint, HexagonLandXMLPointPointCode pointCode)
        {
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            string codeValue = (string)GetPointCodeValue(pointCode);
            if (!string.IsNullOrEmpty(codeValue))
            {
                codeInstance = new CodeInstance(codeValue, DataSource);
                code = new Code(codeValue, CodeKind.Measured);
            }

            string description = (string)GetPointCodeDescription(pointCode);
            if (!string.IsNullOrEmpty(description))
            {
                if (code == null)
                {
                    // Reaching this line means the code value was null or empty, so the code is
                    // created with that empty value and carries only the description.
                    code = new Code(codeValue, CodeKind.Measured);
                }
                SetCodeDescription(code, description);
            }

            string groupName = (string)GetPointCodeGroup(pointCode);
            if (!string.IsNullOrEmpty(groupName))
            {
                codeGroup = new CodeGroup(groupName);
            }

            if (GetPointCodeAttribute(pointCode) != null)
            {
                // Attributes without a code value still need an instance to hold their values, so
                // one is created here with the current DataSource.
                if (codeInstance == null)
                {
                    CodeInstance newCodeInstance = new CodeInstance();
                    SetCodeInstanceDataSource(newCodeInstance, DataSource);
                    codeInstance = newCodeInstance;
                }

                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }

                if (code == null)
                {
                    Code newCode = new Code();
                    SetCodeKind(newCode, CodeKind.Measured);
                    code = newCode;
                }

                AttributeType[] attributes = (AttributeType[])GetPointCodeAttribute(pointCode);
                for (int iAttr = 0; iAttr < attributes.Length; ++iAttr)
                {
                    AttributeType attrib = attributes[iAttr];
                    // TryAdd keeps the first value when names repeat, while the code still gets
                    // one CodeAttribute for every entry, duplicates included.
                    codeInstance.Attributes.TryAdd((string)GetAttributeName(attrib), GetAttributeValue(attrib));
                    code.Attributes.Add(new CodeAttribute((string)GetAttributeName(attrib)));
                }
            }

            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            // Only an instance with a non-empty id is attached to the abstract point behind the
            // technical point.
            if (codeInstance != null && !string.IsNullOrEmpty((string)GetCodeInstanceId(codeInstance)))
            {
                AbstractPoint existingPoint = (AbstractPoint)GetTechnicalPointAbstractPoint(abstractPoint);
                AddOrGetCodeInstance(existingPoint, codeInstance);
                // Non-transient points are recorded in ModifiedExistingEntities, since the added
                // code instance changes them.
                if (!IsMetadataTransient(existingPoint))
                {
                    ModifiedExistingEntities.Add(existingPoint);
                }
            }

            // The group reaches the code table builder only when both the group and its code pass
            // the domain validity check.
            if (codeGroup != null && IsDomainObjectValid(codeGroup) && code != null && IsDomainObjectValid(code))
            {
                AddCodeGroupToBuilder(CodeTableBuilder, codeGroup);
            }
        }

        /// <summary>
        /// Points without a unique id are skipped entirely, because the id is the key into
        /// TechnicalPoints.
        /// </summary>
        private void ImportPoint(HexagonLandXMLPoint item)
        {
            string pointName = (string)GetPointUniqueId(item);
            if (string.IsNullOrEmpty(pointName))
            {
                return;
            }

            // A missing point is created, linked to the abstract point for the same name, stamped
            // with DataSource and added with AddChecked before its data is applied.
            TechnicalPoint point = GetTechnicalPoint(pointName);
            if (point == null)
            {
                LandXmlFileImport.Logger.Info(string.Format(CultureInfo.InvariantCulture, "Found Point: \'{0}\' - \'{1}\'", item, pointName));
                TechnicalPoint newPoint = new TechnicalPoint();
                SetTechnicalPointAbstractPoint(newPoint, GetOrCreateAbstractPoint(pointName));
                SetGroupableDataSource(newPoint, DataSource);
                point = newPoint;
                TechnicalPoints.AddChecked(pointName, point);
            }

            ApplyPointData(point, item);
            // Writes the entry again after ApplyPointData. For a point found in the map, this
            // stores the same reference under the same key.
            TechnicalPoints[pointName] = point;
        }
    }
}
