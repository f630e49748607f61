using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GroupableMetadata))]
    public abstract class VirtualGroupable : DomainObject, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<VirtualGroupable>
    {
        private static EqualsBuilder<VirtualGroupable> EqualsBuilder;
        private static HashCodeBuilder<VirtualGroupable> HashCodeBuilder;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "DS")]
        private IDataSource dataSource;

        public VirtualGroupable()
        {
        }

        public VirtualGroupable(VirtualGroupable other)
        {
            this.CloneFrom(other);
        }

        protected VirtualGroupable(IGroupable groupable)
        {
            this.DataSource = groupable.DataSource;
        }

        public IDataSource DataSource
        {
            get { return dataSource; }
            set
            {
                ThrowIfReadOnly();
                dataSource = value;
            }
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as VirtualGroupable);
        }

        public bool Equals(VirtualGroupable other)
        {
            if (other == null)
                return false;
            if (other.GetType() != GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public bool Equals(IGroupable other)
        {
            return GroupableMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
    }
}
