using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using DateTime = System.DateTime;

namespace Alrinor.Sprout.Dom.Data
{
	
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class LandXmlImportOptionsMetadata : MetadataObject
	{

		static LandXmlImportOptionsMetadata()
		{
			properties = new Lazy<IDictionary<string,IPropertyMetadata>>(CreateProperties);
		}
		
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}
		
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		
		public override Type DomType { get { return typeof(LandXmlImportOptions); } }
		
		public override Type InterfaceType { get { return typeof(ILandXmlImportOptions); } }
		
		private static EqualsBuilder<ILandXmlImportOptions> EqualsBuilder = 
			new EqualsBuilder<ILandXmlImportOptions>()
			.Include(o => o.DataFilterKind)
			.Include(o => o.StartDateTime)
			.Include(o => o.EndDateTime)
			.Compile();
		
		public static bool AreEqual(ILandXmlImportOptions a, ILandXmlImportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		public override bool AreInterfaceEqual(
			object a, 
			object b)
		{
			return AreEqual(a as ILandXmlImportOptions, b as ILandXmlImportOptions);
		}
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{
					"DataFilterKind",
					new PropertyMetadata<ILandXmlImportOptions, DataFilterKind>(
				    	"DataFilterKind", 
				    	(MeasureBase)null, 
				    	CheckedConstraints<DataFilterKind>.Empty, 
				    	EnforcedConstraints<DataFilterKind>.Empty, 
				    	false)
				},
				{
					"StartDateTime",
					new PropertyMetadata<ILandXmlImportOptions, DateTime>(
				    	"StartDateTime", 
				    	new global::Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), 
				    	CheckedConstraints<DateTime>.Empty, 
				    	EnforcedConstraints<DateTime>.Empty, 
				    	false)
				},
				{
					"EndDateTime",
					new PropertyMetadata<ILandXmlImportOptions, DateTime>(
				    	"EndDateTime", 
				    	new global::Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), 
				    	CheckedConstraints<DateTime>.Empty, 
				    	EnforcedConstraints<DateTime>.Empty, 
				    	false)
				},
			};
		}

	}
	
}
