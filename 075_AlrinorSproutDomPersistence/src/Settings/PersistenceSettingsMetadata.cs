#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System; 
    using System.Collections;
    using System.Collections.Generic;
    using Model;
    

    using Alrinor.Sprout.Utility;

[Serializable]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class PersistenceSettingsMetadata : MetadataObject
{
    static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    static readonly EqualsBuilder<IPersistenceSettings> EqualsBuilder;


	static PersistenceSettingsMetadata()
	{
        EqualsBuilder = new EqualsBuilder<IPersistenceSettings>().Compile();	}
    
    #region MetadataObject overrides
    
    public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

    public override Type DomType { get { return typeof(PersistenceSettings); } }

    public override Type InterfaceType { get { return typeof(IPersistenceSettings); } }
    
	#endregion MetadataObject overrides

	#region Equals overloads

    public static bool AreEqual( IPersistenceSettings a, IPersistenceSettings b)
    {
        return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
        return AreEqual(a as IPersistenceSettings, b as IPersistenceSettings);
    }

    #endregion Equals overloads
    

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
       return new Dictionary<string, IPropertyMetadata>();
    }
}

}

#pragma warning restore 1591
