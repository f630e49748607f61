// The classes generated from the GML 3.1.1, OWS and WMTS schemas stand in this part under several namespaces,
// and a file of one names classes that stand in another. These usings point the files at all of them; a file's own
// namespace still wins, so each namespace declares its own copy where its XML namespace differs (OWS 1.0 in Csw and
// Wfs, OWS 1.1 in Wmts).
global using Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113;
global using Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110;
global using Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101;
global using Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100;

// Names that stand in both WMTS namespaces: the OWS 1.1 code type stands once, in Wmts.V101.
global using CodeType = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101.CodeType1;

// OWS 1.1 classes that WMTS files name: they stand in Wmts.V100 (the WFS namespaces hold OWS 1.0 classes of the same names).
global using OnlineResourceType = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.OnlineResourceType;
global using OperationsMetadata = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.OperationsMetadata;
global using ServiceIdentification = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.ServiceIdentification;
global using URLTemplateTypeResourceType = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.URLTemplateTypeResourceType;
global using Operation = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.Operation;
global using DCP = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.DCP;
global using HTTP = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.HTTP;
global using RequestMethodType = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.RequestMethodType;
global using ItemsChoiceType = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.ItemsChoiceType;
global using DescriptionType = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.DescriptionType;
global using CapabilitiesBaseType = Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.CapabilitiesBaseType;

// GML 3.1.1 / Filter 1.1 classes that WFS and WMTS files name and that stand only in Csw (the same schemas).
global using BBOXType = Alrinor.Sprout.Geomatics.Geospatial.Csw.BBOXType;
global using BinarySpatialOpType = Alrinor.Sprout.Geomatics.Geospatial.Csw.BinarySpatialOpType;
global using ConeType = Alrinor.Sprout.Geomatics.Geospatial.Csw.ConeType;
global using CylinderType = Alrinor.Sprout.Geomatics.Geospatial.Csw.CylinderType;
global using DirectPositionListType = Alrinor.Sprout.Geomatics.Geospatial.Csw.DirectPositionListType;
global using DistanceBufferType = Alrinor.Sprout.Geomatics.Geospatial.Csw.DistanceBufferType;
global using ExpressionType = Alrinor.Sprout.Geomatics.Geospatial.Csw.ExpressionType;
global using GeometricComplexType = Alrinor.Sprout.Geomatics.Geospatial.Csw.GeometricComplexType;
global using GridType = Alrinor.Sprout.Geomatics.Geospatial.Csw.GridType;
global using LineStringPropertyType = Alrinor.Sprout.Geomatics.Geospatial.Csw.LineStringPropertyType;
global using MultiCurveType = Alrinor.Sprout.Geomatics.Geospatial.Csw.MultiCurveType;
global using MultiGeometryType = Alrinor.Sprout.Geomatics.Geospatial.Csw.MultiGeometryType;
global using MultiPointType = Alrinor.Sprout.Geomatics.Geospatial.Csw.MultiPointType;
global using MultiSolidType = Alrinor.Sprout.Geomatics.Geospatial.Csw.MultiSolidType;
global using MultiSurfaceType = Alrinor.Sprout.Geomatics.Geospatial.Csw.MultiSurfaceType;
global using RectangleType = Alrinor.Sprout.Geomatics.Geospatial.Csw.RectangleType;
global using RectifiedGridType = Alrinor.Sprout.Geomatics.Geospatial.Csw.RectifiedGridType;
global using SphereType = Alrinor.Sprout.Geomatics.Geospatial.Csw.SphereType;

// GML classes that stand in both Wfs.V113 and Wmts.V101: files of other namespaces take the Wfs.V113 (GML) ones.
global using PolygonPatchType = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113.PolygonPatchType;
global using SolidPropertyType = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113.SolidPropertyType;
global using DirectedFacePropertyType = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113.DirectedFacePropertyType;
global using CodeType1 = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113.CodeType1;
