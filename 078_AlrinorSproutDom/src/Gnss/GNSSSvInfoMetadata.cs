/*
 * Describes GNSSSvInfo for code that works through metadata: it names the domain class and the
 * interface, offers an equality test that reads SvAvailableCount, SvUsedCount and EphemerisUsed
 * through IGNSSSvInfo, and exposes a dictionary of property descriptors keyed by name. The static
 * constructor compiles the comparer and sets up a Lazy that builds the dictionary on first access.
 * Both are static, so every metadata instance shares them.
 */
namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    
    /// <summary>
    /// meta object for Alrinor.Sprout.Dom.Gnss.GNSSSvInfo
    /// </summary>
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSSvInfoMetadata
        : MetadataObject
    {
        /// <summary>
        /// Accessor to the List of interface property meta objects for Alrinor.Sprout.Dom.Gnss.GNSSSvInfo
        ///  </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            // The first read runs CreateProperties, and later reads from any instance get the same
            // dictionary; a Lazy built from a factory alone uses thread-safe mode, so concurrent
            // first reads still build it once.
            get { return properties.Value; }
        }
        
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        /// <summary>
        /// The domain class associated with this meta object.
        ///  </summary>
        public override Type DomType
        {
            get { return typeof(GNSSSvInfo); }
        }
        
        /// <summary>
        /// The interface type associated with this meta object.
        ///  </summary>
        public override Type InterfaceType
        {
            get { return typeof(IGNSSSvInfo); }
        }
        
        /// <summary>
        /// Compares two objects of type IGNSSSvInfo.
        /// </summary>
        public static bool AreEqual(IGNSSSvInfo a, IGNSSSvInfo b)
        {
            // GNSSSvInfo.Equals(IGNSSSvInfo) passes its comparison to this method, and it accepts
            // any class that implements the interface.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <summary>
        /// Compares two objects of type IGNSSSvInfo.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // Arguments that do not implement IGNSSSvInfo reach AreEqual as null through the as
            // casts.
            return AreEqual(a as IGNSSSvInfo, b as IGNSSSvInfo);
        }
        
        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            // Each key repeats the name passed to its PropertyMetadata, so renaming a property
            // means changing both strings. Every entry has no measure and empty checked and
            // enforced constraints, so this metadata places no limits on the values.
            return new Dictionary<string, IPropertyMetadata>
            {
                { 
                    "SvAvailableCount",
                    new PropertyMetadata<IGNSSSvInfo, int>(
                        "SvAvailableCount",
                        (MeasureBase) null,
                        CheckedConstraints<int>.Empty,
                        EnforcedConstraints<int>.Empty,
                        false)
                },
                { 
                    "SvUsedCount",
                    new PropertyMetadata<IGNSSSvInfo, int>(
                        "SvUsedCount",
                        (MeasureBase) null,
                        CheckedConstraints<int>.Empty,
                        EnforcedConstraints<int>.Empty,
                        false)
                },
                { 
                    "EphemerisUsed",
                    new PropertyMetadata<IGNSSSvInfo, EphemerisKind>(
                        "EphemerisUsed",
                        (MeasureBase) null,
                        CheckedConstraints<EphemerisKind>.Empty,
                        EnforcedConstraints<EphemerisKind>.Empty,
                        false)
                }
            };
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public GNSSSvInfoMetadata()
        {
        }
        
        static GNSSSvInfoMetadata()
        {
            // Getters are looked up by compiler name, so a property rename that is not carried
            // over here makes GetMethod return null and makes initialization of this class fail.
            var val = Expression.Parameter(typeof(IGNSSSvInfo), "val");
            EqualsBuilder = new EqualsBuilder<IGNSSSvInfo>()
                .Include(Expression.Lambda<Func<IGNSSSvInfo, int>>(
                    Expression.Property(val, typeof(IGNSSSvInfo).GetMethod("get_SvAvailableCount")), 
                    val))
                .Include(Expression.Lambda<Func<IGNSSSvInfo, int>>(
                    Expression.Property(val, typeof(IGNSSSvInfo).GetMethod("get_SvUsedCount")), 
                    val))
                .Include(Expression.Lambda<Func<IGNSSSvInfo, EphemerisKind>>(
                    Expression.Property(val, typeof(IGNSSSvInfo).GetMethod("get_EphemerisUsed")), 
                    val))
                .Compile();
            // Only the factory is stored here; CreateProperties does not run until Properties is
            // first read.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
        
        static EqualsBuilder<IGNSSSvInfo> EqualsBuilder;
    }
}
