namespace Alrinor.Sprout.Data.LandXml.Import
{
	using System;
	using System.IO;
	using System.Linq;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Cogo;
	using Alrinor.Sprout.Dom.Cogo.Applications;
	using Alrinor.Sprout.Dom.Data;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Infrastructure;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Persistence.Contracts;

	using CoordinateKindType = Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateKindType;
	using CoordinateSystemKind = Alrinor.Sprout.Dom.CoordinateSystemKind;
	using CoordinateTypeCoordinates = Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinates;
	using GeodeticDatumKind = Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKindType;
	using GeodeticDatumKindOld = Alrinor.Sprout.Dom.GeodeticDatumKind;
	using HeightKind = Alrinor.Sprout.Data.LandXml.HeXml.V16.HeightKindType;
	using HeightKindOld = Alrinor.Sprout.Dom.HeightKind;
	using HexagonLandXML = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXML;
	using HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint;
	using HexagonLandXMLPointAnnotations = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointAnnotations;
	using LandXML = Alrinor.Sprout.Data.LandXml.V12.LandXML;
	using VersionInfo = Alrinor.Sprout.Dom.VersionInfo;

	/// <inheritdoc />
	/// <summary>
	/// This class imports LandXml files
	/// </summary>
	internal sealed partial class HeXml16FileImport : LandXml12FileImport
	{
		private void ProcessHeightCalculationParameters(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, ICogoCalculationParameter cogoCalculationParameter)
		{
			// The calculation method is set unconditionally, before any of the optional values.
#if OTHER_DOMAIN_VERSION
			cogoCalculationParameter.CalculationMethod = ToCalculationMethod(applicationGPSHiddenPoint.GPSHiddenPointMethod);
#endif

			var firstPoint = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointReferencePoint1);
			// When the reference point cannot be resolved, Point1 keeps its previous value instead
			// of being cleared.
			if (firstPoint != null)
			{
#if OTHER_DOMAIN_VERSION
				cogoCalculationParameter.Point1 = firstPoint;
#endif
			}

			// Slope distance and vertical angle are taken only when the first reference uses
			// ellipsoid coordinates and both values are present. In every other case the
			// horizontal distance is used, if it is present.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
			if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointCoordinateType1, LandXml10SchemaConstants.ElevationMethod.Ellipsoid)
				&& applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance1Specified
				&& applicationGPSHiddenPoint.GPSHiddenPointVerticalAngle1Specified)
			{
				cogoCalculationParameter.SlopeDistance1 = GetDouble(applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance1, this.LinearUnit);
#if OTHER_DOMAIN_VERSION
				cogoCalculationParameter.VerticalAngle1 = GetAngle(applicationGPSHiddenPoint.GPSHiddenPointVerticalAngle1, this.AngularUnit);
#endif
			}
			else if (applicationGPSHiddenPoint.GPSHiddenPointHorizontalDistance1Specified)
			{
#if OTHER_DOMAIN_VERSION
				cogoCalculationParameter.HorizontalDistance1 = applicationGPSHiddenPoint.GPSHiddenPointHorizontalDistance1.ToDistance(this.LinearUnit);
#endif
			}
#endif

			// Any height mode other than None sets a height offset. A missing instrument or target
			// height counts as 0. For example, an instrument height of 1.60 and a target height of
			// 2.00 give an offset of -0.40.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
			if (!string.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightMode, LandXml10SchemaConstants.ElevationMethod.None))
			{
				var instrumentHeight1 = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1Specified ? GetDouble(applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1, this.LinearUnit) : 0;
				var targetHeight1 = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1Specified ? GetDouble(applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1, this.LinearUnit) : 0;
				cogoCalculationParameter.HeightOffset1 = instrumentHeight1 - targetHeight1;
			}
#endif

			var secondPoint = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointReferencePoint2);
			// When the reference point cannot be resolved, Point2 keeps its previous value.
			if (secondPoint != null)
			{
#if OTHER_DOMAIN_VERSION
				cogoCalculationParameter.Point2 = secondPoint;
#endif
			}

			// The second reference follows the same rule as the first. Ellipsoid coordinates with
			// both slope values present take precedence over the horizontal distance.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
			if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointCoordinateType2, LandXml10SchemaConstants.ElevationMethod.Ellipsoid)
				&& applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance2Specified
				&& applicationGPSHiddenPoint.GPSHiddenPointVerticalAngle2Specified)
			{
				cogoCalculationParameter.SlopeDistance2 = GetDouble(applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance2, this.LinearUnit);
#if OTHER_DOMAIN_VERSION
				cogoCalculationParameter.VerticalAngle2 = GetAngle(applicationGPSHiddenPoint.GPSHiddenPointVerticalAngle2, this.AngularUnit);
#endif
			}
			else if (applicationGPSHiddenPoint.GPSHiddenPointHorizontalDistance2Specified)
			{
#if OTHER_DOMAIN_VERSION
				cogoCalculationParameter.HorizontalDistance2 = GetDouble(applicationGPSHiddenPoint.GPSHiddenPointHorizontalDistance2, this.LinearUnit);
#endif
			}
#endif

			// With height mode None, neither height offset is set. This early return also skips
			// everything below it, so unrelated steps must not be added after it.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
			if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightMode, LandXml10SchemaConstants.ElevationMethod.None))
			{
				return;
			}
#endif

			var instrumentHeight2 = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight2Specified ? GetDouble(applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight2, this.LinearUnit) : 0;
			var targetHeight2 = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2Specified ? GetDouble(applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2, this.LinearUnit) : 0;
			cogoCalculationParameter.HeightOffset2 = instrumentHeight2 - targetHeight2;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HeXml16FileImport" /> class.
		/// </summary>
		/// <param name="rawLandXml">The raw land xml.</param>
		/// <param name="stream">The stream.</param>
		/// <param name="inputFile">The input file.</param>
		public HeXml16FileImport(LandXML rawLandXml, Stream stream, string inputFile)
			: base(rawLandXml, stream, inputFile)
		{
			this.FilePath = inputFile;
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
			this.DataSource.DataFormat = DataSourceConstants.LandXml;
#endif
			// The data source is always recorded as version 1.6, whatever the base file reports.
			this.DataSource.Version = new VersionInfo { Major = 1, Minor = 6 };

			// Only the first Hexagon extension element is used. The field is null when the file
			// carries none.
			this.rawHexagonLandXml = this.RawLandXml.Items.OfType<HexagonLandXML>().FirstOrDefault();
		}

		/// <summary>
		/// Imports the data in the file to a new facility.
		/// </summary>
		/// <param name="context">The context object that encapsulates the import scope information.</param>
		public override void Import(DataContext context)
		{
			// Options is null when the context holds options of another type, because this uses an
			// as-cast.
			this.Options = context.Options as LandXmlImportOptions;
#if OTHER_DOMAIN_VERSION
			this.tpsSettings = context.GetSettings<TPSSettings>();
#endif

			// Units are determined first so that later distance and angle conversions use the
			// file's linear and angular units.
			this.DetermineUnits();
			this.DetermineCRS();
			this.ProcessCoordinateSystem();

			ICatalogOperationUnit operationUnit = null;

			// begin operation so that we work with the rollback unit
			operationUnit = this.BeginImport(context);
			try
			{
				this.ProcessCodeLists();

				this.CreatePoints();
				this.ProcessTechnicalPoints();
				this.CreateTPSSurvey();
				this.ProcessTPSSurvey();
				this.CreateLines();
				// Lines are processed only when at least one was created. The same guard applies
				// to areas and facility parts.
				if (this.Lines != null && this.Lines.Any())
				{
					this.ProcessLines();
				}

				this.CreateAreas();
				if (this.Areas != null && this.Areas.Any())
				{
					this.ProcessAreas();
				}

				this.CreateStakeoutApplications();
				this.CreateInfrastructures(context);
				if (this.FacilityParts != null && this.FacilityParts.Any())
				{
					this.ProcessInfrastructures();
				}

				this.CreateCogoApplications();

				this.EnsureQualitySet(context);
				this.CreateFreeCodes();

				this.PutCoordinateSystem(operationUnit);
				this.PutTPSSurvey(operationUnit);
				this.PutStakeoutApplications(operationUnit);
				this.PutCogoApplications(operationUnit);
				this.PutLines(operationUnit);
				this.PutAreas(operationUnit);
				this.PutSurfaces(operationUnit);
				this.PutCodeLookupTable(operationUnit);
				this.PutFreeCodes(operationUnit);
				// Everything put before this Commit is committed together. Images and all later
				// puts happen after it, so changing where Commit sits changes which entities it
				// covers.
#if OTHER_DOMAIN_VERSION
				operationUnit.Commit();
#endif
#if OTHER_DOMAIN_VERSION
				this.PutImages(operationUnit, (ITransformationSetProvider)context.Settings);
#endif
				// Flush follows the images. The GNSS survey is only created and processed after
				// this point, unlike the TPS survey, which is created before the commit.
				operationUnit.Flush();

				this.PutScans(operationUnit);
				this.CreateGPSSurvey();
				this.ProcessGNSSSurvey();
				this.PutGNSSSurvey(operationUnit);
				// Points are put after the GNSS survey is processed, even though they were created
				// at the start of the import.
				this.PutPoints(operationUnit);
				this.PutAlignments(operationUnit);
				this.PutInfrastructures(operationUnit);

				this.PutModifiedExistingEntities(operationUnit);
			}
			finally
			{
				// BeginImport may throw before operationUnit is assigned, so the null check keeps
				// Dispose from failing in that case. Dispose runs on both success and failure.
				if (operationUnit != null)
				{
					operationUnit.Dispose();
				}
			}
		}

		/// <summary>
		/// Creates the coordinate reference system from the hexagon coordinates.
		/// </summary>
		/// <param name="hexagonCoordinateTypeCoordinates">The hexagon CoordinateType coordinates.</param>
		/// <returns> The created coordinate reference system. </returns>
		private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
		{
			// A null input yields a null system rather than a default one.
			if (hexagonCoordinateTypeCoordinates == null)
			{
				return null;
			}

			var coordinateSystem = new CoordinateReferenceSystem();
			// The argument must be a CoordinateTypeCoordinates. Any other non-null type makes this
			// cast throw.
			coordinateSystem.CoordinateSystem = ToCoordinateSystemKind(((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalCoordSysKind);
			coordinateSystem.GeodeticDatum = ToGeodeticDatumKind(((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalGeodeticDatumKind);
			coordinateSystem.HeightKind = ToHeightKind(((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalVerticalDatumKind);
			return coordinateSystem;
		}

		/// <summary>
		/// Creates the coordinate reference system from the given kinds.
		/// </summary>
		/// <param name="coordinateKindType">The coordinate kind type.</param>
		/// <param name="isCoordinateKindTypeSpecified">if set to <c>true</c> [is coordinate kind type specified].</param>
		/// <param name="geodeticDatumKindType">The geodetic datum kind type.</param>
		/// <param name="isGeodeticDatumKindTypeSpecified">if set to <c>true</c> [is geodetic datum kind type specified].</param>
		/// <param name="heightKindType">The height kind type.</param>
		/// <param name="isHeightKindTypeSpecified">if set to <c>true</c> [is height kind type specified].</param>
		/// <returns> The created coordinate reference system. </returns>
		private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(CoordinateKindType coordinateKindType, bool isCoordinateKindTypeSpecified, GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, HeightKind heightKindType, bool isHeightKindTypeSpecified)
		{
			var coordinateSystem = new CoordinateReferenceSystem();

			CoordinateSystemKind coordinateKind;
			// An unspecified coordinate kind defaults to Grid.
			if (isCoordinateKindTypeSpecified)
			{
				coordinateKind = ToCoordinateSystemKind(coordinateKindType);
			}
			else
			{
				coordinateKind = CoordinateSystemKind.Grid;
			}

			GeodeticDatumKindOld geodeticDatumKind;
			// An unspecified geodetic datum defaults to WGS84.
			if (isGeodeticDatumKindTypeSpecified)
			{
				geodeticDatumKind = ToGeodeticDatumKind(geodeticDatumKindType);
			}
			else
			{
				geodeticDatumKind = GeodeticDatumKindOld.WGS84;
			}

			HeightKindOld heightKind;
			// An unspecified height kind defaults to Ellipsoid2LevelCorrection.
			if (isHeightKindTypeSpecified)
			{
				heightKind = ToHeightKind(heightKindType);
			}
			else
			{
				heightKind = HeightKindOld.Ellipsoid2LevelCorrection;
			}

			// All three kinds are assigned together, so the returned system never has an unset
			// kind.
			coordinateSystem.CoordinateSystem = coordinateKind;
			coordinateSystem.GeodeticDatum = geodeticDatumKind;
			coordinateSystem.HeightKind = heightKind;

			return coordinateSystem;
		}

		/// <summary>
		/// Creates the coordinate reference system from the given kinds.
		/// </summary>
		/// <param name="coordinateKindType">The coordinate kind type.</param>
		/// <param name="isCoordinateKindTypeSpecified">if set to <c>true</c> [is coordinate kind type specified].</param>
		/// <param name="geodeticDatumKindType">The geodetic datum kind type.</param>
		/// <param name="isGeodeticDatumKindTypeSpecified">if set to <c>true</c> [is geodetic datum kind type specified].</param>
		/// <param name="heightKindType">The height kind type.</param>
		/// <param name="isHeightKindTypeSpecified">if set to <c>true</c> [is height kind type specified].</param>
		/// <returns> The created coordinate reference system. </returns>
		private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordSysKind coordinateKindType, bool isCoordinateKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V16.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
		{
			var coordinateSystem = new CoordinateReferenceSystem();

			CoordinateSystemKind coordinateKind;
			// This overload applies the same defaults to the CoordSysKind and GeodeticDatumKind
			// schema types. The two overloads must be kept in step.
			if (isCoordinateKindTypeSpecified)
			{
				coordinateKind = ToCoordinateSystemKind(coordinateKindType);
			}
			else
			{
				coordinateKind = CoordinateSystemKind.Grid;
			}

			GeodeticDatumKindOld geodeticDatumKind;
			if (isGeodeticDatumKindTypeSpecified)
			{
				geodeticDatumKind = ToGeodeticDatumKind(geodeticDatumKindType);
			}
			else
			{
				geodeticDatumKind = GeodeticDatumKindOld.WGS84;
			}

			HeightKindOld heightKind;
			if (isHeightKindTypeSpecified)
			{
				heightKind = ToHeightKind(heightKindType);
			}
			else
			{
				heightKind = HeightKindOld.Ellipsoid2LevelCorrection;
			}

			coordinateSystem.CoordinateSystem = coordinateKind;
			coordinateSystem.GeodeticDatum = geodeticDatumKind;
			coordinateSystem.HeightKind = heightKind;

			return coordinateSystem;
		}

		/// <summary>
		/// Processes the annotations.
		/// </summary>
		/// <param name="technicalPoint">The technical point.</param>
		/// <param name="hexagonPointAnnotations">The hexagon point annotations.</param>
		private static void ProcessAnnotations(object technicalPoint, object hexagonPointAnnotations)
		{
			// The argument must be a TechnicalPoint, otherwise this cast throws.
			var point = (TechnicalPoint)technicalPoint;
			// A PointInfo is created only when the point has none. Existing attribute info is
			// reused.
#if OTHER_DOMAIN_VERSION
			if (point.AttributeInfo == null)
			{
				point.AttributeInfo = new PointInfo();
			}
#endif

			// This cast throws if existing AttributeInfo does not implement IPointInfo.
#if OTHER_DOMAIN_VERSION
			var pointInfo = (IPointInfo)point.AttributeInfo;
#endif

			// Only non-empty annotation values overwrite. A null or empty value in the file leaves
			// the point's current text unchanged, so the file cannot clear a description.
			if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).description))
			{
#if OTHER_DOMAIN_VERSION
				pointInfo.Description = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).description;
#endif
			}

			if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation2))
			{
#if OTHER_DOMAIN_VERSION
				pointInfo.Annotation2 = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation2;
#endif
			}

			if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3))
			{
#if OTHER_DOMAIN_VERSION
				pointInfo.Annotation3 = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3;
#endif
			}

			if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4))
			{
#if OTHER_DOMAIN_VERSION
				pointInfo.Annotation4 = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4;
#endif
			}
		}
	}
}
