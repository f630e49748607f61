using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    [Serializable]
    [MetadataType(typeof(RTDMEventMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class RTDMEvent : DomainObject, IRTDMEvent, IMetadataProvider, IEquatable<IRTDMEvent>, IEquatable<RTDMEvent>
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "t")]
        private System.DateTime eventTime;

        protected RTDMEvent()
        { }

        protected RTDMEvent(RTDMEvent other)
        {
            base.CloneFrom(other);
        }

        #region RTDMEvent

        public System.DateTime EventTime
        {
            get
            {
                return eventTime;
            }
            set
            {
				base.ThrowIfReadOnly();
                eventTime = value;
            }
        }

		#endregion

		#region IEquatable, Comparisons, and Hash Codes

		private static readonly EqualsBuilder<RTDMEvent> EqualsBuilder =
			new EqualsBuilder<RTDMEvent>().
				Include(e => e.EventTime).
				Compile();

		private static readonly HashCodeBuilder<RTDMEvent> HashCodeBuilder =
			new HashCodeBuilder<RTDMEvent>().
				Include(e => e.EventTime).
				Compile();

		/// <summary>
		/// Compares this instance with another object of the same type for equality.
		/// </summary>
		/// <param name="other">The other object to compare upon.</param>
		/// <returns> If the objects are equal returns true, else returns false.</returns>
		public bool Equals(RTDMEvent other)
		{
			if (((object)other == null) || other.GetType() != GetType())
			{
				return false;
			}
			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines whether the objects are equal.
		/// </summary>
		/// <param name="obj"> The object to compare with.</param>
		/// <returns> If the passed object is equal to this object returns true, else returns false.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as RTDMEvent);
		}

        public bool Equals(IRTDMEvent other)
        {
            return RTDMEventMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		#endregion
	}

	[Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMEventMetadata : MetadataObject
	{
		
        #region Properties

        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties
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
                return typeof(RTDMEvent);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IRTDMEvent);
            }
        }

        #endregion

		static RTDMEventMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IRTDMEvent>().
				Include(e => e.EventTime).
				Compile();
            properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		private static EqualsBuilder<IRTDMEvent> EqualsBuilder;
		private static System.Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
		/// Tests objects for equality.
		/// </summary>
		/// <param name="a">Object a.</param>
		/// <param name="b">Object b.</param>
		/// <returns>True if equal; otherwise false.</returns>
		public static bool AreEqual(IRTDMEvent a, IRTDMEvent b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Test interface type values for equality.
		/// </summary>
		/// <param name="a">Object a. Must be an IRTDMEvent.</param>
		/// <param name="b">Object b. Must be an IRTDMEvent.</param>
		/// <returns>True if equal; otherwise false.</returns>
		public override bool AreInterfaceEqual(object a, object b) { return AreEqual(a as IRTDMEvent, b as IRTDMEvent); }

		private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new System.Collections.Generic.Dictionary<string, IPropertyMetadata>();

            properties.Add("EventTime", new PropertyMetadata<IRTDMEvent, System.DateTime>("EventTime", new Sprout.Model.Measures.DateTime(), Sprout.Model.Constraints.CheckedConstraints<System.DateTime>.Empty, Sprout.Model.Constraints.EnforcedConstraints<System.DateTime>.Empty, false));

            return properties;
        }


    }
}
