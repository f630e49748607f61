#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Persistence.Settings
{
using System;
using System.Collections.Generic;
using System.Linq.Expressions;


using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class SmartNetSettingsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType { get { return typeof(SmartNetSettings); } }

        public override Type InterfaceType { get { return typeof(ISmartNetSettings); } }

        private static readonly EqualsBuilder<ISmartNetSettings> EqualsBuilder = new EqualsBuilder<ISmartNetSettings>()
            .Include(_ => _.Name)
            .Include(_ => _.Username)
            .Include(_ => _.EncryptedPassword)
            .Include(_ => _.UpdateRequired)
            .Include(_ => _.ServiceUri)
            .Compile();

        public static bool AreEqual(ISmartNetSettings a, ISmartNetSettings b)
        {
	      return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
	        return AreEqual(a as ISmartNetSettings, b as ISmartNetSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
				{
					"Name",
					new PropertyMetadata<ISmartNetSettings, string>(
						"Name",
						null,
						CheckedConstraints<string>.Empty,
						EnforcedConstraints<string>.Empty,
						false)
				},				{
					"Username",
					new PropertyMetadata<ISmartNetSettings, string>(
						"Username",
						null,
						CheckedConstraints<string>.Empty,
						EnforcedConstraints<string>.Empty,
						false)
				},				{
					"EncryptedPassword",
					new PropertyMetadata<ISmartNetSettings, string>(
						"EncryptedPassword",
						null,
						CheckedConstraints<string>.Empty,
						EnforcedConstraints<string>.Empty,
						false)
				},				{
					"UpdateRequired",
					new PropertyMetadata<ISmartNetSettings, bool>(
						"UpdateRequired",
						null,
						CheckedConstraints<bool>.Empty,
						EnforcedConstraints<bool>.Empty,
						false)
				},				{
					"ServiceUri",
					new PropertyMetadata<ISmartNetSettings, string>(
						"ServiceUri",
						null,
						CheckedConstraints<string>.Empty,
						EnforcedConstraints<string>.Empty,
						false)
				},            };
        }
		
    }
}
#pragma warning restore 1591
