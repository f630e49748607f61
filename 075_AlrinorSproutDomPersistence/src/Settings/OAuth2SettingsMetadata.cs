using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class OAuth2SettingsMetadata : MetadataObject {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc />
        public override Type DomType => typeof (OAuth2Settings);

        /// <inheritdoc />
        public override Type InterfaceType => typeof (IOAuth2Settings);


        static OAuth2SettingsMetadata() {
                    properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
                    EqualsBuilder = new EqualsBuilder<IOAuth2Settings>()
                        .Include(a => a.AccessToken)
        .Include(a => a.RefreshToken)
        .Include(a => a.Issued)
                        .Include(a => a.ExpiresIn)
                        .Compile();
                }
        
                private static readonly EqualsBuilder<IOAuth2Settings> EqualsBuilder;

        public static bool AreEqual(IOAuth2Settings a, IOAuth2Settings b) {
                    return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b) { return AreEqual(a as IOAuth2Settings, b as IOAuth2Settings); }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>() {
                    {
            "AccessToken", new PropertyMetadata<IOAuth2Settings, string>(
            "AccessToken",
            null,
            CheckedConstraints<string>.Empty,
            EnforcedConstraints<string>.Empty,
            false)},
            {
            "RefreshToken", new PropertyMetadata<IOAuth2Settings, string>(
            "RefreshToken",
            null,
            CheckedConstraints<string>.Empty,
            EnforcedConstraints<string>.Empty,
            false)},
            {
            "Issued", new PropertyMetadata<IOAuth2Settings, System.DateTime>(
            "Issued",
        new Alrinor.Sprout.Model.Measures.DateTime(default(Alrinor.Sprout.Model.Measures.DateTimeFormat)),
            CheckedConstraints<System.DateTime>.Empty,
            EnforcedConstraints<System.DateTime>.Empty,
            false)},
            {
            "ExpiresIn", new PropertyMetadata<IOAuth2Settings, long>(
            "ExpiresIn",
            null,
            CheckedConstraints<long>.Empty,
            EnforcedConstraints<long>.Empty,
            false)},    };
        }
    }
}
