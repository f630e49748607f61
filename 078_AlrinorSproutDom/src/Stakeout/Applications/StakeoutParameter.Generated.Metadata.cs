namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;

    /// <summary>
    /// PUBLIC CLASS METADATA StakeoutParameterMetadata provides meta information about the interface and xtendibility.
    /// </summary>
    /// 
    /// <remarks>
    /// This class uses equality based on value equality. To get a reference equality, see <see cref="DomainObject.AreSameObject"/>.
    /// </remarks>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class StakeoutParameterMetadata : MetadataObject
    {
        #region Private Variables
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties
            = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        #endregion Private Variables

        private static readonly EqualsBuilder<IStakeoutParameter> EqualsBuilder
            = new EqualsBuilder<IStakeoutParameter>().Compile();
    
        /// <summary>
        /// PUBLIC STakeoutParameter Properties Collection.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
        
    
        /// <summary>
        /// PUBLIC STakeoutParameter Dom Type.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(StakeoutParameter); }
        }
    
        /// <summary>
        /// PUBLIC STakeoutParameter Interface Type.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IStakeoutParameter); }
        }

        /// <summary>
        /// Compares two instances for value equality.
        /// </summary>
        public static bool AreEqual(IStakeoutParameter a, IStakeoutParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <summary>
        /// Compares two instances for value equality.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IStakeoutParameter, b as IStakeoutParameter);
        }
        
        
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();        
            return properties;
        }
    }
}
