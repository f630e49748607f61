namespace Alrinor.Sprout.Data.Oda.Ifc;

/// <summary>
///     定义Ifc文件的派生单位名。
/// </summary>
internal static class IfcDerivedUnits
{
    /// <summary>
    ///     加速度(ACCELERATIONUNIT)。
    /// </summary>
    internal const string AccelerationUnit = "ACCELERATIONUNIT";

    /// <summary>
    ///     角速度(ANGULARVELOCITYUNIT)。
    /// </summary>
    internal const string AngularVelocityUnit = "ANGULARVELOCITYUNIT";

    /// <summary>
    ///     面积密度(AREADENSITYUNIT)。
    /// </summary>
    internal const string AreaDensityUnit = "AREADENSITYUNIT";

    /// <summary>
    ///     复合平面角度(COMPOUNDPLANEANGLEUNIT)。
    /// </summary>
    internal const string CompoundPlaneAngleUnit = "COMPOUNDPLANEANGLEUNIT";

    /// <summary>
    ///     曲率(CURVATUREUNIT)。
    /// </summary>
    internal const string CurvatureUnit = "CURVATUREUNIT";

    /// <summary>
    ///     动态粘度(DYNAMICVISCOSITYUNIT)。
    /// </summary>
    internal const string DynamicViscosityUnit = "DYNAMICVISCOSITYUNIT";

    /// <summary>
    ///     热通量密度(HEATFLUXDENSITYUNIT)。
    /// </summary>
    internal const string HeatFluxDensityUnit = "HEATFLUXDENSITYUNIT";

    /// <summary>
    ///     发热值(HEATINGVALUEUNIT)。
    /// </summary>
    internal const string HeatingValueUnit = "HEATINGVALUEUNIT";

    /// <summary>
    ///     整数计数率(INTEGERCOUNTRATEUNIT)。
    /// </summary>
    internal const string IntegerCountRateUnit = "INTEGERCOUNTRATEUNIT";

    /// <summary>
    ///     离子浓度(IONCONCENTRATIONUNIT)。
    /// </summary>
    internal const string IonConcentrationUnit = "IONCONCENTRATIONUNIT";

    /// <summary>
    ///     等温水分容量(ISOTHERMALMOISTURECAPACITYUNIT)。
    /// </summary>
    internal const string IsothermalMoistureCapacityUnit = "ISOTHERMALMOISTURECAPACITYUNIT";

    /// <summary>
    ///     运动粘度(KINEMATICVISCOSITYUNIT)。
    /// </summary>
    internal const string KinematicViscosityUnit = "KINEMATICVISCOSITYUNIT";

    /// <summary>
    ///     线力(LINEARFORCEUNIT)。
    /// </summary>
    internal const string LinearForceUnit = "LINEARFORCEUNIT";

    /// <summary>
    ///     线力矩(LINEARMOMENTUNIT)。
    /// </summary>
    internal const string LinearMomentUnit = "LINEARMOMENTUNIT";

    /// <summary>
    ///     线刚度(LINEARSTIFFNESSUNIT)。
    /// </summary>
    internal const string LinearStiffnessUnit = "LINEARSTIFFNESSUNIT";

    /// <summary>
    ///     线速度(LINEARVELOCITYUNIT)。
    /// </summary>
    internal const string LinearVelocityUnit = "LINEARVELOCITYUNIT";

    /// <summary>
    ///     光强分布(LUMINOUSINTENSITYDISTRIBUTIONUNIT)。
    /// </summary>
    internal const string LuminousIntensityDistributionUnit = "LUMINOUSINTENSITYDISTRIBUTIONUNIT";

    /// <summary>
    ///     质量密度(MASSDENSITYUNIT)。
    /// </summary>
    internal const string MassDensityUnit = "MASSDENSITYUNIT";

    /// <summary>
    ///     质量流量速率(MASSFLOWRATEUNIT)。
    /// </summary>
    internal const string MassFlowRateUnit = "MASSFLOWRATEUNIT";

    /// <summary>
    ///     单位长度质量(MASSPERLENGTHUNIT)。
    /// </summary>
    internal const string MassPerLengthUnit = "MASSPERLENGTHUNIT";

    /// <summary>
    ///     弹性模量(MODULUSOFELASTICITYUNIT)。
    /// </summary>
    internal const string ModulusOfElasticityUnit = "MODULUSOFELASTICITYUNIT";

    /// <summary>
    ///     线性支持模量(MODULUSOFLINEARSUBGRADEREACTIONUNIT)。
    /// </summary>
    internal const string ModulusOfLinearSubgradeReactionUnit = "MODULUSOFLINEARSUBGRADEREACTIONUNIT";

    /// <summary>
    ///     旋转支持模量(MODULUSOFROTATIONALSUBGRADEREACTIONUNIT)。
    /// </summary>
    internal const string ModulusOfRotationalSubgradeReactionUnit = "MODULUSOFROTATIONALSUBGRADEREACTIONUNIT";

    /// <summary>
    ///     支持反应模量(MODULUSOFSUBGRADEREACTIONUNIT)。
    /// </summary>
    internal const string ModulusOfSubgradeReactionUnit = "MODULUSOFSUBGRADEREACTIONUNIT";

    /// <summary>
    ///     水分扩散性(MOISTUREDIFFUSIVITYUNIT)。
    /// </summary>
    internal const string MoistureDiffusivityUnit = "MOISTUREDIFFUSIVITYUNIT";

    /// <summary>
    ///     分子量(MOLECULARWEIGHTUNIT)。
    /// </summary>
    internal const string MolecularWeightUnit = "MOLECULARWEIGHTUNIT";

    /// <summary>
    ///     转动惯量(MOMENTOFINERTIAUNIT)。
    /// </summary>
    internal const string MomentOfInertiaUnit = "MOMENTOFINERTIAUNIT";

    /// <summary>
    ///     Ph(PHUNIT)。
    /// </summary>
    internal const string PhUnit = "PHUNIT";

    /// <summary>
    ///     面力(PLANARFORCEUNIT)。
    /// </summary>
    internal const string PlanarForceUnit = "PLANARFORCEUNIT";

    /// <summary>
    ///     转速(ROTATIONALFREQUENCYUNIT)。
    /// </summary>
    internal const string RotationalFrequencyUnit = "ROTATIONALFREQUENCYUNIT";

    /// <summary>
    ///     旋转质量(ROTATIONALMASSUNIT)。
    /// </summary>
    internal const string RotationalMassUnit = "ROTATIONALMASSUNIT";

    /// <summary>
    ///     旋转刚度(ROTATIONALSTIFFNESSUNIT)。
    /// </summary>
    internal const string RotationalStiffnessUnit = "ROTATIONALSTIFFNESSUNIT";

    /// <summary>
    ///     截面积分(SECTIONAREAINTEGRALUNIT)。
    /// </summary>
    internal const string SectionaAreaIntegralUnit = "SECTIONAREAINTEGRALUNIT";

    /// <summary>
    ///     节模量(SECTIONMODULUSUNIT)。
    /// </summary>
    internal const string SectionModulusUnit = "SECTIONMODULUSUNIT";

    /// <summary>
    ///     剪切模量(SHEARMODULUSUNIT)。
    /// </summary>
    internal const string ShearModulusUnit = "SHEARMODULUSUNIT";

    /// <summary>
    ///     声功率水平(SOUNDPOWERLEVELUNIT)。
    /// </summary>
    internal const string SoundPowerLevelUnit = "SOUNDPOWERLEVELUNIT";

    /// <summary>
    ///     声功率(SOUNDPOWERUNIT)。
    /// </summary>
    internal const string SoundPowerUnit = "SOUNDPOWERUNIT";

    /// <summary>
    ///     声压级(SOUNDPRESSURELEVELUNIT)。
    /// </summary>
    internal const string SoundPressureLevelUnit = "SOUNDPRESSURELEVELUNIT";

    /// <summary>
    ///     声压(SOUNDPRESSUREUNIT)。
    /// </summary>
    internal const string SoundPressureUnit = "SOUNDPRESSUREUNIT";

    /// <summary>
    ///     比热容(SPECIFICHEATCAPACITYUNIT)。
    /// </summary>
    internal const string SpecificHeatCapacityUnit = "SPECIFICHEATCAPACITYUNIT";

    /// <summary>
    ///     温度梯度(TEMPERATUREGRADIENTUNIT)。
    /// </summary>
    internal const string TemperatureGradientUnit = "TEMPERATUREGRADIENTUNIT";

    /// <summary>
    ///     温度变化率(TEMPERATURERATEOFCHANGEUNIT)。
    /// </summary>
    internal const string TemperatureRateOfChangeUnit = "TEMPERATURERATEOFCHANGEUNIT";

    /// <summary>
    ///     热导(THERMALADMITTANCEUNIT)。
    /// </summary>
    internal const string ThermalAdmittanceUnit = "THERMALADMITTANCEUNIT";

    /// <summary>
    ///     热导率(THERMALCONDUCTANCEUNIT)。
    /// </summary>
    internal const string ThermalConductanceUnit = "THERMALCONDUCTANCEUNIT";

    /// <summary>
    ///     热膨胀系数(THERMALEXPANSIONCOEFFICIENTUNIT)。
    /// </summary>
    internal const string ThermalExpansionCoefficientUnit = "THERMALEXPANSIONCOEFFICIENTUNIT";

    /// <summary>
    ///     热阻(THERMALRESISTANCEUNIT)。
    /// </summary>
    internal const string ThermalResistanceUnit = "THERMALRESISTANCEUNIT";

    /// <summary>
    ///     热传导系数(THERMALTRANSMITTANCEUNIT)。
    /// </summary>
    internal const string ThermalTransmittanceUnit = "THERMALTRANSMITTANCEUNIT";

    /// <summary>
    ///     力矩(TORQUEUNIT)。
    /// </summary>
    internal const string TorqueUnit = "TORQUEUNIT";

    /// <summary>
    ///     用户定义(USERDEFINED)。
    /// </summary>
    internal const string UserDefined = "USERDEFINED";

    /// <summary>
    ///     蒸汽渗透性(VAPORPERMEABILITYUNIT)。
    /// </summary>
    internal const string VaporPermeabilityUnit = "VAPORPERMEABILITYUNIT";

    /// <summary>
    ///     体积流量速率(VOLUMETRICFLOWRATEUNIT)。
    /// </summary>
    internal const string VolumetricFlowRateUnit = "VOLUMETRICFLOWRATEUNIT";

    /// <summary>
    ///     翘曲常量(WARPINGCONSTANTUNIT)。
    /// </summary>
    internal const string WarpingConstantUnit = "WARPINGCONSTANTUNIT";

    /// <summary>
    ///     翘曲力矩(WARPINGMOMENTUNIT)。
    /// </summary>
    internal const string WarpingMomentUnit = "WARPINGMOMENTUNIT";
}
