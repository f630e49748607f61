using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;

using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    
    public sealed class CADConversionSettingsMetadata : Alrinor.Sprout.Model.MetadataObject
    {
        static CADConversionSettingsMetadata()
        {
            properties = new Lazy<IDictionary<String, Alrinor.Sprout.Model.IPropertyMetadata>>(() => CreateProperties());
            EqualsBuilder = new EqualsBuilder<ICADConversionSettings>()
                .Include((ICADConversionSettings it) => it.DefaultPointRole)
			.Include(it => it.PointNamingScheme)
			.Include(it => it.LineNamingScheme)
			.Include(it => it.AreaNamingScheme)
			.Include(it => it.SurfaceNamingScheme)
			.Include(it => it.AlignmentNamingScheme)
			.Include(it => it.RoadNamingScheme)
			.Include(it => it.PointNameTemplate)
			.Include(it => it.LineNameTemplate)
			.Include(it => it.AreaNameTemplate)
			.Include(it => it.SurfaceNameTemplate)
			.Include(it => it.AlignmentNameTemplate)
			.Include(it => it.UseAlignmentNameTemplate)
			.Include(it => it.RoadNameTemplate)
			.Include(it => it.UseRoadNameTemplate)
			.Include(it => it.StringLineNameTemplate)
			.Include(it => it.UseStringLineNameTemplate)
			.Include(it => it.UseDefaultHeight)
			.Include(it => it.ConvertClosedLineToArea)
			.Include(it => it.UseHeightToExclude)
			.Include(it => it.DefaultHeight)
			.Include(it => it.HeightToExclude)
			.Include(it => it.PointLayer)
			.Include(it => it.LineLayer)
			.Include(it => it.AreaLayer)
			.Include(it => it.SurfaceLayer)
			.Include(it => it.AlignmentLayer)
			.Include(it => it.StringLineLayer)
			.Include(it => it.PointCode)
			.Include(it => it.PointCodeInformation)
			.Include(it => it.PointCodeAnnotation1)
			.Include(it => it.PointCodeAnnotation2)
			.Include(it => it.PointCodeAnnotation3)
			.Include(it => it.PointCodeAnnotation4)
			.Include(it => it.LineCode)
			.Include(it => it.AreaCode)
			.Include(it => it.AlignmentCode)
            .Compile();
        }
        static Lazy<IDictionary<String, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        static EqualsBuilder<ICADConversionSettings> EqualsBuilder;
        
        public override IDictionary<String, Alrinor.Sprout.Model.IPropertyMetadata> Properties
        { get => properties.Value; }
        public override Type DomType
        { get => typeof(Alrinor.Sprout.Dom.Persistence.Settings.CADConversionSettings); }
        public override Type InterfaceType
        { get => typeof(Alrinor.Sprout.Dom.Persistence.Settings.ICADConversionSettings); }
        // ReSharper disable once UnusedMember.Global
        public static bool AreEqual(ICADConversionSettings a, ICADConversionSettings b)
        { return EqualsBuilder.AreInterfaceEqual(a, b); }
        // ReSharper disable once UnusedMember.Global
        public override bool AreInterfaceEqual(object a, object b)
        { return CADConversionSettingsMetadata.AreEqual(a as ICADConversionSettings, b as ICADConversionSettings); }
        
        static Dictionary<String, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            var retval = new Dictionary<String, Alrinor.Sprout.Model.IPropertyMetadata>();
            retval.Add("DefaultPointRole", new PropertyMetadata<ICADConversionSettings, PointRole>(@"DefaultPointRole", null, CheckedConstraints<PointRole>.Empty, EnforcedConstraints<PointRole>.Empty, false));
            retval.Add("PointNamingScheme", new PropertyMetadata<ICADConversionSettings, CADConversionSettings.ConversionNamingScheme>(@"PointNamingScheme", null, CheckedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, EnforcedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, false));
            retval.Add("LineNamingScheme", new PropertyMetadata<ICADConversionSettings, CADConversionSettings.ConversionNamingScheme>(@"LineNamingScheme", null, CheckedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, EnforcedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, false));
            retval.Add("AreaNamingScheme", new PropertyMetadata<ICADConversionSettings, CADConversionSettings.ConversionNamingScheme>(@"AreaNamingScheme", null, CheckedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, EnforcedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, false));
            retval.Add("SurfaceNamingScheme", new PropertyMetadata<ICADConversionSettings, CADConversionSettings.ConversionNamingScheme>(@"SurfaceNamingScheme", null, CheckedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, EnforcedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, false));
            retval.Add("AlignmentNamingScheme", new PropertyMetadata<ICADConversionSettings, CADConversionSettings.ConversionNamingScheme>(@"AlignmentNamingScheme", null, CheckedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, EnforcedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, false));
            retval.Add("RoadNamingScheme", new PropertyMetadata<ICADConversionSettings, CADConversionSettings.ConversionNamingScheme>(@"RoadNamingScheme", null, CheckedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, EnforcedConstraints<CADConversionSettings.ConversionNamingScheme>.Empty, false));
            retval.Add("PointNameTemplate", new PropertyMetadata<ICADConversionSettings, String>(@"PointNameTemplate", null, new CheckedConstraints<String>(new ICheckableConstraint<String>[]{new NotNullConstraint()}), EnforcedConstraints<String>.Empty, false));
            retval.Add("LineNameTemplate", new PropertyMetadata<ICADConversionSettings, String>(@"LineNameTemplate", null, new CheckedConstraints<String>(new ICheckableConstraint<String>[]{new NotNullConstraint()}), EnforcedConstraints<String>.Empty, false));
            retval.Add("AreaNameTemplate", new PropertyMetadata<ICADConversionSettings, String>(@"AreaNameTemplate", null, new CheckedConstraints<String>(new ICheckableConstraint<String>[]{new NotNullConstraint()}), EnforcedConstraints<String>.Empty, false));
            retval.Add("SurfaceNameTemplate", new PropertyMetadata<ICADConversionSettings, String>(@"SurfaceNameTemplate", null, new CheckedConstraints<String>(new ICheckableConstraint<String>[]{new NotNullConstraint()}), EnforcedConstraints<String>.Empty, false));
            retval.Add("AlignmentNameTemplate", new PropertyMetadata<ICADConversionSettings, String>(@"AlignmentNameTemplate", null, new CheckedConstraints<String>(new ICheckableConstraint<String>[]{new NotNullConstraint()}), EnforcedConstraints<String>.Empty, false));
            retval.Add("UseAlignmentNameTemplate", new PropertyMetadata<ICADConversionSettings, Boolean>(@"UseAlignmentNameTemplate", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
            retval.Add("RoadNameTemplate", new PropertyMetadata<ICADConversionSettings, String>(@"RoadNameTemplate", null, new CheckedConstraints<String>(new ICheckableConstraint<String>[]{new NotNullConstraint()}), EnforcedConstraints<String>.Empty, false));
            retval.Add("UseRoadNameTemplate", new PropertyMetadata<ICADConversionSettings, Boolean>(@"UseRoadNameTemplate", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
            retval.Add("StringLineNameTemplate", new PropertyMetadata<ICADConversionSettings, String>(@"StringLineNameTemplate", null, new CheckedConstraints<String>(new ICheckableConstraint<String>[]{new NotNullConstraint()}), EnforcedConstraints<String>.Empty, false));
            retval.Add("UseStringLineNameTemplate", new PropertyMetadata<ICADConversionSettings, Boolean>(@"UseStringLineNameTemplate", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
            retval.Add("UseDefaultHeight", new PropertyMetadata<ICADConversionSettings, Boolean>(@"UseDefaultHeight", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
            retval.Add("ConvertClosedLineToArea", new PropertyMetadata<ICADConversionSettings, Boolean>(@"ConvertClosedLineToArea", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
            retval.Add("UseHeightToExclude", new PropertyMetadata<ICADConversionSettings, Boolean>(@"UseHeightToExclude", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
            retval.Add("DefaultHeight", new PropertyMetadata<ICADConversionSettings, double>(@"DefaultHeight", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            retval.Add("HeightToExclude", new PropertyMetadata<ICADConversionSettings, double>(@"HeightToExclude", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            retval.Add("PointLayer", new PropertyMetadata<ICADConversionSettings, string>(@"PointLayer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            retval.Add("LineLayer", new PropertyMetadata<ICADConversionSettings, string>(@"LineLayer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            retval.Add("AreaLayer", new PropertyMetadata<ICADConversionSettings, string>(@"AreaLayer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            retval.Add("SurfaceLayer", new PropertyMetadata<ICADConversionSettings, string>(@"SurfaceLayer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            retval.Add("AlignmentLayer", new PropertyMetadata<ICADConversionSettings, string>(@"AlignmentLayer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            retval.Add("StringLineLayer", new PropertyMetadata<ICADConversionSettings, string>(@"StringLineLayer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            retval.Add("PointCode", new PropertyMetadata<ICADConversionSettings, String>(@"PointCode", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("PointCodeInformation", new PropertyMetadata<ICADConversionSettings, String>(@"PointCodeInformation", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("PointCodeAnnotation1", new PropertyMetadata<ICADConversionSettings, String>(@"PointCodeAnnotation1", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("PointCodeAnnotation2", new PropertyMetadata<ICADConversionSettings, String>(@"PointCodeAnnotation2", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("PointCodeAnnotation3", new PropertyMetadata<ICADConversionSettings, String>(@"PointCodeAnnotation3", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("PointCodeAnnotation4", new PropertyMetadata<ICADConversionSettings, String>(@"PointCodeAnnotation4", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("LineCode", new PropertyMetadata<ICADConversionSettings, String>(@"LineCode", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("AreaCode", new PropertyMetadata<ICADConversionSettings, String>(@"AreaCode", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("AlignmentCode", new PropertyMetadata<ICADConversionSettings, String>(@"AlignmentCode", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            retval.Add("PointCodeAttributes", new PropertyMetadata<ICADConversionSettings, IDictionary<String, Object>>(@"PointCodeAttributes", null, CheckedConstraints<IDictionary<String, Object>>.Empty, EnforcedConstraints<IDictionary<String, Object>>.Empty, false));
            retval.Add("LineCodeAttributes", new PropertyMetadata<ICADConversionSettings, IDictionary<String, Object>>(@"LineCodeAttributes", null, CheckedConstraints<IDictionary<String, Object>>.Empty, EnforcedConstraints<IDictionary<String, Object>>.Empty, false));
            retval.Add("AreaCodeAttributes", new PropertyMetadata<ICADConversionSettings, IDictionary<String, Object>>(@"AreaCodeAttributes", null, CheckedConstraints<IDictionary<String, Object>>.Empty, EnforcedConstraints<IDictionary<String, Object>>.Empty, false));
            retval.Add("AlignmentCodeAttributes", new PropertyMetadata<ICADConversionSettings, IDictionary<String, Object>>(@"AlignmentCodeAttributes", null, CheckedConstraints<IDictionary<String, Object>>.Empty, EnforcedConstraints<IDictionary<String, Object>>.Empty, false));
            return retval;
        }
    }
}
