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

			if ((int)hexagonLineCode.style != 0)
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeStyle stands in no part
				style.Value.StrokeStyle = hexagonLineCode.style.ToString();
#endif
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

#if OTHER_DOMAIN_VERSION // Code.Text stands in no part
				code.Text = hexagonLineCode.codeDesc;
#endif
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
#if OTHER_DOMAIN_VERSION // IDictionary<string, object>.TryAdd stands in no part
					codeInstance.Attributes.TryAdd(attributeType.name, attributeType.Value);
#endif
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

#if OTHER_DOMAIN_VERSION // Code.Text stands in no part
				code.Text = hexagonPointCode.codeDesc;
#endif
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
#if OTHER_DOMAIN_VERSION // IDictionary<string, object>.TryAdd stands in no part
					codeInstance.Attributes.TryAdd(attributeType.name, attributeType.Value);
#endif
					code.Attributes.Add(new CodeAttribute(attributeType.name));
				}
			}

			if (hexagonPointCode.codeLineworkSpecified)
			{
				if (code == null)
				{
					code = new Dom.Coding.Code { CodeKind = CodeKind.Point };
				}

#if OTHER_DOMAIN_VERSION // Code.ElementCode stands in no part
				code.ElementCode = ToStringableCode(hexagonPointCode.codeLinework);
#endif
			}

			if (code != null && codeGroup != null)
			{
				codeGroup.Codes.Add(code);
			}

			if (!string.IsNullOrEmpty(codeInstance?.CodeId))
			{
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0030)
				var apoint = (AbstractPoint)technicalPoint;
#endif
#if OTHER_DOMAIN_VERSION // needs apoint (guarded above)
				apoint.GetOrAddCodeInstance(codeInstance);
#endif
#if OTHER_DOMAIN_VERSION // AbstractPoint.IsNew stands in no part
				if (!apoint.IsNew)
				{
					ModifiedExistingEntities.Add(apoint);
				}
#endif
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

#if OTHER_DOMAIN_VERSION // IPointInfo.PenStyle stands in no part
				technicalPoint.Info.PenStyle = hexagonPointCode.style;
#endif
			}
		}
		#endregion

		#region Public methods

		public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
		{
			this.DetermineUnits();
			this.DetermineCRS();
			this.ProcessCoordinateSystem();

#if OTHER_DOMAIN_VERSION // ITransformationSet.IsMatchingTransformationSet, TransformationSet.IsValidTransformationSet stand in no part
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
#endif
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
#if OTHER_DOMAIN_VERSION // Conversion.AlternativeExportStatesFilepath stands in no part
				cscsExportState = (string.IsNullOrEmpty(filedRef.name)) ? null : System.IO.Path.Combine(Conversion.AlternativeExportStatesFilepath, filedRef.name);
#endif
			}

			Alrinor.Sprout.Dom.CoordinateSystems.CscsModel result = new Alrinor.Sprout.Dom.CoordinateSystems.CscsModel
			{
				Name = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).name,

#if OTHER_DOMAIN_VERSION // CscsModel.Kind, CscsModelKind.ParseCscsModelKind stand in no part
				Kind = CscsModelKind.GNSS.ParseCscsModelKind(((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).csCsModelKind)
#endif
			};
#if OTHER_DOMAIN_VERSION // CscsModel.SetFilepathForTransformation stands in no part
			result.SetFilepathForTransformation(!string.IsNullOrEmpty(cscsExportState) ? cscsExportState : null);
#endif
			return result;
		}

		private static IProjectionParam CreateCustomizedProjectionParameters(object hexagonCustomizedProjection)
		{
			if (hexagonCustomizedProjection != null)
			{
				return new Customized
				{
#if OTHER_DOMAIN_VERSION // Customized.Text stands in no part
					Text = string.Concat(((HexagonLandXMLCoordinateSystemCustomizedProjection)hexagonCustomizedProjection).Text)
#endif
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
#if OTHER_DOMAIN_VERSION // Conversion.AlternativeExportStatesFilepath stands in no part
				geoidModelExportState = (string.IsNullOrEmpty(filedRef.name)) ? null : System.IO.Path.Combine(Conversion.AlternativeExportStatesFilepath, filedRef.name);
#endif
			}

			var result = new GeoidModel
			{
				Name = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name,
#if OTHER_DOMAIN_VERSION // GeoidModel.Kind stands in no part
				Kind = ToCoordinateSystemKind(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).coordinateSystemKind),
#endif
				GeodeticDatum = ToGeodeticDatumKind(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).geodeticDatumKind),
				FileName = (string.IsNullOrEmpty(geoidModelExportState)) ? null : geoidModelExportState
			};

			return result;
		}
		#endregion
	}
}
