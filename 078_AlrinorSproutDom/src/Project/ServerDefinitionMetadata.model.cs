using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Project
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ServerDefinitionMetadata : MetadataObject
    {
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        static ServerDefinitionMetadata()
        {
            ServerDefinitionMetadata.EqualsBuilder = new EqualsBuilder<IServerDefinition>()
            .Include(it => it.Hostname)
            .Include(it => it.StorageProvider)
            .Compile();
        }

        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public override System.Collections.Generic.IDictionary<String, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType
        {
            get
            {
                return typeof(ServerDefinition);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IServerDefinition);
            }
        }

        public static Boolean AreEqual(IServerDefinition a, IServerDefinition b)
        {
            return ServerDefinitionMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return ServerDefinitionMetadata.AreEqual(a as IServerDefinition, b as IServerDefinition);
        }

        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>
            {
                {"Hostname", new PropertyMetadata<IServerDefinition, String>("Hostname", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
                {"StorageProvider", new PropertyMetadata<IServerDefinition, String>("StorageProvider", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
            };
        }

        [NonSerialized]
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties =
            new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);

        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        private static readonly EqualsBuilder<IServerDefinition> EqualsBuilder;

        public ServerDefinitionMetadata()
            {
            }
    }
}
