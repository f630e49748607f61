namespace Alrinor.Sprout.Dom.Gnss {
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    
    /// <summary>
    /// You cannot change this generated <see cref="T:Alrinor.Sprout.Model.IMetadata">metadata</see>.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSAlmanacMetadata : MetadataObject {
        /// <summary>
        /// Defines the properties of the domain object
        /// </summary>
        private static Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties = 
            new Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Class responsible for comparison of <see cref="T:Alrinor.Sprout.Dom.Gnss.IGNSSAlmanac">GNSSAlmanacs</see>
        /// </summary>
        private static EqualsBuilder<IGNSSAlmanac> EqualsBuilder = new EqualsBuilder<IGNSSAlmanac>()
                    .Include(elem => elem.SvId)
                    .Include(elem => elem.WN)
                    .Include(elem => elem.Toa)
                    .Include(elem => elem.Health)
                    .Include(elem => elem.M0)
                    .Include(elem => elem.Eccentricity)
                    .Include(elem => elem.SqrtA)
                    .Include(elem => elem.Omega0)
                    .Include(elem => elem.OmegaDot)
                    .Include(elem => elem.ArgPerigee)
                    .Include(elem => elem.I0)
                    .Include(elem => elem.Af0)
                    .Include(elem => elem.Af1)
                .Compile();
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Gnss.GNSSAlmanacMetadata"/> class.
        /// </summary>
        public GNSSAlmanacMetadata() {
        }
        
        /// <summary>
        /// Gets a dictionary of all defined <see cref="P:Alrinor.Sprout.Dom.Gnss.GNSSAlmanacMetadata.Properties"/>.
        /// </summary>
        /// <value>Properties.</value>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        
        /// <summary>
        /// Gets the Type of the Dom object.
        /// </summary>
        /// <value>DomType.</value>
        public override System.Type DomType => typeof(GNSSAlmanac);
        
        /// <summary>
        /// Gets the Type of the Dom interface.
        /// </summary>
        /// <value>InterfaceType.</value>
        public override System.Type InterfaceType => typeof(IGNSSAlmanac);
        
        /// <summary>
        /// Checks the equality of two <see cref="T:Alrinor.Sprout.Dom.Gnss.IGNSSAlmanac">GNSSAlmanac interfaces</see>
        /// </summary>
        /// <param name="a">First <see cref="T:Alrinor.Sprout.Dom.Gnss.IGNSSAlmanac"/> to compare.</param>
        /// <param name="b">Second <see cref="T:Alrinor.Sprout.Dom.Gnss.IGNSSAlmanac"/> to compare.</param>
        /// <returns>true if a == b</returns>
        public static bool AreEqual(IGNSSAlmanac a, IGNSSAlmanac b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <summary>
        /// Compares two <see cref="T:Alrinor.Sprout.Dom.Gnss.IGNSSAlmanac">GNSSAlmanacs</see> for equality.
        /// </summary>
        /// <param name="a">First <see cref="T:Alrinor.Sprout.Dom.Gnss.IGNSSAlmanac"/> to compare.</param>
        /// <param name="b">Second <see cref="T:Alrinor.Sprout.Dom.Gnss.IGNSSAlmanac"/> to compare.</param>
        /// <returns>true if a == b</returns>
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual((a as IGNSSAlmanac), (b as IGNSSAlmanac));
        }
        
        /// <summary>
        /// Creates a dictionary with all <see cref="T:Alrinor.Sprout.Dom.Gnss.GNSSAlmanacMetadata">property meta</see> of this
        /// Type.
        /// </summary>
        /// <returns>Property meta data.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                { "SvId", new PropertyMetadata<IGNSSAlmanac,byte>(nameof(IGNSSAlmanac.SvId), null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
                { "WN", new PropertyMetadata<IGNSSAlmanac,ushort>(nameof(IGNSSAlmanac.WN), null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "Toa", new PropertyMetadata<IGNSSAlmanac,uint>(nameof(IGNSSAlmanac.Toa), null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
                { "Health", new PropertyMetadata<IGNSSAlmanac,ushort>(nameof(IGNSSAlmanac.Health), null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "M0", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.M0), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Eccentricity", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.Eccentricity), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "SqrtA", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.SqrtA), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Omega0", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.Omega0), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "OmegaDot", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.OmegaDot), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "ArgPerigee", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.ArgPerigee), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "I0", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.I0), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Af0", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.Af0), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Af1", new PropertyMetadata<IGNSSAlmanac,double>(nameof(IGNSSAlmanac.Af1), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            };
        }
    }
}
