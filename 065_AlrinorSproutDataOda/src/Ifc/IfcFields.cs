/*
 * Holds the string names this IFC code works with: constants for IFC entity type names, attribute
 * names, unit and quantity keywords and the three logical values, plus thirteen domain-named sets
 * of strings. The constants are compile-time literals that other code compares against, while the
 * sets are built once by the static constructor from StringResources.Get lookups with integer keys
 * and handed out through read-only properties. Nothing here takes input or does work per call; the
 * only shared state is the thirteen sets, and every caller receives the same instances. Reading a
 * constant needs no setup, but the first access to any set property runs the static constructor,
 * which fills all thirteen sets at once.
 */
namespace Alrinor.Sprout.Data.Oda.Ifc
{
    using System.Collections.Generic;

    /// <summary>
    /// Static and internal, so it is never instantiated and only code in the same assembly can
    /// reach it. Every const value is copied into the calling code at compile time, so reading one
    /// of the constants does not run the static constructor; only touching one of the set
    /// properties does.
    /// </summary>
    internal static class IfcFields
    {
        /// <summary>
        /// Values in this class come in two casings: upper-case ones such as this one and
        /// mixed-case ones such as Axis. Comparing strings with == or the default string comparer
        /// is ordinal and case-sensitive, so a value here must keep the exact casing of the text it
        /// is meant to match; for example, AREAVALUE equals neither AreaValue nor areavalue.
        /// </summary>
        internal const string AreaValue = "AREAVALUE";
        /// <summary>
        /// From here the mixed-case values are spelled like IFC attribute names, such as Axis,
        /// Coordinates and ContainsElements. Callers see only the constant names, so renaming a
        /// constant changes nothing at run time, but editing its value changes which text it
        /// matches.
        /// </summary>
        internal const string Axis = "Axis";
        internal const string Colour = "Colour";
        /// <summary>
        /// Pairs with IfcRelContainedInSpatialStructure further down. In the IFC schema,
        /// ContainsElements is the inverse attribute through which a spatial element reaches those
        /// relationship objects, and their RelatedElements attribute then lists the contained
        /// products.
        /// </summary>
        internal const string ContainsElements = "ContainsElements";
        /// <summary>
        /// Belongs with IfcConversionBasedUnit below. In IFC, a conversion-based unit carries its
        /// factor in this attribute, and that factor is made of a ValueComponent and a
        /// UnitComponent, both of which are named later in the list.
        /// </summary>
        internal const string ConversionFactor = "ConversionFactor";
        internal const string Coordinates = "Coordinates";
        /// <summary>
        /// One of six upper-case quantity value names, with AreaValue, LengthValue, TimeValue,
        /// VolumeValue and WeigthValue. Each pairs with one of the upper-case IfcQuantity type
        /// names, for example IFCQUANTITYCOUNT with COUNTVALUE.
        /// </summary>
        internal const string CountValue = "COUNTVALUE";
        internal const string CurveColour = "CurveColour";
        internal const string CurveGeometry = "CurveGeometry";
        internal const string Default = "Default";
        internal const string Description = "Description";
        internal const string Elements = "Elements";
        internal const string EndRadius = "EndRadius";
        internal const string FillStyles = "FillStyles";
        /// <summary>
        /// Belongs with IfcBooleanResult. In IFC, a boolean result names its first operand here;
        /// the second operand and the operator are not among the constants in this class.
        /// </summary>
        internal const string FirstOperand = "FirstOperand";
        /// <summary>
        /// HasProperties and HasPropertySets differ only in their last word. In the IFC schema, the
        /// first is an attribute of IfcComplexProperty and the second an attribute of type objects,
        /// so the two are not interchangeable.
        /// </summary>
        internal const string HasProperties = "HasProperties";
        internal const string HasPropertySets = "HasPropertySets";
        internal const string Horizontal = "Horizontal";
        internal const string HorizontalLength = "HorizontalLength";
        /// <summary>
        /// The IFC entity type names begin here and run alphabetically. Most values repeat the
        /// constant name in the mixed case the schema uses; the exceptions, kept in upper case or
        /// spelled differently, are noted where they occur.
        /// </summary>
        internal const string IfcActionRequest = "IfcActionRequest";
        internal const string IfcActuator = "IfcActuator";
        internal const string IfcAirTerminal = "IfcAirTerminal";
        internal const string IfcAirTerminalBox = "IfcAirTerminalBox";
        internal const string IfcAirToAirHeatRecovery = "IfcAirToAirHeatRecovery";
        internal const string IfcAlarm = "IfcAlarm";
        internal const string IfcAlignment = "IfcAlignment";
        /// <summary>
        /// These alignment entries, together with IfcCircularArcSegment2D, IfcLineSegment2D,
        /// IfcClothoidalArcSegment2D and IfcTransitionCurveSegment2D, name the IFC alignment
        /// geometry. The attributes they need, such as StartDistAlong, HorizontalLength,
        /// StartGradient, Radius and IsConvex, are listed later among the attribute names.
        /// </summary>
        internal const string IfcAlignment2DHorizontal = "IfcAlignment2DHorizontal";
        internal const string IfcAlignment2DHorizontalSegment = "IfcAlignment2DHorizontalSegment";
        internal const string IfcAlignment2DVerSegCircularArc = "IfcAlignment2DVerSegCircularArc";
        internal const string IfcAlignment2DVerSegLine = "IfcAlignment2DVerSegLine";
        internal const string IfcAlignment2DVerSegParabolicArc = "IfcAlignment2DVerSegParabolicArc";
        internal const string IfcAlignmentCurve = "IfcAlignmentCurve";
        internal const string IfcAnnotation = "IfcAnnotation";
        internal const string IfcAsset = "IfcAsset";
        internal const string IfcAudioVisualAppliance = "IfcAudioVisualAppliance";
        internal const string IfcBeam = "IfcBeam";
        /// <summary>
        /// The StandardCase and ElementedCase variants are separate strings. A plain equality test
        /// against IfcBeam therefore does not match IfcBeamStandardCase, so code that wants both
        /// must test both values or use a set that holds both.
        /// </summary>
        internal const string IfcBeamStandardCase = "IfcBeamStandardCase";
        internal const string IfcBoiler = "IfcBoiler";
        /// <summary>
        /// Upper case, unlike the entity names around it, so it matches only text written in that
        /// casing. The same applies to IfcConversionBasedUnit, IfcDerivedUnit, IfcSIUnit and the
        /// IfcQuantity entries.
        /// </summary>
        internal const string IfcBoolean = "IFCBOOLEAN";
        internal const string IfcBooleanResult = "IfcBooleanResult";
        internal const string IfcBuilding = "IfcBuilding";
        internal const string IfcBuildingElement = "IfcBuildingElement";
        internal const string IfcBuildingElementPart = "IfcBuildingElementPart";
        internal const string IfcBuildingElementProxy = "IfcBuildingElementProxy";
        internal const string IfcBuildingStorey = "IfcBuildingStorey";
        internal const string IfcBuildingSystem = "IfcBuildingSystem";
        internal const string IfcBurner = "IfcBurner";
        internal const string IfcCableCarrierFitting = "IfcCableCarrierFitting";
        internal const string IfcCableCarrierSegment = "IfcCableCarrierSegment";
        internal const string IfcCableFitting = "IfcCableFitting";
        internal const string IfcCableSegment = "IfcCableSegment";
        internal const string IfcChiller = "IfcChiller";
        internal const string IfcChimney = "IfcChimney";
        internal const string IfcCircularArcSegment2D = "IfcCircularArcSegment2D";
        internal const string IfcCivilElement = "IfcCivilElement";
        internal const string IfcClothoidalArcSegment2D = "IfcClothoidalArcSegment2D";
        internal const string IfcCoil = "IfcCoil";
        internal const string IfcColour = "IfcColour";
        internal const string IfcColumn = "IfcColumn";
        internal const string IfcColumnStandardCase = "IfcColumnStandardCase";
        internal const string IfcCommunicationsAppliance = "IfcCommunicationsAppliance";
        internal const string IfcComplexProperty = "IfcComplexProperty";
        internal const string IfcCompressor = "IfcCompressor";
        internal const string IfcCondenser = "IfcCondenser";
        internal const string IfcConstructionEquipmentResource = "IfcConstructionEquipmentResource";
        internal const string IfcConstructionMaterialResource = "IfcConstructionMaterialResource";
        internal const string IfcConstructionProductResource = "IfcConstructionProductResource";
        internal const string IfcConstructionResource = "IfcConstructionResource";
        internal const string IfcController = "IfcController";
        /// <summary>
        /// In the IFC schema, a project's UnitsInContext leads to a unit assignment whose Units are
        /// SI, derived or conversion-based units, each with a UnitType. All of these names appear
        /// in this class, with the three unit kinds written in upper case.
        /// </summary>
        internal const string IfcConversionBasedUnit = "IFCCONVERSIONBASEDUNIT";
        internal const string IfcCooledBeam = "IfcCooledBeam";
        internal const string IfcCoolingTower = "IfcCoolingTower";
        internal const string IfcCostItem = "IfcCostItem";
        internal const string IfcCostSchedule = "IfcCostSchedule";
        internal const string IfcCovering = "IfcCovering";
        internal const string IfcCrewResource = "IfcCrewResource";
        internal const string IfcCurtainWall = "IfcCurtainWall";
        internal const string IfcCurveStyle = "IfcCurveStyle";
        internal const string IfcDamper = "IfcDamper";
        internal const string IfcDerivedUnit = "IFCDERIVEDUNIT";
        internal const string IfcDiscreteAccessory = "IfcDiscreteAccessory";
        internal const string IfcDistributionChamberElement = "IfcDistributionChamberElement";
        internal const string IfcDistributionCircuit = "IfcDistributionCircuit";
        internal const string IfcDistributionControlElement = "IfcDistributionControlElement";
        internal const string IfcDistributionElement = "IfcDistributionElement";
        internal const string IfcDistributionFlowElement = "IfcDistributionFlowElement";
        internal const string IfcDistributionPort = "IfcDistributionPort";
        internal const string IfcDistributionSystem = "IfcDistributionSystem";
        internal const string IfcDoor = "IfcDoor";
        internal const string IfcDoorLiningProperties = "IfcDoorLiningProperties";
        internal const string IfcDoorPanelProperties = "IfcDoorPanelProperties";
        internal const string IfcDoorStandardCase = "IfcDoorStandardCase";
        internal const string IfcDoorStyle = "IfcDoorStyle";
        internal const string IfcDuctFitting = "IfcDuctFitting";
        internal const string IfcDuctSegment = "IfcDuctSegment";
        internal const string IfcDuctSilencer = "IfcDuctSilencer";
        internal const string IfcElectricalElement = "IfcElectricalElement";
        internal const string IfcElectricAppliance = "IfcElectricAppliance";
        internal const string IfcElectricDistributionBoard = "IfcElectricDistributionBoard";
        internal const string IfcElectricFlowStorageDevice = "IfcElectricFlowStorageDevice";
        internal const string IfcElectricGenerator = "IfcElectricGenerator";
        internal const string IfcElectricMotor = "IfcElectricMotor";
        internal const string IfcElectricTimeControl = "IfcElectricTimeControl";
        internal const string IfcElement = "IfcElement";
        internal const string IfcElementAssembly = "IfcElementAssembly";
        internal const string IfcElementComponent = "IfcElementComponent";
        /// <summary>
        /// In IFC, an element quantity lists its items in Quantities. Each concrete item is one of
        /// the upper-case IfcQuantity names, carrying its number under the matching upper-case
        /// value name, for example IFCQUANTITYAREA with AREAVALUE.
        /// </summary>
        internal const string IfcElementQuantity = "IfcElementQuantity";
        internal const string IfcEnergyConversionDevice = "IfcEnergyConversionDevice";
        internal const string IfcEngine = "IfcEngine";
        internal const string IfcEvaporativeCooler = "IfcEvaporativeCooler";
        internal const string IfcEvaporator = "IfcEvaporator";
        internal const string IfcExternalSpatialElement = "IfcExternalSpatialElement";
        internal const string IfcExternalSpatialStructureElement = "IfcExternalSpatialStructureElement";
        internal const string IfcFan = "IfcFan";
        internal const string IfcFastener = "IfcFastener";
        internal const string IfcFeatureElement = "IfcFeatureElement";
        internal const string IfcFeatureElementAddition = "IfcFeatureElementAddition";
        internal const string IfcFeatureElementSubtraction = "IfcFeatureElementSubtraction";
        internal const string IfcFillAreaStyle = "IfcFillAreaStyle";
        internal const string IfcFilter = "IfcFilter";
        internal const string IfcFireSuppressionTerminal = "IfcFireSuppressionTerminal";
        internal const string IfcFlowController = "IfcFlowController";
        internal const string IfcFlowFitting = "IfcFlowFitting";
        internal const string IfcFlowInstrument = "IfcFlowInstrument";
        internal const string IfcFlowMeter = "IfcFlowMeter";
        internal const string IfcFlowMovingDevice = "IfcFlowMovingDevice";
        internal const string IfcFlowSegment = "IfcFlowSegment";
        internal const string IfcFlowStorageDevice = "IfcFlowStorageDevice";
        internal const string IfcFlowTerminal = "IfcFlowTerminal";
        internal const string IfcFlowTreatmentDevice = "IfcFlowTreatmentDevice";
        internal const string IfcFooting = "IfcFooting";
        internal const string IfcFurnishingElement = "IfcFurnishingElement";
        internal const string IfcFurniture = "IfcFurniture";
        internal const string IfcGeographicElement = "IfcGeographicElement";
        internal const string IfcGeometricCurveSet = "IfcGeometricCurveSet";
        internal const string IfcGrid = "IfcGrid";
        internal const string IfcHeatExchanger = "IfcHeatExchanger";
        internal const string IfcHumidifier = "IfcHumidifier";
        internal const string IfcInterceptor = "IfcInterceptor";
        internal const string IfcInventory = "IfcInventory";
        internal const string IfcJunctionBox = "IfcJunctionBox";
        internal const string IfcLaborResource = "IfcLaborResource";
        internal const string IfcLamp = "IfcLamp";
        internal const string IfcLightFixture = "IfcLightFixture";
        internal const string IfcLineSegment2D = "IfcLineSegment2D";
        /// <summary>
        /// In IFC, a mapped item reaches its shared geometry through MappingSource and then
        /// MappedRepresentation, and both of those attribute names appear among the constants
        /// below.
        /// </summary>
        internal const string IfcMappedItem = "IfcMappedItem";
        internal const string IfcMechanicalFastener = "IfcMechanicalFastener";
        internal const string IfcMedicalDevice = "IfcMedicalDevice";
        internal const string IfcMember = "IfcMember";
        internal const string IfcMemberStandardCase = "IfcMemberStandardCase";
        internal const string IfcMotorConnection = "IfcMotorConnection";
        internal const string IfcOccupant = "IfcOccupant";
        internal const string IfcOpeningElement = "IfcOpeningElement";
        internal const string IfcOpeningStandardCase = "IfcOpeningStandardCase";
        internal const string IfcOutlet = "IfcOutlet";
        internal const string IfcPermeableCoveringProperties = "IfcPermeableCoveringProperties";
        internal const string IfcPermit = "IfcPermit";
        internal const string IfcPhysicalComplexQuantity = "IfcPhysicalComplexQuantity";
        internal const string IfcPhysicalQuantity = "IfcPhysicalQuantity";
        internal const string IfcPile = "IfcPile";
        internal const string IfcPipeFitting = "IfcPipeFitting";
        internal const string IfcPipeSegment = "IfcPipeSegment";
        internal const string IfcPlate = "IfcPlate";
        internal const string IfcPlateStandardCase = "IfcPlateStandardCase";
        /// <summary>
        /// In IFC, a polyline keeps its vertices in the Points attribute, and each point carries
        /// its values in Coordinates; both names are constants in this class.
        /// </summary>
        internal const string IfcPolyline = "IfcPolyline";
        internal const string IfcPort = "IfcPort";
        internal const string IfcPreDefinedColour = "IfcPreDefinedColour";
        /// <summary>
        /// In IFC, the presentation layer attributes LayerOn, LayerFrozen and LayerBlocked are
        /// logical values, so reading them can yield TRUE, FALSE or UNKNOWN, which are the three
        /// values kept in LogicalTrue, LogicalFalse and LogicalUnknown.
        /// </summary>
        internal const string IfcPresentationLayerWithStyle = "IfcPresentationLayerWithStyle";
        internal const string IfcProduct = "IfcProduct";
        internal const string IfcProject = "IfcProject";
        internal const string IfcProjectionElement = "IfcProjectionElement";
        internal const string IfcProjectOrder = "IfcProjectOrder";
        internal const string IfcProperty = "IfcProperty";
        internal const string IfcPropertySet = "IfcPropertySet";
        /// <summary>
        /// The value is the name of a standard IFC property set rather than an entity type name, so
        /// unlike its neighbours it does not repeat the constant name.
        /// </summary>
        internal const string IfcPropertySetPsetDraughting = "Pset_Draughting";
        internal const string IfcPropertySingleValue = "IfcPropertySingleValue";
        internal const string IfcProtectiveDevice = "IfcProtectiveDevice";
        internal const string IfcProtectiveDeviceTrippingUnit = "IfcProtectiveDeviceTrippingUnit";
        internal const string IfcProxy = "IfcProxy";
        internal const string IfcPump = "IfcPump";
        /// <summary>
        /// The six quantity type names are all upper case and line up one to one with the six
        /// upper-case value names: area, count, length, time, volume and weight.
        /// </summary>
        internal const string IfcQuantityArea = "IFCQUANTITYAREA";
        internal const string IfcQuantityCount = "IFCQUANTITYCOUNT";
        internal const string IfcQuantityLength = "IFCQUANTITYLENGTH";
        internal const string IfcQuantityTime = "IFCQUANTITYTIME";
        internal const string IfcQuantityVolume = "IFCQUANTITYVOLUME";
        internal const string IfcQuantityWeight = "IFCQUANTITYWEIGHT";
        internal const string IfcRailing = "IfcRailing";
        internal const string IfcRamp = "IfcRamp";
        internal const string IfcRampFlight = "IfcRampFlight";
        internal const string IfcReinforcementDefinitionProperties = "IfcReinforcementDefinitionProperties";
        internal const string IfcReinforcingBar = "IfcReinforcingBar";
        internal const string IfcReinforcingElement = "IfcReinforcingElement";
        internal const string IfcReinforcingMesh = "IfcReinforcingMesh";
        /// <summary>
        /// In IFC, an object reaches its aggregation relationships through IsDecomposedBy, and the
        /// parts then sit in RelatedObjects; both names appear later in the list.
        /// </summary>
        internal const string IfcRelAggregates = "IfcRelAggregates";
        internal const string IfcRelConnectsPathElements = "IfcRelConnectsPathElements";
        internal const string IfcRelConnectsStructuralActivity = "IfcRelConnectsStructuralActivity";
        internal const string IfcRelConnectsStructuralMember = "IfcRelConnectsStructuralMember";
        internal const string IfcRelConnectsWithEccentricity = "IfcRelConnectsWithEccentricity";
        internal const string IfcRelContainedInSpatialStructure = "IfcRelContainedInSpatialStructure";
        internal const string IfcRelCoversBldgElements = "IfcRelCoversBldgElements";
        internal const string IfcRelCoversSpaces = "IfcRelCoversSpaces";
        /// <summary>
        /// RelatingPropertyDefinition and RelatingType, listed later, are the attributes that
        /// carry, respectively, the property set and the type object for these two kinds of
        /// relationship; an object reaches the relationships through IsDefinedBy.
        /// </summary>
        internal const string IfcRelDefinesByProperties = "IfcRelDefinesByProperties";
        internal const string IfcRelDefinesByType = "IfcRelDefinesByType";
        internal const string IfcRelFlowControlElements = "IfcRelFlowControlElements";
        internal const string IfcRepresentation = "IfcRepresentation";
        internal const string IfcRoof = "IfcRoof";
        internal const string IfcSanitaryTerminal = "IfcSanitaryTerminal";
        internal const string IfcSensor = "IfcSensor";
        internal const string IfcShadingDevice = "IfcShadingDevice";
        internal const string IfcShellBasedSurfaceModel = "IfcShellBasedSurfaceModel";
        internal const string IfcSite = "IfcSite";
        internal const string IfcSIUnit = "IFCSIUNIT";
        internal const string IfcSlab = "IfcSlab";
        internal const string IfcSlabElementedCase = "IfcSlabElementedCase";
        internal const string IfcSlabStandardCase = "IfcSlabStandardCase";
        internal const string IfcSolarDevice = "IfcSolarDevice";
        internal const string IfcSpace = "IfcSpace";
        internal const string IfcSpaceHeater = "IfcSpaceHeater";
        internal const string IfcSpatialElement = "IfcSpatialElement";
        internal const string IfcSpatialStructureElement = "IfcSpatialStructureElement";
        internal const string IfcSpatialZone = "IfcSpatialZone";
        internal const string IfcStackTerminal = "IfcStackTerminal";
        internal const string IfcStair = "IfcStair";
        internal const string IfcStairFlight = "IfcStairFlight";
        /// <summary>
        /// The structural entries here are named for the IFC structural analysis schema: actions,
        /// reactions, connections, members and load or result groups, several of them in curve,
        /// point and surface variants that are matched as distinct strings.
        /// </summary>
        internal const string IfcStructuralAction = "IfcStructuralAction";
        internal const string IfcStructuralActivity = "IfcStructuralActivity";
        internal const string IfcStructuralAnalysisModel = "IfcStructuralAnalysisModel";
        internal const string IfcStructuralConnection = "IfcStructuralConnection";
        internal const string IfcStructuralCurveAction = "IfcStructuralCurveAction";
        internal const string IfcStructuralCurveConnection = "IfcStructuralCurveConnection";
        internal const string IfcStructuralCurveMember = "IfcStructuralCurveMember";
        internal const string IfcStructuralCurveMemberVarying = "IfcStructuralCurveMemberVarying";
        internal const string IfcStructuralCurveReaction = "IfcStructuralCurveReaction";
        internal const string IfcStructuralItem = "IfcStructuralItem";
        internal const string IfcStructuralLinearAction = "IfcStructuralLinearAction";
        internal const string IfcStructuralLoadCase = "IfcStructuralLoadCase";
        internal const string IfcStructuralLoadGroup = "IfcStructuralLoadGroup";
        internal const string IfcStructuralMember = "IfcStructuralMember";
        internal const string IfcStructuralPlanarAction = "IfcStructuralPlanarAction";
        internal const string IfcStructuralPointAction = "IfcStructuralPointAction";
        internal const string IfcStructuralPointConnection = "IfcStructuralPointConnection";
        internal const string IfcStructuralPointReaction = "IfcStructuralPointReaction";
        internal const string IfcStructuralReaction = "IfcStructuralReaction";
        internal const string IfcStructuralResultGroup = "IfcStructuralResultGroup";
        internal const string IfcStructuralSurfaceAction = "IfcStructuralSurfaceAction";
        internal const string IfcStructuralSurfaceConnection = "IfcStructuralSurfaceConnection";
        internal const string IfcStructuralSurfaceMember = "IfcStructuralSurfaceMember";
        internal const string IfcStructuralSurfaceMemberVarying = "IfcStructuralSurfaceMemberVarying";
        internal const string IfcStructuralSurfaceReaction = "IfcStructuralSurfaceReaction";
        internal const string IfcSubContractResource = "IfcSubContractResource";
        internal const string IfcSurfaceFeature = "IfcSurfaceFeature";
        internal const string IfcSurfaceStyle = "IfcSurfaceStyle";
        internal const string IfcSwitchingDevice = "IfcSwitchingDevice";
        internal const string IfcSystemFurnitureElement = "IfcSystemFurnitureElement";
        internal const string IfcTank = "IfcTank";
        internal const string IfcTendon = "IfcTendon";
        internal const string IfcTendonAnchor = "IfcTendonAnchor";
        internal const string IfcTextStyleStyle = "IfcTextStyleStyle";
        internal const string IfcTransformer = "IfcTransformer";
        internal const string IfcTransitionCurveSegment2D = "IfcTransitionCurveSegment2D";
        internal const string IfcTransportElement = "IfcTransportElement";
        internal const string IfcTubeBundle = "IfcTubeBundle";
        internal const string IfcUnitaryControlElement = "IfcUnitaryControlElement";
        internal const string IfcUnitaryEquipment = "IfcUnitaryEquipment";
        internal const string IfcValve = "IfcValve";
        internal const string IfcVibrationIsolator = "IfcVibrationIsolator";
        internal const string IfcVoidingFeature = "IfcVoidingFeature";
        internal const string IfcWall = "IfcWall";
        internal const string IfcWallElementedCase = "IfcWallElementedCase";
        internal const string IfcWallStandardCase = "IfcWallStandardCase";
        internal const string IfcWasteTerminal = "IfcWasteTerminal";
        internal const string IfcWindow = "IfcWindow";
        internal const string IfcWindowLiningProperties = "IfcWindowLiningProperties";
        internal const string IfcWindowPanelProperties = "IfcWindowPanelProperties";
        internal const string IfcWindowStandardCase = "IfcWindowStandardCase";
        internal const string IfcWindowStyle = "IfcWindowStyle";
        /// <summary>
        /// IsCCW, IsConvex, IsStartRadiusCCW and IsEndRadiusCCW are orientation and shape flags of
        /// the alignment segments; in the IFC schema they hold boolean values, not logical ones.
        /// </summary>
        internal const string IsCCW = "IsCCW";
        internal const string IsConvex = "IsConvex";
        internal const string IsDecomposedBy = "IsDecomposedBy";
        internal const string IsDefinedBy = "IsDefinedBy";
        internal const string IsEndRadiusCCW = "IsEndRadiusCCW";
        internal const string IsStartRadiusCCW = "IsStartRadiusCCW";
        internal const string Items = "Items";
        /// <summary>
        /// LayerAssignment and LayerAssignments differ by one trailing letter and are distinct
        /// strings, so each matches only its own spelling.
        /// </summary>
        internal const string LayerAssignment = "LayerAssignment";
        internal const string LayerAssignments = "LayerAssignments";
        internal const string LayerBlocked = "LayerBlocked";
        internal const string LayerFrozen = "LayerFrozen";
        internal const string LayerName = "LayerName";
        internal const string LayerOn = "LayerOn";
        internal const string LayerStyles = "LayerStyles";
        internal const string LengthValue = "LENGTHVALUE";
        internal const string Location = "Location";
        /// <summary>
        /// IFC logical values have three states. Any code that turns one of them into a bool has to
        /// decide what UNKNOWN becomes, because TRUE and FALSE cover only two of the three.
        /// </summary>
        internal const string LogicalFalse = "FALSE";
        internal const string LogicalTrue = "TRUE";
        internal const string LogicalUnknown = "UNKNOWN";
        /// <summary>
        /// MappedRepresentation follows MappingSource in the chain from a mapped item to its shared
        /// geometry described at IfcMappedItem.
        /// </summary>
        internal const string MappedRepresentation = "MappedRepresentation";
        internal const string MappingSource = "MappingSource";
        internal const string Name = "Name";
        /// <summary>
        /// The value is upper case although the IFC attribute is usually written NominalValue in
        /// mixed case, so it matches only text in upper case, like the quantity value names.
        /// </summary>
        internal const string NominalValue = "NOMINALVALUE";
        internal const string ObjectPlacement = "ObjectPlacement";
        internal const string ParabolaConstant = "ParabolaConstant";
        internal const string Points = "Points";
        internal const string Prefix = "Prefix";
        internal const string Quantities = "Quantities";
        internal const string Radius = "Radius";
        /// <summary>
        /// In IFC, RefLatitude and RefLongitude are stored as lists of integer parts rather than
        /// single numbers, while RefElevation is a single length.
        /// </summary>
        internal const string RefElevation = "RefElevation";
        internal const string RefLatitude = "RefLatitude";
        internal const string RefLongitude = "RefLongitude";
        internal const string RelatedElements = "RelatedElements";
        internal const string RelatedObjects = "RelatedObjects";
        internal const string RelatingPropertyDefinition = "RelatingPropertyDefinition";
        internal const string RelatingType = "RelatingType";
        internal const string RelativePlacement = "RelativePlacement";
        internal const string Representation = "Representation";
        internal const string RepresentationIdentifier = "RepresentationIdentifier";
        internal const string Representations = "Representations";
        internal const string RepresentationType = "RepresentationType";
        /// <summary>
        /// In IFC, SbsmBoundary is the attribute of IfcShellBasedSurfaceModel that holds the
        /// model's shells.
        /// </summary>
        internal const string SbsmBoundary = "SbsmBoundary";
        internal const string SegmentLength = "SegmentLength";
        internal const string Segments = "Segments";
        internal const string StartDirection = "StartDirection";
        internal const string StartDistAlong = "StartDistAlong";
        internal const string StartGradient = "StartGradient";
        internal const string StartHeight = "StartHeight";
        internal const string StartPoint = "StartPoint";
        internal const string StartRadius = "StartRadius";
        /// <summary>
        /// In IFC, an item's StyledByItem leads to styled items whose Styles may be curve,
        /// fill-area, surface or text styles. CurveColour, FillStyles, SurfaceColour, Transparency
        /// and TextCharacterAppearance are attributes found within those styles.
        /// </summary>
        internal const string StyledByItem = "StyledByItem";
        internal const string Styles = "Styles";
        internal const string SurfaceColour = "SurfaceColour";
        internal const string Tag = "Tag";
        internal const string TangentialContinuity = "TangentialContinuity";
        internal const string TextCharacterAppearance = "TextCharacterAppearance";
        /// <summary>
        /// The value is upper case, like the other quantity value names, and pairs with
        /// IfcQuantityTime.
        /// </summary>
        internal const string TimeValue = "TIMEVALUE";
        internal const string TransitionCurveType = "TransitionCurveType";
        internal const string Transparency = "Transparency";
        /// <summary>
        /// UNIT is upper case while UnitComponent, Units and UnitType are mixed case, so the four
        /// are not variants of one spelling and each must be matched as written.
        /// </summary>
        internal const string Unit = "UNIT";
        internal const string UnitComponent = "UnitComponent";
        internal const string Units = "Units";
        internal const string UnitsInContext = "UnitsInContext";
        internal const string UnitType = "UnitType";
        internal const string UserDefinedType = "UserDefinedType";
        internal const string ValueComponent = "ValueComponent";
        internal const string Vertical = "Vertical";
        internal const string VolumeValue = "VOLUMEVALUE";
        /// <summary>
        /// The last of the six upper-case quantity value names; it pairs with IfcQuantityWeight in
        /// the same way AREAVALUE pairs with IfcQuantityArea.
        /// </summary>
        internal const string WeigthValue = "WEIGHTVALUE";
        /// <summary>
        /// The fields have no initializers and are readonly, so the static constructor is the only
        /// place they are assigned. Readonly fixes only the reference; the contents of each set can
        /// still change through Add, Remove or Clear.
        /// </summary>
        private static readonly HashSet<string> architectureDomain;
        private static readonly HashSet<string> buildingControlsDomain;
        private static readonly HashSet<string> constructionMgmtDomain;
        private static readonly HashSet<string> electricalDomain;
        private static readonly HashSet<string> hvacDomain;
        private static readonly HashSet<string> plumbingFireProtectionDomain;
        private static readonly HashSet<string> sharedBldgElements;
        private static readonly HashSet<string> sharedBldgServiceElements;
        private static readonly HashSet<string> sharedComponentElements;
        private static readonly HashSet<string> sharedFacilitiesElements;
        private static readonly HashSet<string> sharedMgmtElements;
        private static readonly HashSet<string> structuralAnalysisDomain;
        private static readonly HashSet<string> structuralElementsDomain;

        /// <summary>
        /// Returns the stored set itself, with no copy or read-only wrapper, so all callers share
        /// one instance and a change made through this property is seen by every later reader.
        /// Contains uses the default string comparer, which is ordinal and case-sensitive.
        /// </summary>
        internal static HashSet<string> IfcArchitectureDomain
        {
            get
            {
                return IfcFields.architectureDomain;
            }
        }

        /// <summary>
        /// As with every set property, the first read of this one, though not of any constant,
        /// triggers the static constructor, which fills all thirteen sets together before the
        /// property returns.
        /// </summary>
        internal static HashSet<string> IfcBuildingControlsDomain
        {
            get
            {
                return IfcFields.buildingControlsDomain;
            }
        }

        internal static HashSet<string> IfcConstructionMgmtDomain
        {
            get
            {
                return IfcFields.constructionMgmtDomain;
            }
        }

        internal static HashSet<string> IfcElectricalDomain
        {
            get
            {
                return IfcFields.electricalDomain;
            }
        }

        internal static HashSet<string> IfcHvacDomain
        {
            get
            {
                return IfcFields.hvacDomain;
            }
        }

        internal static HashSet<string> IfcPlumbingFireProtectionDomain
        {
            get
            {
                return IfcFields.plumbingFireProtectionDomain;
            }
        }

        internal static HashSet<string> IfcSharedBldgElements
        {
            get
            {
                return IfcFields.sharedBldgElements;
            }
        }

        internal static HashSet<string> IfcSharedBldgServiceElements
        {
            get
            {
                return IfcFields.sharedBldgServiceElements;
            }
        }

        internal static HashSet<string> IfcSharedComponentElements
        {
            get
            {
                return IfcFields.sharedComponentElements;
            }
        }

        internal static HashSet<string> IfcSharedFacilitiesElements
        {
            get
            {
                return IfcFields.sharedFacilitiesElements;
            }
        }

        internal static HashSet<string> IfcSharedMgmtElements
        {
            get
            {
                return IfcFields.sharedMgmtElements;
            }
        }

        internal static HashSet<string> IfcStructuralAnalysisDomain
        {
            get
            {
                return IfcFields.structuralAnalysisDomain;
            }
        }

        internal static HashSet<string> IfcStructuralElementsDomain
        {
            get
            {
                return IfcFields.structuralElementsDomain;
            }
        }

        /// <summary>
        /// The runtime runs this constructor once, before the first access to a non-const static
        /// member, and makes other threads wait until it finishes, so no reader sees a half-filled
        /// set. If any StringResources.Get call throws, that access and every later access to the
        /// set properties throws TypeInitializationException.
        /// </summary>
        static IfcFields()
        {
            // Seven lookups. The collection initializer calls Add for each StringResources.Get
            // result, and an equal string added a second time is dropped. Count can therefore be
            // lower than the number of lookups: seven calls returning six distinct strings give a
            // Count of 6. A null result is kept as a member, since HashSet accepts one null.
            IfcFields.architectureDomain = new HashSet<string>()
            {
                StringResources.Get(3804),
                StringResources.Get(3854),
                StringResources.Get(3902),
                StringResources.Get(3930),
                StringResources.Get(3994),
                StringResources.Get(4048),
                StringResources.Get(4100)
            };
            // Six lookups. The sets do not depend on one another, so the order in which they are
            // built does not matter, and any one of them can be moved or extended on its own.
            IfcFields.buildingControlsDomain = new HashSet<string>()
            {
                StringResources.Get(4132),
                StringResources.Get(4158),
                StringResources.Get(4178),
                StringResources.Get(4208),
                StringResources.Get(4246),
                StringResources.Get(4268)
            };
            // Seven lookups, all made here at once. Later reads through the property return the
            // stored strings without calling StringResources again.
            IfcFields.constructionMgmtDomain = new HashSet<string>()
            {
                StringResources.Get(4320),
                StringResources.Get(4388),
                StringResources.Get(4454),
                StringResources.Get(4518),
                StringResources.Get(4568),
                StringResources.Get(4602),
                StringResources.Get(4638)
            };
            // Twenty-two lookups. A Contains test on a HashSet takes about the same time however
            // many members it holds, so growing a set does not slow membership checks.
            IfcFields.electricalDomain = new HashSet<string>()
            {
                StringResources.Get(4686),
                StringResources.Get(4736),
                StringResources.Get(4784),
                StringResources.Get(4832),
                StringResources.Get(4866),
                StringResources.Get(4900),
                StringResources.Get(4956),
                StringResources.Get(5000),
                StringResources.Get(5060),
                StringResources.Get(5120),
                StringResources.Get(5164),
                StringResources.Get(5200),
                StringResources.Get(5248),
                StringResources.Get(5280),
                StringResources.Get(5298),
                StringResources.Get(5332),
                StringResources.Get(5372),
                StringResources.Get(5394),
                StringResources.Get(5436),
                StringResources.Get(5502),
                StringResources.Get(5534),
                StringResources.Get(5574)
            };
            // Thirty-three lookups, the second-largest set after the shared building elements.
            IfcFields.hvacDomain = new HashSet<string>()
            {
                StringResources.Get(5606),
                StringResources.Get(5638),
                StringResources.Get(5676),
                StringResources.Get(5726),
                StringResources.Get(5748),
                StringResources.Get(5770),
                StringResources.Get(5794),
                StringResources.Get(5812),
                StringResources.Get(5842),
                StringResources.Get(5870),
                StringResources.Get(5900),
                StringResources.Get(5934),
                StringResources.Get(5956),
                StringResources.Get(5988),
                StringResources.Get(6020),
                StringResources.Get(6054),
                StringResources.Get(6076),
                StringResources.Get(6120),
                StringResources.Get(6150),
                StringResources.Get(6166),
                StringResources.Get(6188),
                StringResources.Get(6216),
                StringResources.Get(6252),
                StringResources.Get(6282),
                StringResources.Get(6318),
                StringResources.Get(6350),
                StringResources.Get(6382),
                StringResources.Get(6400),
                StringResources.Get(6432),
                StringResources.Get(6450),
                StringResources.Get(6480),
                StringResources.Get(6522),
                StringResources.Get(6542)
            };
            // Five lookups, one of the three smallest sets, along with the shared component and
            // shared management sets.
            IfcFields.plumbingFireProtectionDomain = new HashSet<string>()
            {
                StringResources.Get(6586),
                StringResources.Get(6642),
                StringResources.Get(6674),
                StringResources.Get(6716),
                StringResources.Get(6752)
            };
            // Thirty-six lookups, the largest set built here. Duplicate results shrink its Count
            // as described for the first set.
            IfcFields.sharedBldgElements = new HashSet<string>()
            {
                StringResources.Get(6788),
                StringResources.Get(6806),
                StringResources.Get(6848),
                StringResources.Get(6898),
                StringResources.Get(6936),
                StringResources.Get(6960),
                StringResources.Get(6982),
                StringResources.Get(7028),
                StringResources.Get(7054),
                StringResources.Get(7086),
                StringResources.Get(7104),
                StringResources.Get(7146),
                StringResources.Get(7168),
                StringResources.Get(7214),
                StringResources.Get(7234),
                StringResources.Get(7278),
                StringResources.Get(7302),
                StringResources.Get(7320),
                StringResources.Get(7350),
                StringResources.Get(7406),
                StringResources.Get(7458),
                StringResources.Get(7498),
                StringResources.Get(7516),
                StringResources.Get(7552),
                StringResources.Get(7570),
                StringResources.Get(7614),
                StringResources.Get(7656),
                StringResources.Get(7676),
                StringResources.Get(7708),
                StringResources.Get(7726),
                StringResources.Get(7770),
                StringResources.Get(7812),
                StringResources.Get(7834),
                StringResources.Get(7880),
                StringResources.Get(7922),
                StringResources.Get(7960)
            };
            // Fourteen lookups. The set is filled the same way as the others, and duplicate or
            // null results are handled by HashSet as described for the first set.
            IfcFields.sharedBldgServiceElements = new HashSet<string>()
            {
                StringResources.Get(7980),
                StringResources.Get(8042),
                StringResources.Get(8090),
                StringResources.Get(8152),
                StringResources.Get(8208),
                StringResources.Get(8250),
                StringResources.Get(8296),
                StringResources.Get(8350),
                StringResources.Get(8388),
                StringResources.Get(8420),
                StringResources.Get(8462),
                StringResources.Get(8494),
                StringResources.Get(8538),
                StringResources.Get(8572)
            };
            // Five lookups.
            IfcFields.sharedComponentElements = new HashSet<string>()
            {
                StringResources.Get(8620),
                StringResources.Get(8668),
                StringResources.Get(8712),
                StringResources.Get(8754),
                StringResources.Get(8780)
            };
            // Six lookups.
            IfcFields.sharedFacilitiesElements = new HashSet<string>()
            {
                StringResources.Get(8826),
                StringResources.Get(8846),
                StringResources.Get(8874),
                StringResources.Get(8902),
                StringResources.Get(8928),
                StringResources.Get(8982)
            };
            // Five lookups.
            IfcFields.sharedMgmtElements = new HashSet<string>()
            {
                StringResources.Get(9026),
                StringResources.Get(9062),
                StringResources.Get(9088),
                StringResources.Get(9122),
                StringResources.Get(9144)
            };
            // Twenty-eight lookups; only the shared building elements and the HVAC set list more.
            IfcFields.structuralAnalysisDomain = new HashSet<string>()
            {
                StringResources.Get(9178),
                StringResources.Get(9246),
                StringResources.Get(9310),
                StringResources.Get(9374),
                StringResources.Get(9416),
                StringResources.Get(9462),
                StringResources.Get(9518),
                StringResources.Get(9568),
                StringResources.Get(9620),
                StringResources.Get(9680),
                StringResources.Get(9732),
                StringResources.Get(9798),
                StringResources.Get(9854),
                StringResources.Get(9892),
                StringResources.Get(9946),
                StringResources.Get(9992),
                StringResources.Get(10040),
                StringResources.Get(10082),
                StringResources.Get(10136),
                StringResources.Get(10188),
                StringResources.Get(10248),
                StringResources.Get(10304),
                StringResources.Get(10350),
                StringResources.Get(10402),
                StringResources.Get(10458),
                StringResources.Get(10522),
                StringResources.Get(10578),
                StringResources.Get(10648)
            };
            // Ten lookups. This is the last set built; once this assignment completes, the
            // constructor returns and all thirteen properties return non-null sets.
            IfcFields.structuralElementsDomain = new HashSet<string>()
            {
                StringResources.Get(10708),
                StringResources.Get(10732),
                StringResources.Get(10750),
                StringResources.Get(10826),
                StringResources.Get(10864),
                StringResources.Get(10910),
                StringResources.Get(10950),
                StringResources.Get(10988),
                StringResources.Get(11010),
                StringResources.Get(11044)
            };
        }
    }
}
