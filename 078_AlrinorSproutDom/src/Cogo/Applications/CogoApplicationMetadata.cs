using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// Defines a read-only metadata realization for the <see cref="ICogoApplication"/> interface.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.Serializable]
    public sealed class CogoApplicationMetadata : Alrinor.Sprout.Model.MetadataObject
    {
        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        /// <summary>
        /// Gets the available property metadata.
        /// </summary>
        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the type handled by this metadata provider.
        /// </summary>
        public override System.Type DomType
        {
            get { return typeof(Alrinor.Sprout.Dom.Cogo.Applications.CogoApplication); }
        }

        /// <summary>
        /// Gets the interface type handled by this metadata provider.
        /// </summary>
        public override System.Type InterfaceType
        {
            get { return typeof(Alrinor.Sprout.Dom.Cogo.Applications.ICogoApplication); }
        }

        private static EqualsBuilder<ICogoApplication> EqualsBuilder = CreateEqualsBuilder();

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        public static bool AreEqual(ICogoApplication a, ICogoApplication b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && ApplicationMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoApplication, b as ICogoApplication);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] {
                typeof(IApplication) }) )
            {
                { "ApplicationSource", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoApplication, Alrinor.Sprout.Dom.Cogo.Applications.CogoApplicationSource>("ApplicationSource", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.CogoApplicationSource>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.CogoApplicationSource>.Empty, false) },
                { "Parameter", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoApplication, Alrinor.Sprout.Dom.Cogo.Applications.ICogoParameter>("Parameter", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.ICogoParameter>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.ICogoParameter>.Empty, false) },
                { "Results", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoApplication, System.Collections.Generic.List<Alrinor.Sprout.Dom.Cogo.Applications.ICogoResult>>("Results", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.Cogo.Applications.ICogoResult>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.Cogo.Applications.ICogoResult>>.Empty, false) }
            };
        }

        private static EqualsBuilder<ICogoApplication> CreateEqualsBuilder()
        {
            var result = new EqualsBuilder<ICogoApplication>()
                .Include(a => a.ApplicationSource)
                .Include(a => a.Parameter);

            return result.Compile();
        }

    }
}
