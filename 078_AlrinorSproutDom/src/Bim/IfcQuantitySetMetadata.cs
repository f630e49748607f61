namespace Alrinor.Sprout.Dom.Bim
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    ///<summary>
    ///Sprout extension for Metadata based on Express Schema IFC and defined entity IfcQuantitySet
    ///</summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class IfcQuantitySetMetadata : MetadataObject
    {
        #region Private Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IIfcQuantitySet> EqualsBuilder;

        #endregion

        #region Type Handling

        #region Constructors

        static IfcQuantitySetMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<IIfcQuantitySet>()
                .Include(q => q.Quantities)
                .Compile();
        }

        #endregion

        #region Public Virtual Properties

        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override System.Type DomType => typeof(IfcQuantitySet);

        public override System.Type InterfaceType => typeof(IIfcQuantitySet);

        #endregion

        #region Public Static Methods

        ///<summary>
        /// Validates whether the provided instances are equal
        ///</summary>
        ///<returns><c>true</c> if provided instances are equal, otherwise <c>false</c>.</returns>
        ///<param name="a">The instance to compare against b.</param>
        ///<param name="b">The instance to compare against a.</param>
        public static bool AreEqual(IIfcQuantitySet a, IIfcQuantitySet b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                if (IfcRootMetadata.AreEqual(a, b))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Public Virtual Methods

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type and exactly the same type of the current object.
        /// </summary>
        /// <param name="a">An object to compare with this object.</param>
        /// <param name="b">An object to compare with this object.</param>
        /// <returns><c>true</c> if the <paramref name="a" /> parameter equals the <paramref name="b" /> parameter; otherwise, <c>false</c>.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IIfcQuantitySet, b as IIfcQuantitySet);
        }

        #endregion

        #endregion

        #region Metadata Definition

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(
                typeof(IfcRootMetadata)
            ))
            {
                { nameof(IIfcQuantitySet.Quantities), new PropertyMetadata<IIfcQuantitySet, List<IIfcQuantity>>(nameof(IIfcQuantitySet.Quantities), null, CheckedConstraints<List<IIfcQuantity>>.Empty, EnforcedConstraints<List<IIfcQuantity>>.Empty, false) }
            };
        }

        #endregion

    }
}
