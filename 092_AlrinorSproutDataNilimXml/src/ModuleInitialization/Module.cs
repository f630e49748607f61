using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;

using MetadataTokens;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.NilimXml;
using Alrinor.Sprout.Data.NilimXml.Base;
using Alrinor.Sprout.Data.NilimXml.RoadGM.V11;
using Alrinor.Sprout.Data.NilimXml.V40;
using Alrinor.Sprout.Data.NilimXml.V41;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System.Xml.Serialization;
using NLog;
using System.Xml;
using Alrinor.Sprout.Core.Modularity;

namespace ModuleInitialization
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
namespace MetadataTokens
{
	internal class MetadataTokenResolver
	{
		internal static ModuleHandle moduleHandle;

		internal static MetadataTokenResolver instance;

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}
		static MetadataTokenResolver()
		{
			moduleHandle = ((System.Reflection.Module)((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]).ModuleHandle;
		}

		internal static bool IsInstanceNull()
		{
			return instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			return instance;
		}

		internal static System.Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return System.Type.GetTypeFromHandle(handle);
		}

		internal static object GetModules(object assembly)
		{
			return ((System.Reflection.Assembly)assembly).GetModules();
		}
	}
}
namespace Alrinor.Sprout.Data.NilimXml.Base
{
	internal interface INilimXmlFile
	{
		ImportResult Import(DataContext dataContext);

		ExportResult Export(DataContext dataContext);
	}
}
namespace Alrinor.Sprout.Data.NilimXml.V40
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum BenchMarkClass
	{
		一等水準点,
		二等水準点,
		三等水準点,
		[XmlEnum("1級水準点")]
		Item1級水準点,
		[XmlEnum("2級水準点")]
		Item2級水準点,
		[XmlEnum("3級水準点")]
		Item3級水準点,
		[XmlEnum("4級水準点")]
		Item4級水準点,
		簡易水準点
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum BuildFormComposedPntComponentType
	{
		Roadbed,
		Slope,
		Berm,
		Other
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	public enum BuildFormComposedPntDataType
	{
		WidthHeight,
		Percent,
		Rate
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum BuildFormComposedPntLocation
	{
		Center,
		Left,
		Right
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum ControlPointClass
	{
		電子基準点,
		一等三角点,
		二等三角点,
		三等三角点,
		四等三角点,
		[XmlEnum("1級基準点")]
		Item1級基準点,
		[XmlEnum("2級基準点")]
		Item2級基準点,
		[XmlEnum("3級基準点")]
		Item3級基準点,
		[XmlEnum("4級基準点")]
		Item4級基準点
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	public enum FormCtrlTargetControlItem
	{
		SlopeLength,
		Width,
		Height,
		Length,
		Thickness,
		Depth,
		XSectArea,
		Area
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	public enum FormCtrlTargetTargetPntType
	{
		[XmlEnum("Shoulder Toe")]
		ShoulderToe,
		[XmlEnum("Toe Shoulder")]
		ToeShoulder,
		[XmlEnum("Inner Outer")]
		InnerOuter,
		[XmlEnum("Left Right")]
		LeftRight,
		TargetPnt,
		[XmlEnum("Upper Lower")]
		UpperLower,
		[XmlEnum("Lower Upper")]
		LowerUpper,
		[XmlEnum("")]
		Item
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum MeasurePntsClassification
	{
		FormControl,
		QualityInspection,
		bySupervisor,
		byInspector,
		ExtraFormControl,
		Any
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum StructureTypeStationType
	{
		NO,
		SP,
		STA,
		距離標
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum SurveyRefPntRefType
	{
		[XmlEnum("2D")]
		Item2D,
		BM,
		[XmlEnum("3D")]
		Item3D
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	public enum SurveySetsEquipmentType
	{
		[XmlEnum("2級TS")]
		Item2級TS,
		[XmlEnum("3級TS")]
		Item3級TS,
		[XmlEnum("RTK-GNSS")]
		RTKGNSS
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum SurveySetsSetupType
	{
		既知点設置,
		後方交会法,
		ローカライゼーションあり,
		ローカライゼーションなし
	}
}
namespace Alrinor.Sprout.Data.NilimXml.V41
{
	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
	public enum BenchMarkClass
	{
		一等水準点,
		二等水準点,
		三等水準点,
		[XmlEnum("1級水準点")]
		Item1級水準点,
		[XmlEnum("2級水準点")]
		Item2級水準点,
		[XmlEnum("3級水準点")]
		Item3級水準点,
		[XmlEnum("4級水準点")]
		Item4級水準点,
		簡易水準点
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
	public enum BuildFormComposedPntComponentType
	{
		Roadbed,
		Slope,
		Berm,
		Other
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum BuildFormComposedPntDataType
	{
		WidthHeight,
		Percent,
		Rate
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum BuildFormComposedPntLocation
	{
		Center,
		Left,
		Right
	}
}
namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	public enum CRSsCRSGeodeticDatum
	{
		JGD2000,
		TD,
		WGS84
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum CRSsCRSHorizontalCoordinateSystem
	{
		[XmlEnum("1(X,Y)")]
		Item1XY,
		[XmlEnum("2(X,Y)")]
		Item2XY,
		[XmlEnum("3(X,Y)")]
		Item3XY,
		[XmlEnum("4(X,Y)")]
		Item4XY,
		[XmlEnum("5(X,Y)")]
		Item5XY,
		[XmlEnum("6(X,Y)")]
		Item6XY,
		[XmlEnum("7(X,Y)")]
		Item7XY,
		[XmlEnum("8(X,Y)")]
		Item8XY,
		[XmlEnum("9(X,Y)")]
		Item9XY,
		[XmlEnum("10(X,Y)")]
		Item10XY,
		[XmlEnum("11(X,Y)")]
		Item11XY,
		[XmlEnum("12(X,Y)")]
		Item12XY,
		[XmlEnum("13(X,Y)")]
		Item13XY,
		[XmlEnum("14(X,Y)")]
		Item14XY,
		[XmlEnum("15(X,Y)")]
		Item15XY,
		[XmlEnum("16(X,Y)")]
		Item16XY,
		[XmlEnum("17(X,Y)")]
		Item17XY,
		[XmlEnum("18(X,Y)")]
		Item18XY,
		[XmlEnum("19(X,Y)")]
		Item19XY,
		[XmlEnum("(B,L)")]
		BL
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum CRSsCRSVerticalCoordinateSystem
	{
		[XmlEnum("H")]
		Orthometric,
		[XmlEnum("h")]
		Ellipsoidal
	}

	[Serializable]
	[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum Direction
	{
		cw,
		ccw
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	public enum IsSide
	{
		非分離左側線外側車道縁,
		非分離右側線外側車道縁,
		分離左側線線内側車道縁,
		分離左側線線外側車道縁,
		分離右側線内側車道縁,
		分離右側線外側車道縁
	}

	[Serializable]
	[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IncludeInSchema = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	public enum ItemsChoiceType
	{
		Company,
		Person
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum ProjectInfoProjectPhase
	{
		概略,
		予備,
		詳細,
		施工
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	public enum RoadGmAlignmentVerticalPVIPVIType
	{
		始点,
		中間点,
		終点
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum RoadGmClassification
	{
		第1種第1級,
		第1種第2級,
		第1種第3級,
		第1種第4級,
		第2種第1級,
		第2種第2級,
		第3種第1級,
		第3種第2級,
		第3種第3級,
		第3種第4級,
		第3種第5級,
		第4種第1級,
		第4種第2級,
		第4種第3級,
		第4種第4級
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	public enum RoadGmDesignSpeed
	{
		[XmlEnum("120")]
		Item120,
		[XmlEnum("100")]
		Item100,
		[XmlEnum("80")]
		Item80,
		[XmlEnum("60")]
		Item60,
		[XmlEnum("50")]
		Item50,
		[XmlEnum("40")]
		Item40,
		[XmlEnum("30")]
		Item30,
		[XmlEnum("20")]
		Item20
	}
}
namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum CRSsCRSGeodeticDatum
	{
		JGD2000,
		JGD2011,
		TD,
		WGS84
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum CRSsCRSHorizontalCoordinateSystem
	{
		[XmlEnum("1(X,Y)")]
		Item1XY,
		[XmlEnum("2(X,Y)")]
		Item2XY,
		[XmlEnum("3(X,Y)")]
		Item3XY,
		[XmlEnum("4(X,Y)")]
		Item4XY,
		[XmlEnum("5(X,Y)")]
		Item5XY,
		[XmlEnum("6(X,Y)")]
		Item6XY,
		[XmlEnum("7(X,Y)")]
		Item7XY,
		[XmlEnum("8(X,Y)")]
		Item8XY,
		[XmlEnum("9(X,Y)")]
		Item9XY,
		[XmlEnum("10(X,Y)")]
		Item10XY,
		[XmlEnum("11(X,Y)")]
		Item11XY,
		[XmlEnum("12(X,Y)")]
		Item12XY,
		[XmlEnum("13(X,Y)")]
		Item13XY,
		[XmlEnum("14(X,Y)")]
		Item14XY,
		[XmlEnum("15(X,Y)")]
		Item15XY,
		[XmlEnum("16(X,Y)")]
		Item16XY,
		[XmlEnum("17(X,Y)")]
		Item17XY,
		[XmlEnum("18(X,Y)")]
		Item18XY,
		[XmlEnum("19(X,Y)")]
		Item19XY,
		[XmlEnum("(B,L)")]
		BL
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	public enum CRSsCRSVerticalCoordinateSystem
	{
		[XmlEnum("H")]
		Orthometric,
		[XmlEnum("h")]
		Ellipsoidal
	}

	[Serializable]
	[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	public enum Direction
	{
		cw,
		ccw
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	public enum IsSide
	{
		非分離左側線外側車道縁,
		非分離右側線外側車道縁,
		分離左側線内側車道縁,
		分離左側線外側車道縁,
		分離右側線内側車道縁,
		分離右側線外側車道縁
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IncludeInSchema = false)]
	public enum ItemsChoiceType
	{
		Company,
		Person
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	public enum ProjectInfoProjectPhase
	{
		概略,
		予備,
		詳細,
		施工
	}

	[Serializable]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum RoadGmAlignmentVerticalPVIPVIType
	{
		始点,
		中間点,
		終点
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	public enum RoadGmClassification
	{
		第1種第1級,
		第1種第2級,
		第1種第3級,
		第1種第4級,
		第2種第1級,
		第2種第2級,
		第3種第1級,
		第3種第2級,
		第3種第3級,
		第3種第4級,
		第3種第5級,
		第4種第1級,
		第4種第2級,
		第4種第3級,
		第4種第4級
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable = false)]
	public enum RoadGmDesignSpeed
	{
		[XmlEnum("120")]
		Item120,
		[XmlEnum("100")]
		Item100,
		[XmlEnum("80")]
		Item80,
		[XmlEnum("60")]
		Item60,
		[XmlEnum("50")]
		Item50,
		[XmlEnum("40")]
		Item40,
		[XmlEnum("30")]
		Item30,
		[XmlEnum("20")]
		Item20
	}
}
