using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Project;
namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    public sealed class ProjectSettingsTemplateMetadata:Alrinor.Sprout.Model.MetadataObject
    {
        private static readonly Lazy<IDictionary<string,IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IProjectSettingsTemplate> EqualsBuilder;
        static ProjectSettingsTemplateMetadata()
        {
            properties=new Lazy<IDictionary<string,IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<IProjectSettingsTemplate>()
            .Include(target=>target.CodeTableName)
            .Include(target=>target.CoordinateSystemName)
            .Include(target=>target.ProjectMetadata)
            .Include(target=>target.ProjectSettings)
            .Include(target=>target.AdjustmentSettings)
            .Include(target=>target.TPSSettings)
            .Include(target=>target.GNSSSettings)
            .Include(target=>target.CogoSettings)
            .Include(target=>target.ContourSettings)
            .Include(target=>target.CutFillMapSettings)
            .Include(target=>target.MeshingSettings)
            .Include(target=>target.LevelSettings)
            .Include(target=>target.StakeoutSettings)
            .Include(target=>target.InfrastructureSettings)
            .Include(target=>target.ImagingSettings)
            .Compile();
        }
        public override IDictionary<string,IPropertyMetadata> Properties
        {
            get{ return properties.Value;}
        }
        public override Type DomType { get{return typeof(ProjectSettingsTemplate);}}
        public override Type InterfaceType { get{return typeof(IProjectSettingsTemplate);}}
        public static bool AreEqual(IProjectSettingsTemplate a, IProjectSettingsTemplate b)
        {
            return EqualsBuilder.AreInterfaceEqual(a,b); 
        }
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IProjectSettingsTemplate, b as IProjectSettingsTemplate);
        }
        private static Dictionary<string,IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string,IPropertyMetadata>{
                                                            { "CodeTableName", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,string>("CodeTableName", null,CheckedConstraints<string>.Empty,EnforcedConstraints<string>.Empty,false)},
                                                            { "CoordinateSystemName", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,string>("CoordinateSystemName", null,CheckedConstraints<string>.Empty,EnforcedConstraints<string>.Empty,false)},
                                                            { "ProjectMetadata", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,Alrinor.Sprout.Dom.Project.IProjectMetadata>("ProjectMetadata", null,CheckedConstraints<Alrinor.Sprout.Dom.Project.IProjectMetadata>.Empty,EnforcedConstraints<Alrinor.Sprout.Dom.Project.IProjectMetadata>.Empty,false)},
                                                            { "ProjectSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IProjectSettings>("ProjectSettings", null,CheckedConstraints<IProjectSettings>.Empty,EnforcedConstraints<IProjectSettings>.Empty,false)},
                                                            { "AdjustmentSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IAdjustmentSettings>("AdjustmentSettings", null,CheckedConstraints<IAdjustmentSettings>.Empty,EnforcedConstraints<IAdjustmentSettings>.Empty,false)},
                                                            { "TPSSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,ITPSSettings>("TPSSettings", null,CheckedConstraints<ITPSSettings>.Empty,EnforcedConstraints<ITPSSettings>.Empty,false)},
                                                            { "GNSSSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IGNSSSettings>("GNSSSettings", null,CheckedConstraints<IGNSSSettings>.Empty,EnforcedConstraints<IGNSSSettings>.Empty,false)},
                                                            { "CogoSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,ICogoSettings>("CogoSettings", null,CheckedConstraints<ICogoSettings>.Empty,EnforcedConstraints<ICogoSettings>.Empty,false)},
                                                            { "ContourSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IContourSettings>("ContourSettings", null,CheckedConstraints<IContourSettings>.Empty,EnforcedConstraints<IContourSettings>.Empty,false)},
                                                            { "CutFillMapSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,ICutFillMapSettings>("CutFillMapSettings", null,CheckedConstraints<ICutFillMapSettings>.Empty,EnforcedConstraints<ICutFillMapSettings>.Empty,false)},
                                                            { "MeshingSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IMeshingSettings>("MeshingSettings", null,CheckedConstraints<IMeshingSettings>.Empty,EnforcedConstraints<IMeshingSettings>.Empty,false)},
                                                            { "LevelSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,ILevelSettings>("LevelSettings", null,CheckedConstraints<ILevelSettings>.Empty,EnforcedConstraints<ILevelSettings>.Empty,false)},
                                                            { "StakeoutSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IStakeoutSettings>("StakeoutSettings", null,CheckedConstraints<IStakeoutSettings>.Empty,EnforcedConstraints<IStakeoutSettings>.Empty,false)},
                                                            { "InfrastructureSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IInfrastructureSettings>("InfrastructureSettings", null,CheckedConstraints<IInfrastructureSettings>.Empty,EnforcedConstraints<IInfrastructureSettings>.Empty,false)},
                                                            { "ImagingSettings", new PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IProjectSettingsTemplate,IImagingSettings>("ImagingSettings", null,CheckedConstraints<IImagingSettings>.Empty,EnforcedConstraints<IImagingSettings>.Empty,false)}};
        }
	}
}
