namespace Alrinor.Sprout.Dom.Data
{
	using System;
	using System.CodeDom.Compiler;
	using System.Linq.Expressions;
	using System.Collections.Generic;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Utility;
	
	
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class IfcImportOptionsMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IIfcImportOptions> EqualsBuilder;

		static IfcImportOptionsMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IIfcImportOptions>()
				.Include(d => d.ImportIfcSharedBldgServiceElements)
				.Include(d => d.ImportIfcSharedComponentElements)
				.Include(d => d.ImportIfcSharedBldgElements)
				.Include(d => d.ImportIfcSharedMgmtElements)
				.Include(d => d.ImportIfcSharedFacilitiesElements)
				.Include(d => d.ImportIfcHvacDomain)
				.Include(d => d.ImportIfcElectricalDomain)
				.Include(d => d.ImportIfcArchitectureDomain)
				.Include(d => d.ImportIfcConstructionMgmtDomain)
				.Include(d => d.ImportIfcBuildingControlsDomain)
				.Include(d => d.ImportIfcPlumbingFireProtectionDomain)
				.Include(d => d.ImportIfcStructuralElementsDomain)
				.Include(d => d.ImportIfcStructuralAnalysisDomain)
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
		
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{ 
				return properties.Value;
			}
		}

		public override Type DomType
		{
			get { return typeof(IfcImportOptions); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IIfcImportOptions); }
		}

		public static bool AreEqual(IIfcImportOptions a, IIfcImportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IIfcImportOptions, b as IIfcImportOptions);
		}
	
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>{
				{ "ImportIfcSharedBldgServiceElements", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcSharedBldgServiceElements", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcSharedComponentElements", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcSharedComponentElements", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcSharedBldgElements", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcSharedBldgElements", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcSharedMgmtElements", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcSharedMgmtElements", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcSharedFacilitiesElements", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcSharedFacilitiesElements", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcHvacDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcHvacDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcElectricalDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcElectricalDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcArchitectureDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcArchitectureDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcConstructionMgmtDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcConstructionMgmtDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcBuildingControlsDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcBuildingControlsDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcPlumbingFireProtectionDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcPlumbingFireProtectionDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcStructuralElementsDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcStructuralElementsDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "ImportIfcStructuralAnalysisDomain", new PropertyMetadata<IIfcImportOptions, bool>("ImportIfcStructuralAnalysisDomain", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
			};
		}
	}
}
