#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using Alrinor.Sprout.Model;

    using Alrinor.Sprout.Utility;

 [System.Serializable()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(PersistenceSettingsMetadata))]
public abstract class PersistenceSettings : DomainObject, IPersistenceSettings, IEquatable<IPersistenceSettings>, IEquatable<PersistenceSettings>
{
    static readonly EqualsBuilder<PersistenceSettings> EqualsBuilder;
    static readonly HashCodeBuilder<PersistenceSettings> HashCodeBuilder;

    protected PersistenceSettings():base()
    {
    }
        #region IEquatable<IPersistenceSettings>

        public bool Equals(PersistenceSettings other)
        {
            if (other == null)
                return false;

            if (other.GetType() != GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as PersistenceSettings);
        }

        public bool Equals(IPersistenceSettings other)
        {
            return PersistenceSettingsMetadata.AreEqual(this, other);
        }

        #endregion IEquatable<IPersistenceSettings>

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        protected PersistenceSettings( PersistenceSettings other):base()
        {
              CloneFrom(other);
	        
        }
        
    static PersistenceSettings()
    {
        EqualsBuilder = new EqualsBuilder<PersistenceSettings>().Compile();
        HashCodeBuilder = new HashCodeBuilder<PersistenceSettings>().Compile();
    }
    public abstract string SettingsKey { get; }
}

}

#pragma warning restore 1591
