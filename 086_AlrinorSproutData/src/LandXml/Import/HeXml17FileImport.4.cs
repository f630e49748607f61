using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System.Linq;
using File = System.IO.File;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml17FileImport : LandXml12FileImport
	{
		#region Private methods

		private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
		{
			var style = new Lazy<FeatureStyle>(() => new FeatureStyle());

			CodeInstance codeInstance = null;
			CodeGroup codeGroup = null;
			Dom.Coding.Code code = null;

			if (!string.IsNullOrEmpty(hexagonLineCode.color))
			{
				Color color;
				if (Conversion.TryParseColor(hexagonLineCode.color, out color))
				{
					style.Value.StrokeColor = color;
				}
			}

			if ((int)hexagonLineCode.lineStyle != 0)
			{
				style.Value.StrokeStyle = hexagonLineCode.lineStyle.ToString();
			}

			if (!string.IsNullOrEmpty(hexagonLineCode.codeId))
			{
				codeInstance = new CodeInstance(hexagonLineCode.codeId, DataSource);
				code = new Dom.Coding.Code(hexagonLineCode.code, CodeKind.Line);
			}

			if (!string.IsNullOrEmpty(hexagonLineCode.codeDesc))
			{
				if (code == null)
				{
					code = new Dom.Coding.Code(hexagonLineCode.codeId, CodeKind.Line);
				}

				code.Text = hexagonLineCode.codeDesc;
			}

			if (!string.IsNullOrEmpty(hexagonLineCode.codeGroup))
			{
				codeGroup = new CodeGroup(hexagonLineCode.codeGroup);
			}

			if (hexagonLineCode.Attribute != null)
			{
				if (codeInstance == null)
				{
					codeInstance = new CodeInstance { DataSource = DataSource };
				}

				if (codeInstance.Attributes == null)
				{
					codeInstance.Attributes = new Dictionary<string, object>();
				}

				if (code == null)
				{
					code = new Dom.Coding.Code { CodeKind = CodeKind.Line };
				}

				AttributeType[] attribute = hexagonLineCode.Attribute;
				for (int i = 0; i < attribute.Length; i++)
				{
					var attributeType = attribute[i];
					codeInstance.Attributes.TryAdd(attributeType.name, attributeType.Value);
					code.Attributes.Add(new CodeAttribute(attributeType.name));
				}
			}

			if (code != null && codeGroup != null)
			{
				codeGroup.Codes.Add(code);
			}

			if (!string.IsNullOrEmpty(codeInstance?.CodeId))
			{
				line.GetOrAddCodeInstance(codeInstance);
			}

			if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
			{
				CodeTableBuilder.AddCodeGroup(codeGroup);
			}

			if (!style.IsValueCreated)
			{
				return;
			}

			if (style.Value.IsValid && code != null)
			{
				if (line.Style == null)
				{
					line.Style = style.Value;
				}

				code.Style = style.Value;
			}
		}

		private void ProcessPointCodes(ITechnicalPoint technicalPoint,HexagonLandXMLPointPointCode hexagonPointCode)
		{
			CodeInstance codeInstance = null;
			CodeGroup codeGroup = null;
			Dom.Coding.Code code = null;

			if (!string.IsNullOrEmpty(hexagonPointCode.codeId))
			{
				codeInstance = new CodeInstance(hexagonPointCode.codeId, DataSource);
				code = new Dom.Coding.Code(hexagonPointCode.code, CodeKind.Point);
			}

			if (!string.IsNullOrEmpty(hexagonPointCode.codeDesc))
			{
				if (code == null)
				{
					code = new Dom.Coding.Code(hexagonPointCode.codeId, CodeKind.Point);
				}

				code.Text = hexagonPointCode.codeDesc;
			}

			if (!string.IsNullOrEmpty(hexagonPointCode.codeGroup))
			{
				codeGroup = new CodeGroup(hexagonPointCode.codeGroup);
			}

			if (hexagonPointCode.Attribute != null)
			{
				if (codeInstance == null)
				{
					codeInstance = new CodeInstance { DataSource = DataSource };
				}

				if (codeInstance.Attributes == null)
				{
					codeInstance.Attributes = new Dictionary<string, object>();
				}

				if (code == null)
				{
					code = new Dom.Coding.Code { CodeKind = CodeKind.Point };
				}

				AttributeType[] attribute = hexagonPointCode.Attribute;
				for (int i = 0; i < attribute.Length; i++)
				{
					var attributeType = attribute[i];
					codeInstance.Attributes.TryAdd(attributeType.name, attributeType.Value);
					code.Attributes.Add(new CodeAttribute(attributeType.name));
				}
			}

			if (hexagonPointCode.codeLineworkSpecified)
			{
				if (code == null)
				{
					code = new Dom.Coding.Code { CodeKind = CodeKind.Point };
				}

				code.ElementCode = ToStringableCode(hexagonPointCode.codeLinework);
			}

			if (code != null && codeGroup != null)
			{
				codeGroup.Codes.Add(code);
			}

			if (!string.IsNullOrEmpty(codeInstance?.CodeId))
			{
				var apoint = (AbstractPoint)technicalPoint;
				apoint.GetOrAddCodeInstance(codeInstance);
				if (!apoint.IsNew)
				{
					ModifiedExistingEntities.Add(apoint);
				}
			}

			if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
			{
				CodeTableBuilder.AddCodeGroup(codeGroup);
			}

			if (!string.IsNullOrEmpty(hexagonPointCode.style))
			{
				if (technicalPoint.Info == null)
				{
					technicalPoint.Info = new PointInfo();
				}

				technicalPoint.Info.PenStyle = hexagonPointCode.style;
			}
		}
		#endregion

		#region Public methods

		public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
		{
			this.DetermineUnits();
			this.DetermineCRS();
			this.ProcessCoordinateSystem();

			if (TransformationSet != null &&
				 this.TransformationSet.IsValidTransformationSet() &&
				 transfSets.Any(ts => ts.IsMatchingTransformationSet(this.TransformationSet)) == false)
			{
				using (var operationUnit = catalog.BeginReadWrite())
				{
					ProcessCoordinateSystemComponents(operationUnit);
				}

				if (TransformationSet.DataSource == null)
				{
					TransformationSet.DataSource = DataSource;
				}

				transfSets.Add(TransformationSet);
			}
		}

		private static Alrinor.Sprout.Dom.CoordinateSystems.CscsModel CreateCscsModel(object hexagonCscsModel)
		{
			if (hexagonCscsModel == null)
			{
				throw new ArgumentNullException("hexagonCscsModel");
			}

			string cscsExportState = null;

			var filedRef = (hexagonCscsModel as HexagonLandXMLCoordinateSystemCsCsModel)?.DocFileRef;

			if (filedRef != null)
			{
				cscsExportState = (string.IsNullOrEmpty(filedRef.name)) ? null : System.IO.Path.Combine(Conversion.AlternativeExportStatesFilepath, filedRef.name);
			}

			Alrinor.Sprout.Dom.CoordinateSystems.CscsModel result = new Alrinor.Sprout.Dom.CoordinateSystems.CscsModel
			{
				Name = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).name,

				Kind = CscsModelKind.GNSS.ParseCscsModelKind(((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).csCsModelKind)
			};
			result.SetFilepathForTransformation(!string.IsNullOrEmpty(cscsExportState) ? cscsExportState : null);
			return result;
		}

		private static IProjectionParam CreateCustomizedProjectionParameters(object hexagonCustomizedProjection)
		{
			if (hexagonCustomizedProjection != null)
			{
				return new Customized
				{
					Text = string.Concat(((HexagonLandXMLCoordinateSystemCustomizedProjection)hexagonCustomizedProjection).Text)
				};
			}

			return null;
		}

		private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
		{
			if (hexagonGeoidModel == null)
			{
				throw new ArgumentNullException("hexagonGeoidModel");
			}

			string geoidModelExportState = null;

			var filedRef = (hexagonGeoidModel as HexagonLandXMLCoordinateSystemGeoidModel)?.DocFileRef;

			if (filedRef != null)
			{
				geoidModelExportState = (string.IsNullOrEmpty(filedRef.name)) ? null : System.IO.Path.Combine(Conversion.AlternativeExportStatesFilepath, filedRef.name);
			}

			var result = new GeoidModel
			{
				Name = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name,
				Kind = ToCoordinateSystemKind(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).coordinateSystemKind),
				GeodeticDatum = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).geodeticDatumKind.ParseGeodeticDatumKind(),
				FileName = (string.IsNullOrEmpty(geoidModelExportState)) ? null : geoidModelExportState
			};

			return result;
		}
		#endregion
	}
}
