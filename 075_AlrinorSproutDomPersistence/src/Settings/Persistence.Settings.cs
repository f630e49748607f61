namespace Alrinor.Sprout.Dom.Persistence.Settings {
	using System;
	using System.Collections.Generic;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Utility;

	/// <remarks>
	/// This class is automatically generated.
	/// Do not, repeat, do NOT modify it manually.
	/// </remarks>
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class ReportSettingsMetadata : MetadataObject {
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IReportSettings> EqualsBuilder;
		
		static ReportSettingsMetadata() {
			EqualsBuilder = new EqualsBuilder<IReportSettings>()
				.Include(a => a.ReportHeader);
			
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
		
		/// <summary>
		/// Gets the properties of this type.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties {
			get {return properties.Value;}
		}
		
		/// <summary>
		/// Gets the Type associated with DomModel.
		/// </summary>
		public override Type DomType {get {return typeof(ReportSettings);}}
		
		/// <summary>
		/// Gets the Type associated with ModelContract.
		/// </summary>
		public override Type InterfaceType {get {return typeof(IReportSettings);}}
		
		/// <summary>
		/// Unpacks the specified object and compares it to another using an EqualsBuilder implementation
		/// defined by metadata.	See <see cref="EqualsBuilder{T}"/> for more details about 
		/// specific inclusion and exclusion rules for each type.
		/// </summary>
		public static bool AreEqual(IReportSettings a, IReportSettings b) {
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		/// <summary>
		/// Unpacks the specified object and compares it to another using an EqualsBuilder implementation
		/// defined by metadata.	See <see cref="EqualsBuilder{T}"/> for more details about 
		/// specific inclusion and exclusion rules for each type.
		/// </summary>
		public override bool AreInterfaceEqual(object a, object b) {
			return AreEqual(a as IReportSettings, b as IReportSettings);
		}
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties() {
			return new Dictionary<string, IPropertyMetadata> {
				{"ReportHeader", new PropertyMetadata<IReportSettings, String>(
					"ReportHeader", null, 
					CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
			};
		}
	}
}
