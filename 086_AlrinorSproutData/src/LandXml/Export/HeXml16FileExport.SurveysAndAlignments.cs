using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

using HexagonLandXMLAlignment = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignment;
using HexagonLandXMLAlignmentDisplayAttributes = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignmentDisplayAttributes;
using HexagonLandXMLPointPointQuality = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality;
using HexagonLandXMLRoadRunnerStringLineLayer = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsRRStringLineLayer;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// HeXML 1.6 file exporter
	/// Supports exporting dom object to an extended LandXML file
	/// </summary>
	internal sealed partial class HeXml16FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Creates the point quality of a technical point
		/// </summary>
		/// <param name="technicalPoint">The point</param>
		/// <returns>The point quality, or null if the point has none</returns>
		private HexagonLandXMLPointPointQuality CreatePointQuality(ITechnicalPoint technicalPoint)
		{
			// Null at any step (point, position or quality) yields no quality element rather than
			// an empty one.
			IQuality quality = technicalPoint?.Position?.Quality;
			if (quality == null)
			{
				return null;
			}

			// The returned object may have nothing Specified when every value is NaN; callers then
			// get an element with no attributes.
			var hexPointQuality = new HexagonLandXMLPointPointQuality();

			// Covariance cofactors are written only alongside a valid mean error; a NaN mean error
			// suppresses all six Q values even when they are set. Each written value is flagged
			// Specified so the serializer emits it.
			if (!double.IsNaN(quality.MeanError))
			{
				hexPointQuality.MeanError = quality.MeanError.ToDistanceInUnit(LinearUnit);
				hexPointQuality.MeanErrorSpecified = true;

				if (!double.IsNaN(quality.Q11))
				{
					hexPointQuality.Qxx = quality.Q11;
					hexPointQuality.QxxSpecified = true;
				}
				if (!double.IsNaN(quality.Q12))
				{
					hexPointQuality.Qxy = quality.Q12;
					hexPointQuality.QxySpecified = true;
				}
				if (!double.IsNaN(quality.Q13))
				{
					hexPointQuality.Qxz = quality.Q13;
					hexPointQuality.QxzSpecified = true;
				}
				if (!double.IsNaN(quality.Q22))
				{
					hexPointQuality.Qyy = quality.Q22;
					hexPointQuality.QyySpecified = true;
				}
				if (!double.IsNaN(quality.Q23))
				{
					hexPointQuality.Qyz = quality.Q23;
					hexPointQuality.QyzSpecified = true;
				}
				if (!double.IsNaN(quality.Q33))
				{
					hexPointQuality.Qzz = quality.Q33;
					hexPointQuality.QzzSpecified = true;
				}
			}

			// Standard deviations are written only when ComputeCoordinateQuality succeeds, and
			// then independently of whether MeanError was usable, so a point can carry CQ values
			// without Qxx..Qzz.
			if (ComputeCoordinateQuality(technicalPoint, out var standardDeviationEasting, out var standardDeviationNorthing,
				out var standardDeviationHeight))
			{
				if (!double.IsNaN(standardDeviationEasting))
				{
					hexPointQuality.CQPosSpecified = true;
					hexPointQuality.CQPos = standardDeviationEasting;
				}
				if (!double.IsNaN(standardDeviationNorthing))
				{
					hexPointQuality.CQzSpecified = true;
					hexPointQuality.CQz = standardDeviationNorthing;
				}
				if (!double.IsNaN(standardDeviationHeight))
				{
					hexPointQuality.CQ3DSpecified = true;
					hexPointQuality.CQ3D = standardDeviationHeight;
				}
			}
			return hexPointQuality;
		}
		
		private V12.Survey CreatmiviLor(string key, IDataSource dataSource, ITPSInstrumentInfo tpsInstrumentInfo,
			IList<TPSInstrumentSetup> tpsInstrumentSetups)
		{
			var name = GetSurveyHeaderName((!string.IsNullOrEmpty(dataSource?.Name) ? dataSource.Name + "_" : string.Empty) + key);
			var id = string.Empty + key;

			var survey = new V12.Survey
			{
				SurveyHeader = new V12.SurveyHeader
				{
					name = name
				}
			};

			var hexSurvey = new HexagonLandXMLSurvey
			{
				name = name
			};
#if OTHER_DOMAIN_VERSION // calls a base member that no part holds (TryGetSurveyHeaderComponents/GetProjectName/GetFeatureColor)
			if (TryGetSurveyHeaderComponents(dataSource, out string creator, out string description1, out string description2))
			{
				hexSurvey.Creator = creator;
				hexSurvey.Description1 = description1;
				hexSurvey.Description2 = description2;
			}
#endif
			var tpsMeasurements =
			  new List<TPSMeasurement>();
#if OTHER_DOMAIN_VERSION
			foreach (var tpsInstrumentSetup in tpsInstrumentSetups)
				tpsMeasurements.AddRange(QueryCache.SetupToMeasurement[tpsInstrumentSetup].OfType<TPSMeasurement>().Where(tpsMeasurement => tpsMeasurement.MeasurementType == MeasurementType.TPSMeasurement));
#endif
			// Exports equipment (instruments)
			survey.Equipment = CreateTpsEquipment(id, tpsMeasurements, tpsInstrumentInfo, hexSurvey);
			// Exports instrument setups properties (setups, offsets, backsights)
			var surveyItems = new List<object>(CreateInstrumentSetups(id, tpsInstrumentSetups, hexSurvey));
			survey.Items = surveyItems.ToArray();

			// Export TPSCalibration
			if (interiorOrientations.Any() || chipWindows.Any() || cameraCalibrations.Any())
			{
				var tpsCalibrations = new HexagonLandXMLSurveyTPSCalibration[] { CreateTpsCalibration(id) };
				hexSurvey.TPSCalibration = tpsCalibrations;
			}
			// The extended survey is collected on the exporter, not returned, so it is written
			// separately from the V12 survey it mirrors by name.
			hexagonXmlSurveys.Add(hexSurvey);

			return survey;
		}

		private IEnumerable<V12.Survey> CreateTpsSurveys(ICatalogOperationUnit workUnit)
		{
			// Setups are ordered by time before grouping, so within each instrument and data
			// source group they stay chronological. Grouping compares entity ids, not references.
#if OTHER_DOMAIN_VERSION
			var tpsInstrumentSetupsGroupedByTPSInstrumentInfo = this.DataContext.GetFiltered(workUnit.Get<TPSInstrumentSetup>()).OrderBy(
			tpsInstrumentSetup => tpsInstrumentSetup.TimeUtc).GroupBy( tpsInstrumentSetup => tpsInstrumentSetup.TPSInstrumentInfo, EntityIdComparer<ITPSInstrumentInfo>.Instance);
#endif

			var surveys = new List<V12.Survey>();
			
#if OTHER_DOMAIN_VERSION
			foreach (var tpsInstrumentSetupsGroup in tpsInstrumentSetupsGroupedByTPSInstrumentInfo)
			{
				foreach (var dataSourceGroup in tpsInstrumentSetupsGroup.GroupBy(
					tpsInstrumentSetup => tpsInstrumentSetup.DataSource, EntityIdComparer<IDataSource>.Instance))
				{
					surveys.Add(
					  CreatmiviLor(
						(IndexSurvey++).ToString(CultureInfo.InvariantCulture),
						dataSourceGroup.Key,
						tpsInstrumentSetupsGroup.Key,
						dataSourceGroup.ToList()));
				}
			}
#endif

			return surveys;
		}
		
		private HexagonLandXMLAlignments CreateAlignments()
		{
			// Roads are excluded here because their alignments are exported under their own
			// road-named alignments block.
			var alignments = this.GetFilteredAlignments().Where(alignment => !(alignment is IRoad));
			return CreateHexagonAlignments(alignments);
		}

		private HexagonLandXMLAlignment CreateHexagonAlignment(IAlignment feature)
		{
			// Records the alignment as exported, so it is tracked as already handled.
			processedHexagonAlignments.Add(feature);
			return new HexagonLandXMLAlignment()
			{
#if OTHER_DOMAIN_VERSION // calls a base member that is guarded in the base files (GetOrAddAlignmentName/GetFeatureStyle)
				name = GetOrAddAlignmentName(feature),
#endif
				DisplayAttributes = CreateHexagonDisplayAttributes(feature)
			};
		}

		private HexagonLandXMLAlignments CreateHexagonAlignments(IEnumerable<IAlignment> alignments)
		{
			// An empty alignment set produces no block at all rather than an empty element.
			if (alignments is null || !alignments.Any())
				return null;

			// The project name gets a number appended if a road already uses it, e.g. with a road
			// named like the project, the plain block gets a numbered variant, keeping block names
			// distinct.
			var roadsNamesInUse = RoadNames.Values.ToHashSet();
			return new HexagonLandXMLAlignments()
			{
#if OTHER_DOMAIN_VERSION // calls a base member that no part holds (TryGetSurveyHeaderComponents/GetProjectName/GetFeatureColor)
				name = GetProjectName(DataContext.Catalog).AppendNumberIfNameExits(roadsNamesInUse),
#endif
				Alignment = alignments.Select(CreateHexagonAlignment).ToArray()
			};
		}

		private HexagonLandXMLAlignments CreateHexagonAlignments(IRoad road)
		{
			if (road is null)
				return null;
			
			GetExportableObjects(road, out var alignments, out var roadElements);

			// A road with no exportable alignments is skipped entirely, even if it has road
			// elements.
			if (alignments.Count == 0)
				return null;

			var alignmentsXml = new HexagonLandXMLAlignments()
			{
				name = GetOrAddRoadName(road),
				Alignment = alignments.Select(CreateHexagonAlignment).ToArray()
			};

			var stringLineLayers = new List<HexagonLandXMLRoadRunnerStringLineLayer>();
			foreach (var roadElement in roadElements)
				stringLineLayers.AddIfNotNull(CreateHexagonRoadRunnerStringlineLayer(roadElement));

			// The string line layers element is omitted when empty instead of written as an empty
			// array.
			if (stringLineLayers.Count > 0)
				alignmentsXml.RRStringLineLayers = stringLineLayers.ToArray();

			return alignmentsXml;
		}
		
		private HexagonLandXMLAlignmentDisplayAttributes CreateHexagonDisplayAttributes(IFeature feature)
		{
			if (feature is null)
				return null;

#if OTHER_DOMAIN_VERSION // calls a base member that is guarded in the base files (GetOrAddAlignmentName/GetFeatureStyle)
			var featureStyle = GetFeatureStyle(feature);
#endif
			// Without a style no display attributes are written; GetFeatureColor is then assumed
			// to have a value, since .Value throws otherwise.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
			if (featureStyle is null)
				return null;
#endif

			return new HexagonLandXMLAlignmentDisplayAttributes()
			{
#if OTHER_DOMAIN_VERSION // calls a base member that no part holds (TryGetSurveyHeaderComponents/GetProjectName/GetFeatureColor)
				color = GetFeatureColor(feature).Value.ToHtmlColorStringWithoutAlpha(),
#endif
#if OTHER_DOMAIN_VERSION
				opacity = featureStyle.Color.Alpha,
#endif
#if OTHER_DOMAIN_VERSION
				lineStyle = (HexagonLandXMLAlignmentDisplayAttributesLineStyle)featureStyle.LineType.Type,
#endif
#if OTHER_DOMAIN_VERSION
				lineweight = featureStyle.LineWeight.Value.ToString(CultureInfo.InvariantCulture)
#endif
			};
		}
	}
}
