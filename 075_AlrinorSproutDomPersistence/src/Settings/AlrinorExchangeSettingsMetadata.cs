#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AlrinorExchangeSettingsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static AlrinorExchangeSettingsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            var parameter = Expression.Parameter(typeof(IAlrinorExchangeSettings), "instance");

            EqualsBuilder = new EqualsBuilder<IAlrinorExchangeSettings>()
                .Include(Expression.Lambda<Func<IAlrinorExchangeSettings, String>>(Expression.Property(parameter, typeof(IAlrinorExchangeSettings).GetProperty("Username")), parameter))
                .Include(Expression.Lambda<Func<IAlrinorExchangeSettings, String>>(Expression.Property(parameter, typeof(IAlrinorExchangeSettings).GetProperty("EncryptedPassword")), parameter))
                .Include(Expression.Lambda<Func<IAlrinorExchangeSettings, Boolean>>(Expression.Property(parameter, typeof(IAlrinorExchangeSettings).GetProperty("RememberCredentials")), parameter))
                .Include(Expression.Lambda<Func<IAlrinorExchangeSettings, Boolean>>(Expression.Property(parameter, typeof(IAlrinorExchangeSettings).GetProperty("ConnectOnStartup")), parameter))
                .Compile();
        }

        private static EqualsBuilder<IAlrinorExchangeSettings> EqualsBuilder;

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.AlrinorExchangeSettings); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IAlrinorExchangeSettings); }
        }

        public static bool AreEqual(IAlrinorExchangeSettings a, IAlrinorExchangeSettings b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IAlrinorExchangeSettings, b as IAlrinorExchangeSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata> {
            { "Username", new PropertyMetadata<IAlrinorExchangeSettings, string>("Username", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
            { "EncryptedPassword", new PropertyMetadata<IAlrinorExchangeSettings, string>("EncryptedPassword", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
            { "RememberCredentials", new PropertyMetadata<IAlrinorExchangeSettings, bool>("RememberCredentials", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
            { "ConnectOnStartup", new PropertyMetadata<IAlrinorExchangeSettings, bool>("ConnectOnStartup", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
            };
        }
    }
}
