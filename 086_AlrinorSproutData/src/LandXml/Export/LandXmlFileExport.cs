namespace Alrinor.Sprout.Data.LandXml.Export
{
    using AutoMapper;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Workspace;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Landxml survey file export base class.
    /// </summary>
    internal partial class LandXmlFileExport : LandXmlFile
    {
        #region Constants

        /// <summary>
        /// The default code table name.
        /// </summary>
        internal const string DefaultCodeTableName = "Field Codes";

        /// <summary>
        /// The point role backsight.
        /// </summary>
        internal const string TraversePointRoleBacksight = "Backsight";

        /// <summary>
        /// The point role foresight.
        /// </summary>
        internal const string TraversePointRoleForesight = "Foresight";

        #endregion Constants

        #region Fields

        /// <summary>
        /// The 'GNSS antenna' name.
        /// </summary>
        internal const string GnssAntennaRefName = "GNSSAntennaID_";

        /// <summary>
        /// The 'GNSS instrument detail' name.
        /// </summary>
        internal const string GnssInstrumentDetailRefName = "GNSS_";

        /// <summary>
        /// The 'GNSS receiver' name.
        /// </summary>
        internal const string GnssReceiverRefName = "GNSSReceiverID_";

        /// <summary>
        /// The 'GNSS setup' name.
        /// </summary>
        internal const string GnssSetupRefName = "GNSSSetupID_";

        /// <summary>
        /// The 'GNSS survey' name.
        /// </summary>
        internal const string GnssSurveyRefName = "GNSS_";

        protected static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The target setup name.
        /// </summary>
        internal const string TargetSetupRefName = "TargetSetup_";

        /// <summary>
        /// The 'TPS instrument detail' name.
        /// </summary>
        internal const string TpsInstrumentDetailRefName = "TPS_";

        /// <summary>
        /// The 'TPS setup' name.
        /// </summary>
        internal const string TpsSetupRefName = "TPSSetupID_";

        /// <summary>
        /// The 'TPS survey' name.
        /// </summary>
        internal const string TpsSurveyRefName = "TPS_";

        /// <summary>
        /// The application numbers.
        /// </summary>
        private readonly EntityDictionary<IApplication, string> applicationNumbers = new EntityDictionary<IApplication, string>();

        /// <summary>
        /// The code table ID.
        /// </summary>
        private int codeTableId = 0;

        /// <summary>
        /// The common human unique ID.
        /// </summary>
        private int uniqueId = 0;

        /// <summary>
        /// Gets or sets the angular unit.
        /// </summary>
        protected AngularUnit AngularUnit { get; set; }

        /// <summary>
        /// Gets or sets the area unit.
        /// </summary>
        protected AreaUnit AreaUnit { get; set; }

        /// <summary>
        /// Gets or sets the CodeLookupTable.
        /// </summary>
        protected CodeLookupTable CodeLookupTable { get; set; }

        /// <summary>
        /// Gets the data context.
        /// </summary>
        protected DataContext DataContext { get; set; }

        /// <summary>
        /// Gets or sets the diameter unit.
        /// </summary>
        protected LinearUnit DiameterUnit { get; set; }

        /// <summary>
        /// Gets or sets the elevation unit.
        /// </summary>
        protected LinearUnit ElevationUnit { get; set; }

        /// <summary>
        /// Gets the GNSS antenna details reference identifiers.
        /// </summary>
        /// <value>The GNSS antenna details ids.</value>
        protected Dictionary<string, string> GnssAntennaDetailsIds { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets the GNSS receiver details reference identifiers.
        /// </summary>
        /// <value>The GNSS receiver details ids.</value>
        protected Dictionary<string, string> GnssReceiverDetailsIds { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets the GNSS setup id's mapping.
        /// </summary>
        /// <value>The GNSS setup ids.</value>
        protected Dictionary<string, string> GnssSetupIds { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets the GNSS surveys reference identifiers.
        /// </summary>
        /// <value>The GNSS survey names.</value>
        protected Dictionary<string, string> GnssSurveyNames { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the height unit.
        /// </summary>
        protected LinearUnit HeightUnit { get; set; }

        /// <summary>
        /// Gets or sets the lat long angular angular unit.
        /// </summary>
        protected AngularUnit LatLongAngularUnit { get; set; }

        /// <summary>
        /// Gets or sets the linear unit.
        /// </summary>
        protected LinearUnit LinearUnit { get; set; }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        protected LandXmlExportOptions Options { get; set; }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        protected string Path { get; set; }

        /// <summary>
        /// Gets or sets the pressure unit.
        /// </summary>
        protected PressureUnit PressureUnit { get; set; }

        /// <summary>
        /// Gets or sets the query cache.
        /// </summary>
        protected IQueryCache QueryCache { get; set; }

        /// <summary>
        /// Gets or sets the project settings.
        /// </summary>
        protected ProjectSettings Settings { get; set; }

        /// <summary>
        /// Gets or sets the setup id.
        /// </summary>
        /// <value>The id.</value>
        protected int SetupId { get; set; } = 1;

        /// <summary>
        /// Gets or sets the temperature unit.
        /// </summary>
        protected TemperatureUnit TemperatureUnit { get; set; }

        /// <summary>
        /// Gets the TPS corrections.
        /// </summary>
        /// <value>The TPS corrections.</value>
        protected Dictionary<string, Dictionary<string, int>> TPSCorrections { get; } = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>
        /// Gets the TPS setup id's mapping.
        /// </summary>
        /// <value>The TPS setup ids.</value>
        protected Dictionary<string, string> TpsSetupIds { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the transformation set.
        /// </summary>
        protected TransformationSet TransformationSet { get; set; }

        /// <summary>
        /// Gets or sets the unit kind.
        /// </summary>
        protected UnitKind UnitKind { get; set; }

        /// <summary>
        /// Gets or sets the volume unit.
        /// </summary>
        protected VolumeUnit VolumeUnit { get; set; }

        /// <summary>
        /// Gets or sets the width unit.
        /// </summary>
        protected LinearUnit WidthUnit { get; set; }

        /// <summary>
        /// Gets the feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(ICodeInstance codeInstance)
        {
            if (codeInstance == null)
            {
                return null;
            }

            // A code that is found but has an empty name falls through to the final return null.
            // The CodeId fallback below then does not run.
            if (CodeLookupTable != null && CodeLookupTable.TryGet(codeInstance, CodeKind.Code, out CodeInfo codeInfo))
            {
                if (codeInfo == null)
                {
                    return null;
                }

                var result = new Dictionary<string, string>();
                var code = codeInfo.Code;
                if (!string.IsNullOrEmpty(code?.Name))
                {
                    // TryAdd keeps the first value, so an attribute whose key matches a code name,
                    // description or group key cannot overwrite it.
                    result.TryAdd(DomainObjectFeatureInfo.Properties.CodeName, code.Name);
                    if (!string.IsNullOrEmpty(code.Description))
                    {
                        result.TryAdd(DomainObjectFeatureInfo.Properties.CodeDescription, code.Description);
                    }

                    var codeGroup = codeInfo.CodeGroup;
                    if (!string.IsNullOrEmpty(codeGroup?.Name))
                    {
                        result.TryAdd(DomainObjectFeatureInfo.Properties.CodeGroup, codeGroup.Name);
                    }

                    var attributes = codeInstance.Attributes;
                    if (attributes != null && attributes.Count > 0)
                    {
                        foreach (var attribute in attributes)
                        {
                            // Attribute values are written with invariant culture, and a null
                            // value becomes an empty string.
                            result.TryAdd(attribute.Key, attribute.Value?.ToString(CultureInfo.InvariantCulture) ?? string.Empty);
                        }
                    }

                    return result;
                }
            }
            else if (!string.IsNullOrEmpty(codeInstance.CodeId))
            {
                var result = new Dictionary<string, string> { { DomainObjectFeatureInfo.Properties.CodeName, codeInstance.CodeId } };
                var attributes = codeInstance.Attributes;
                if (attributes != null && attributes.Count > 0)
                {
                    foreach (var attribute in attributes)
                    {
                        result.TryAdd(attribute.Key, attribute.Value?.ToString(CultureInfo.InvariantCulture) ?? string.Empty);
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Gets the feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFreeCodeFeatureDictionary(FreeCode freeCode, ICodeInstance codeInstance)
        {
            if (freeCode == null || codeInstance == null)
            {
                return null;
            }

            // A free code always carries its code id and absolute time, even with no lookup table.
            var result = new Dictionary<string, string> { { DomainObjectFeatureInfo.Properties.CodeName, codeInstance.CodeId } };
            // The "s" format gives a sortable, culture-independent timestamp.
            result.Add(DomainObjectFeatureInfo.Properties.AbsoluteEpoch, freeCode.AbsoluteDateTime().ToString("s"));
            if (CodeLookupTable != null && CodeLookupTable.TryGet(codeInstance, CodeKind.FreeCode, out CodeInfo codeInfo))
            {
                if (codeInfo.CodeGroup != null)
                {
                    result.TryAdd(DomainObjectFeatureInfo.Properties.CodeGroup, codeInfo.CodeGroup.Name);
                }
            }

            if (codeInstance.Attributes != null)
            {
                foreach (var attribute in codeInstance.Attributes)
                {
                    // Unlike CreateFeatureDictionary, a null attribute value is stored here as
                    // null, not as an empty string.
                    result.TryAdd(attribute.Key, attribute.Value?.ToString(CultureInfo.InvariantCulture));
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the code table name.
        /// </summary>
        protected string GetCodeTableName()
        {
            // The counter is pre-incremented, so the first table name is "Field Codes - 1" and
            // each call gives a new name.
            return $@"Field Codes - {++codeTableId}";
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected static IDictionary<string, string> CreateFeatureDictionary(ICustomized projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassCustomized);
            result.TryAdd(ProjectionInfo.Properties.Name, Alrinor.Sprout.Data.LandXml.Conversion.ToString(projectionParam.ProjectionKind));
            result.TryAdd(ProjectionInfo.Properties.TypCode, Alrinor.Sprout.Data.LandXml.Conversion.ToIdentificatorCode(projectionParam.ProjectionKind));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected static IDictionary<string, string> CreateFeatureDictionary(IUtm projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassUtm);
            result.TryAdd(ProjectionInfo.Properties.Hemisphere, Alrinor.Sprout.Data.LandXml.Conversion.ToString(projectionParam.Hemisphere));
            result.TryAdd(ProjectionInfo.Properties.ZoneNumber, projectionParam.ZoneNumber.ToString(CultureInfo.InvariantCulture));

            return result;
        }


        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(IProjectionParam projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // The first matching interface wins. If a parameter object implements more than one of
            // these interfaces, reordering the checks changes which projection class is written.
            if (projectionParam is ITransverseMercator transverseMercator)
            {
                return CreateFeatureDictionary(transverseMercator);
            }

            if (projectionParam is ICassiniSoldner cassiniSoldner)
            {
                return CreateFeatureDictionary(cassiniSoldner);
            }

            if (projectionParam is IUtm utm)
            {
                return CreateFeatureDictionary(utm);
            }

            if (projectionParam is ICustomized customized)
            {
                return CreateFeatureDictionary(customized);
            }

            if (projectionParam is IDoubleStereographic doubleStereographic)
            {
                return CreateFeatureDictionary(doubleStereographic);
            }

            if (projectionParam is IRectifiedSkewedOrthometric rectifiedSkewedOrthometric)
            {
                return CreateFeatureDictionary(rectifiedSkewedOrthometric);
            }

            if (projectionParam is IPolarStereographic polarStereographic)
            {
                return CreateFeatureDictionary(polarStereographic);
            }

            if (projectionParam is ILambert2 lambert2)
            {
                return CreateFeatureDictionary(lambert2);
            }

            if (projectionParam is IMercator mercator)
            {
                return CreateFeatureDictionary(mercator);
            }

            if (projectionParam is IObliqueMercator marcator)
            {
                return CreateFeatureDictionary(marcator);
            }

            if (projectionParam is ILambert lambert)
            {
                return CreateFeatureDictionary(lambert);
            }

            // Projection kinds not listed here produce no dictionary.
            return null;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(ILambert projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassLambert);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            // Angles and scale use the "F" format, which with invariant culture gives two
            // decimals. A scale of 0.9996 is written as "1.00". Distances use the default format
            // and keep full precision.
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ParallelOne, projectionParam.Phi.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ScaleFactor, projectionParam.Scale.ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(IObliqueMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassOblique);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            // Unlike the skew orthomorphic case, this angle goes through ToRawAngleInUnit.
            result.TryAdd(ProjectionInfo.Properties.ProjectionAngle, projectionParam.Angle.ToRawAngleInUnit(AngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ProjectionAngleType, Alrinor.Sprout.Data.LandXml.Conversion.ToString(projectionParam.AngleKind));
            result.TryAdd(ProjectionInfo.Properties.ScaleFactor, projectionParam.Scale.ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(IMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassMercator);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(ILambert2 projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassLambert2);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ParallelOne, projectionParam.Phi1.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ParallelTwo, projectionParam.Phi2.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(IPolarStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassPolar);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ScaleFactor, projectionParam.Scale.ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(IRectifiedSkewedOrthometric projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassSkewOrthomorphic);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ProjectionAngle, projectionParam.Angle.ToAngleInUnit(AngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ProjectionAngleType, Alrinor.Sprout.Data.LandXml.Conversion.ToString(projectionParam.AngleKind));
            result.TryAdd(ProjectionInfo.Properties.ScaleFactor, projectionParam.Scale.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ScaleReductionOption, projectionParam.Rectify.ToString(CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(IDoubleStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassDoubleStereo);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ScaleFactor, projectionParam.Scale.ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(ITransverseMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassTransverse);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ZoneWidth, projectionParam.ZoneWidth.ToAngleInUnit(AngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.ScaleFactor, projectionParam.Scale.ToString("R", CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Creates an CoordinateSystem feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(ICassiniSoldner projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassCassini);
            result.TryAdd(ProjectionInfo.Properties.FalseEasting, projectionParam.FalseE.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.FalseNorthing, projectionParam.FalseN.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        protected IDictionary<string, string> CreateFeatureDictionary(ITransformationParam transformationParam)
        {
            // The first matching interface wins, as with projections. Unknown kinds and null both
            // return null.
            if (transformationParam is IHelmert3D helmert3D)
            {
                return CreateFeatureDictionary(helmert3D);
            }

            if (transformationParam is IHelmert2D helmert2D)
            {
                return CreateFeatureDictionary(helmert2D);
            }

            if (transformationParam is IApprox1D approx1D)
            {
                return CreateFeatureDictionary(approx1D);
            }

            if (transformationParam is IAffine2D affine2D)
            {
                return CreateFeatureDictionary(affine2D);
            }

            if (transformationParam is IAffineCollocation3D affineCollocation3D)
            {
                return CreateFeatureDictionary(affineCollocation3D);
            }

            return null;
        }

        protected IDictionary<string, string> CreateFeatureDictionary(IAffineCollocation3D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassAffineCollocation3D);
            // The six matrix entries are written in row order M11, M12, M21, M22, M31, M32 as
            // parameters A1 to A6.
            result.TryAdd(TransformationInfo.Properties.ParameterA1, transformationParam.A.M11.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ParameterA2, transformationParam.A.M12.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ParameterA3, transformationParam.A.M21.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ParameterA4, transformationParam.A.M22.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ParameterA5, transformationParam.A.M31.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ParameterA6, transformationParam.A.M32.ToString("F", CultureInfo.InvariantCulture));

            result.TryAdd(ProjectionInfo.Properties.MeridianConvergence, transformationParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthOrigin, transformationParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.CentralPointX, transformationParam.Translation.X.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.CentralPointY, transformationParam.Translation.Y.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.CentralPointZ, transformationParam.Translation.Z.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.CharacteristicDistance, transformationParam.CharacteristicDistance.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.StdDeviationPosition, transformationParam.SigPosition.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.StdDeviationHeight, transformationParam.SigHeight.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ObservationCount, transformationParam.ObservationCount.ToString(CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.PositionCount, transformationParam.PositionCount.ToString(CultureInfo.InvariantCulture));

            // The height kind is written under the projection key NorthCoordType.
            result.TryAdd(ProjectionInfo.Properties.NorthCoordType, Alrinor.Sprout.Data.LandXml.Conversion.ToString(transformationParam.HeightKind));

            return result;
        }

        protected IDictionary<string, string> CreateFeatureDictionary(IAffine2D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassAffine2D);
            // The A and B vectors are written without unit conversion. Only the barycentre is
            // converted to the linear unit.
            result.TryAdd(TransformationInfo.Properties.VectorAX, transformationParam.A.X.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.VectorAY, transformationParam.A.Y.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.VectorAZ, transformationParam.A.Z.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.VectorBX, transformationParam.B.X.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.VectorBY, transformationParam.B.Y.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.VectorBZ, transformationParam.B.Z.ToString("F", CultureInfo.InvariantCulture));

            result.TryAdd(TransformationInfo.Properties.CentralPointX, transformationParam.Barycentre.X.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.CentralPointY, transformationParam.Barycentre.Y.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));

            return result;
        }

        protected IDictionary<string, string> CreateFeatureDictionary(IApprox1D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassAffine1D);
            // Parameters A to C are written without unit conversion.
            result.TryAdd(TransformationInfo.Properties.ParameterA, transformationParam.A.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ParameterB, transformationParam.B.ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.ParameterC, transformationParam.C.ToString("F", CultureInfo.InvariantCulture));

            result.TryAdd(TransformationInfo.Properties.CentralPointX, transformationParam.Barycentre.X.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.CentralPointY, transformationParam.Barycentre.Y.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));

            result.TryAdd(ProjectionInfo.Properties.NorthCoordType, Alrinor.Sprout.Data.LandXml.Conversion.ToString(transformationParam.HeightKind));

            return result;
        }

        protected IDictionary<string, string> CreateFeatureDictionary(IHelmert2D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassHelmert2D);
            result.TryAdd(TransformationInfo.Properties.RotationAngle, transformationParam.Rotation.ToRawAngleInUnit(AngularUnit).ToString("R", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.RotationOriginX, transformationParam.RotationOrigin.X.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.RotationOriginY, transformationParam.RotationOrigin.Y.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.TranslationX, transformationParam.Shift.X.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.TranslationY, transformationParam.Shift.Y.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.Scale, transformationParam.Scale.ToString("R", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.TransformationType, Alrinor.Sprout.Data.LandXml.Conversion.ToString(transformationParam.ModelKind));

            return result;
        }

        protected IDictionary<string, string> CreateFeatureDictionary(IHelmert3D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            result.TryAdd(ProjectionInfo.Properties.ProjectionClass, ProjectionInfo.Properties.ProjectionClassHelmert3D);
            result.TryAdd(TransformationInfo.Properties.RotationAngleX, transformationParam.Rotation.X.ToRawAngleInUnit(AngularUnit).ToString("R", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.RotationAngleY, transformationParam.Rotation.Y.ToRawAngleInUnit(AngularUnit).ToString("R", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.RotationAngleZ, transformationParam.Rotation.Z.ToRawAngleInUnit(AngularUnit).ToString("R", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.RotationOriginX, transformationParam.RotationOrigin.X.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.RotationOriginY, transformationParam.RotationOrigin.Y.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.RotationOriginZ, transformationParam.RotationOrigin.Z.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.TranslationX, transformationParam.Shift.X.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.TranslationY, transformationParam.Shift.Y.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.TranslationZ, transformationParam.Shift.Z.ToDistanceInUnit(LinearUnit).ToString("F", CultureInfo.InvariantCulture));
            result.TryAdd(TransformationInfo.Properties.Scale, transformationParam.Scale.ToString("R", CultureInfo.InvariantCulture));
            result.TryAdd(ProjectionInfo.Properties.NorthCoordType, Alrinor.Sprout.Data.LandXml.Conversion.ToString(transformationParam.HeightKind));
            result.TryAdd(TransformationInfo.Properties.TransformationType, Alrinor.Sprout.Data.LandXml.Conversion.ToString(transformationParam.ModelKind));

            return result;
        }

        /// <summary>
        /// Gets the feature dictionary.
        /// </summary>
        protected static IDictionary<string, string> CreateFeatureDictionary(IFeature feature, ShapeStyleFactory shapeStyleFactory)
        {
            // A missing feature or factory does not give null but a default style of black solid
            // stroke.
            if (feature == null || shapeStyleFactory == null)
            {
                var result = new Dictionary<string, string>();
                result.TryAdd(Styling.Properties.StrokeColor, Alrinor.Sprout.Data.LandXml.Conversion.ToString(Color.Black));
                result.TryAdd(Styling.Properties.StrokeStyle, Styling.Properties.StrokeStyles.SolidStroke);

                return result;
            }

            // Meshes get no style at all.
            if (feature.Shape is IMesh)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            var featureStyle = GetFeatureStyle(feature, shapeStyleFactory);
#endif
#if OTHER_DOMAIN_VERSION
            if (featureStyle == null)
            {
                return null;
            }
#endif

            var featureDictionary = new Dictionary<string, string>();
#if OTHER_DOMAIN_VERSION
            featureDictionary.TryAdd(Styling.Properties.StrokeColor, Alrinor.Sprout.Data.LandXml.Conversion.ToString(featureStyle.StrokeColor));
#endif
#if OTHER_DOMAIN_VERSION
            featureDictionary.TryAdd(Styling.Properties.StrokeStyle, Alrinor.Sprout.Data.LandXml.Conversion.ToStrokeStyle(featureStyle.StrokePattern));
#endif
            // The stroke thickness is expressed at 7200 DPI.
#if OTHER_DOMAIN_VERSION
            featureDictionary.TryAdd(Styling.Properties.StrokeThickness, featureStyle.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture));
#endif

            // Shapes with triangles always get a solid fill style. The flood color is added only
            // when the shading is not transparent.
            if (feature.Shape is IContainsTriangles)
            {
#if OTHER_DOMAIN_VERSION
                if (!featureStyle.ShadingColor.IsTransparent())
                {
                    featureDictionary.TryAdd(Styling.Properties.FloodColor, Alrinor.Sprout.Data.LandXml.Conversion.ToString(featureStyle.ShadingColor));
                }
#endif

                featureDictionary.TryAdd(Styling.Properties.AreaFillStyle, Styling.Properties.AreaFillStyles.Solid);

                return featureDictionary;
            }

            // Line shapes get only the stroke entries. Any other shape returns null.
            if (feature.Shape is IContainsLineSegments)
            {
                return featureDictionary;
            }

            return null;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Gets the feature style.
        /// </summary>
        protected static FeatureStyle GetFeatureStyle(IFeature feature, ShapeStyleFactory shapeStyleFactory)
        {
            if (feature == null || shapeStyleFactory == null)
            {
                return null;
            }

            // The query result is passed by ref as the factory requires. Its contents are not used
            // here.
            var query = default(ShapeStyleQueryResult);
#if OTHER_DOMAIN_VERSION
            return new FeatureStyle(shapeStyleFactory.GetShapeStyle(feature, ref query));
#endif
        }
#endif

        /// <summary>
        /// Begins export.
        /// </summary>
        protected ICatalogOperationUnit BeginExport(IPersistenceCatalog catalog)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException(nameof(catalog));
            }

            // The caller owns the returned operation unit.
            var operationUnit = catalog.BeginRead();
            CodeLookupTable = operationUnit.Get<CodeLookupTable>().FirstOrDefault();
            if (CodeLookupTable != null)
            {
                // The code table is synchronized before any code lookups run during the export.
                CodeLookupTable.Synchronize();
            }

            return operationUnit;
        }

        /// <summary>
        /// Contains the CG point value or not.
        /// </summary>
        protected bool ContainsCgPointValue(string oID)
        {
            // This scans every stored name, so its cost grows with the number of registered
            // points.
            return CgPoints.ContainsValue(oID);
        }

        /// <summary>
        /// Creates the feature dictionary.
        /// </summary>
        protected IDictionary<string, string> CreateFeatureDictionary(IPointInfo pointInfo)
        {
            if (pointInfo == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();
            // Each annotation is written only when it is not empty, so an empty dictionary is
            // possible.
            if (!string.IsNullOrEmpty(pointInfo.Annotation1))
            {
                result.TryAdd(PointInfo.Properties.Description, pointInfo.Annotation1);
            }

            if (!string.IsNullOrEmpty(pointInfo.Annotation2))
            {
                result.TryAdd(PointInfo.Properties.FeatureCode, pointInfo.Annotation2);
            }

            if (!string.IsNullOrEmpty(pointInfo.Annotation3))
            {
                result.TryAdd(PointInfo.Properties.RawEasting, pointInfo.Annotation3);
            }

            if (!string.IsNullOrEmpty(pointInfo.Annotation4))
            {
                result.TryAdd(PointInfo.Properties.RawNorthing, pointInfo.Annotation4);
            }

            return result;
        }

        /// <summary>
        /// Gets the application number.
        /// </summary>
        protected string GetApplicationNumber(IApplication application)
        {
            // An application gets its number on first request and keeps it afterwards. Numbers
            // come from the same counter as GetUniqueId, so they never collide with other unique
            // ids.
            return applicationNumbers.GetOrAdd(application, a => GetUniqueId());
        }

        /// <summary>
        /// Gets the CG point reference point. When only the highest point role is exported, it looks for the highest display point of the same abstract point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns>Returns the technical point to reference.</returns>
        protected ITechnicalPoint GetCgPointReference(ITechnicalPoint technicalPoint)
        {
            var abstractPoint = technicalPoint?.AbstractPoint;
            if (abstractPoint == null)
            {
                return technicalPoint;
            }

            // Points without a point id are never redirected.
            if (string.IsNullOrEmpty(technicalPoint.PointId()))
            {
                return technicalPoint;
            }

            var exportOptions = Options;
            if (!(exportOptions?.UseOnlyHighestPointRole ?? false))
            {
                return technicalPoint;
            }

            // The highest display point comes from the query cache. Without a cache, or when that
            // point is transient, the original point is kept.
            var exportTechnicalPoint = (QueryCache != null) ? QueryCache.AbstractPointToHighestDisplayTechnicalPoint[abstractPoint] : null;
            if (exportTechnicalPoint == null || exportTechnicalPoint.IsTransient())
            {
                return technicalPoint;
            }

            return exportTechnicalPoint;
        }

        /// <summary>
        /// Gets linework point attribute.
        /// </summary>
        protected string GetDisplayLinework(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint is Identifyable)
            {
                // The key is the technical point id, the same key PrepareDisplayLinework writes.
                if (CgPointsLinework.TryGetValue(technicalPoint.Id(), out var displayLinework))
                {
                    return displayLinework;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <returns></returns>
        protected string GetUniqueId()
        {
            // The counter is pre-incremented, so the first id is "1".
            return FastConvert.ToString(++uniqueId);
        }

        protected void PrepareDisplayLinework()
        {
            var queryCache = DataContext?.QueryCache;
            if (queryCache == null)
            {
                return;
            }

            var exportOptions = Options;
            var useOnlyHighestPointRole = exportOptions?.UseOnlyHighestPointRole ?? false;

            // When the project's feature coding settings match the built-in defaults, the
            // localized defaults are used instead, so the linework role names come out in the
            // user's language.
            var featureCodingSettings = FeatureCodingSettings.Default.Metadata.AreInterfaceEqual(FeatureCodingSettings.Default, DataContext.ProjectSettings.FeatureCodingSettings) ? FeatureCodingSettings.LocalizedDefaults : DataContext.ProjectSettings.FeatureCodingSettings;

            // Features are ordered by time and then by natural feature id. A point shared by
            // several features keeps the role from the last feature in this order, because
            // AddOrUpdate overwrites earlier entries.
#if OTHER_DOMAIN_VERSION
            foreach (var feature in DataContext
                .GetFiltered<FeatureEntity>(DataContext.QueryCache.LibraryAreas.Concat(DataContext.QueryCache.LibraryLines))
                .OrderBy(f => f.DateTime)
                .ThenBy(f => f.FeatureId, NaturalStringComparer.DefaultInstance))
            {
                // The list is materialized so its count and indexes are fixed for the loop. The
                // position p also feeds the one-based point number.
                var points = feature.QueryPoints().ToList();
                for (int p = 0; p < points.Count; p++)
                {
                    var technicalPoint = points[p] as ITechnicalPoint;
                    // Skipped points still use up their index, so the later point numbers keep
                    // matching their positions in the feature.
                    if (technicalPoint == null || technicalPoint.IsRawDataDeleted())
                    {
                        continue;
                    }

                    var pointNumber = p + 1;
                    var pointDisplayRole = Point3Extensions.LineworkRole(points[p], feature, pointNumber);
                    // On a closed curve the last point is skipped and the one before it gets the
                    // Close role. A closed feature of n points therefore marks point n-1 as Close
                    // and writes nothing for point n.
                    if (feature.Shape is ICurve curve && curve.IsClosed)
                    {
                        if (pointNumber == points.Count)
                        {
                            continue;
                        }

                        if (pointNumber == points.Count - 1)
                        {
                            pointDisplayRole = LineworksRole.Close;
                        }
                    }

                    // Only points with a real linework role are recorded. A point with no role has
                    // no entry, and GetDisplayLinework returns null for it.
                    if (pointDisplayRole == LineworksRole.None)
                    {
                        continue;
                    }

                    var displayLinework = featureCodingSettings.GetDisplayLineworksRole(pointDisplayRole);
                    CgPointsLinework.AddOrUpdate(technicalPoint.Id(), displayLinework);

                    // Without the highest point role option, the linework stays only on the point
                    // that belongs to the feature.
                    if (!useOnlyHighestPointRole || QueryCache == null)
                    {
                        continue;
                    }

                    // The role is copied to the highest display point of the same abstract point.
                    // GetCgPointReference redirects to that point, so the lookup finds the
                    // linework there too.
                    var displayTechnicalPoint = QueryCache.AbstractPointToHighestDisplayTechnicalPoint[technicalPoint.AbstractPoint];
                    if (displayTechnicalPoint == null || displayTechnicalPoint.IsTransient())
                    {
                        continue;
                    }

                    CgPointsLinework.AddOrUpdate(displayTechnicalPoint.Id(), displayLinework);
                }
            }
#endif
        }

        /// <summary>
        /// Tries to add CG point.
        /// </summary>
        protected bool TryAddCgPointReference(string technicalPointId, string cgPointName)
        {
            // The first name registered for a technical point id is kept, and later attempts
            // return false.
            return CgPoints.TryAdd<string, string>(technicalPointId, cgPointName);
        }

        /// <summary>
        /// Tries to get CG point.
        /// </summary>
        protected bool TryGetCgPointReference(ref ITechnicalPoint technicalPoint, out string cgPointUniqueId)
        {
            // The id is empty only when one of the early checks fails. When the final lookup
            // misses, TryGetValue sets it to null.
            cgPointUniqueId = string.Empty;
            if (technicalPoint?.AbstractPoint == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(technicalPoint.PointId()))
            {
                return false;
            }

            // The reference is replaced through ref, so the caller gets the point actually used
            // for the lookup, which may be the highest display point.
            technicalPoint = GetCgPointReference(technicalPoint);
            // Id() is only used on Identifyable points, so any other point reports no reference.
            if (!(technicalPoint is Identifyable))
            {
                return false;
            }

            return CgPoints.TryGetValue(technicalPoint.Id(), out cgPointUniqueId);
        }

        /// <summary>
        /// Gets the CG point names by technical point id.
        /// </summary>
        private Dictionary<string, string> CgPoints { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets the display linework by technical point id.
        /// </summary>
        private Dictionary<string, string> CgPointsLinework { get; } = new Dictionary<string, string>();

        protected IDictionary<string, string> CreateTraverseConfigFeatureDictionary(ITPSTraverseApplication tpsTraverseApplication)
        {
            if (tpsTraverseApplication == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(tpsTraverseApplication.Description))
            {
                result.TryAdd(TraverseInfo.Properties.Description, tpsTraverseApplication.Description);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(tpsTraverseApplication.Operator))
            {
                result.TryAdd(TraverseInfo.Properties.TraverseOperator, tpsTraverseApplication.Operator);
            }
#endif

            // A NaN azimuth means no value. The enabled flag is then written as false and the
            // azimuth is left out.
            if (!double.IsNaN(tpsTraverseApplication.StartAzimuth))
            {
                result.TryAdd(TraverseInfo.Properties.IsStartAzimuthEnabled, tpsTraverseApplication.UseStartAzimuth ? Constants.XmlBooleans.TRUE : Constants.XmlBooleans.FALSE);
                result.TryAdd(TraverseInfo.Properties.StartAzimuth, tpsTraverseApplication.StartAzimuth.ToAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                result.TryAdd(TraverseInfo.Properties.IsStartAzimuthEnabled, Constants.XmlBooleans.FALSE);
            }

            if (!double.IsNaN(tpsTraverseApplication.EndAzimuth))
            {
                result.TryAdd(TraverseInfo.Properties.IsEndAzimuthEnabled, tpsTraverseApplication.UseEndAzimuth ? Constants.XmlBooleans.TRUE : Constants.XmlBooleans.FALSE);
                result.TryAdd(TraverseInfo.Properties.EndAzimuth, tpsTraverseApplication.EndAzimuth.ToAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                result.TryAdd(TraverseInfo.Properties.IsEndAzimuthEnabled, Constants.XmlBooleans.FALSE);
            }

            // The adjustment methods are written only when parameters exist.
            if (tpsTraverseApplication.Parameter != null)
            {
                result.TryAdd(TraverseInfo.Properties.AdjustmentMethod, Alrinor.Sprout.Data.LandXml.Conversion.ToString(tpsTraverseApplication.Parameter.AdjustmentMethod));
                result.TryAdd(TraverseInfo.Properties.AngularAdjustmentMethod, Alrinor.Sprout.Data.LandXml.Conversion.ToString(tpsTraverseApplication.Parameter.AngleBalanceMethod));
                result.TryAdd(TraverseInfo.Properties.HeightAdjustmentMethod, Alrinor.Sprout.Data.LandXml.Conversion.ToString(tpsTraverseApplication.Parameter.HeightBalanceMethod));
                result.TryAdd(TraverseInfo.Properties.ApplyComputedScale, tpsTraverseApplication.Parameter.ApplyComputedScale ? Constants.XmlBooleans.TRUE : Constants.XmlBooleans.FALSE);
            }

            return result;
        }

        protected IDictionary<string, string> CreateTraverseControlPointFeatureDictionary(ITechnicalPoint technicalPoint, string role)
        {
            if (technicalPoint == null || string.IsNullOrEmpty(role))
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            // Only points already registered as CG points produce a dictionary. Any other point
            // gives null, so points must be registered before this is called.
            if (CgPoints.TryGetValue(technicalPoint.Id(), out var name))
            {
                result.TryAdd(TraverseInfo.Properties.Name, name);
                result.TryAdd(TraverseInfo.Properties.Role, role);

                var position = technicalPoint.Position;
                // Coordinates are written only for 3D coordinate systems with XY. The height is
                // added only when Z exists.
                if (position?.CRS != null &&
                    position.CRS.CoordinateSystem == CoordinateSystemKind.CoordinateSystem3D &&
                    position.HasXY())
                {
                    result.TryAdd(TraverseInfo.Properties.X, ((IPoint2)technicalPoint.Position).GetX().ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
                    result.TryAdd(TraverseInfo.Properties.Y, ((IPoint2)technicalPoint.Position).GetY().ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));

                    if (position.HasZ())
                    {
                        result.TryAdd(TraverseInfo.Properties.Height, ((IPoint3)technicalPoint.Position).GetZ().ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture));
                    }
                }

                return result;
            }

            return null;
        }

        protected IDictionary<string, string> CreateTraverseStationsFeatureDictionary(TPSTraverseApplication tpsTraverseApplication)
        {
            if (tpsTraverseApplication?.TraverseSetups == null)
            {
                return null;
            }

            var result = new Dictionary<string, string>();

            foreach (ITPSTraverseSetup traverseSetup in tpsTraverseApplication.TraverseSetups)
            {
                // Setups without a mapped TPS setup id are skipped. The key is the mapped id and
                // the value is the TPS setup reference name.
                if (TpsSetupIds.TryGetValue(traverseSetup.InstrumentSetup.Id(), out var dimId))
                {
                    result.TryAdd(dimId, TpsSetupRefName);
                }
            }

            return result;
        }

        #endregion Methods
    }
}
