/*
 * Holds an old and a new metadata value together with the interface type that both must implement.
 * That type is checked on construction, on each assignment to NewValue and again after
 * deserialization. Serialization is custom: GetObjectData writes the type's assembly-qualified
 * name and both values, while the deserialization constructor only keeps the SerializationInfo.
 * The fields are filled later, in OnDeserialization, after the formatter has finished rebuilding
 * the object graph. Null old or new values are allowed everywhere.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    public sealed class ModifiedType : ISerializable, IDeserializationCallback
    {
        #region Fields

        /// <summary>
        /// This field only carries data from the deserialization constructor to OnDeserialization
        /// and is never written out itself.
        /// </summary>
        [NonSerialized]
        private readonly SerializationInfo serializationInfo;

        private IMetadataProvider newValue;

        private Type interfaceType;

        private IMetadataProvider oldValue;

        #endregion Fields

        #region Constructors

        public ModifiedType(Type interfaceType, IMetadataProvider oldValue, IMetadataProvider newValue)
        {
            if (interfaceType == null)
            {
                throw new ArgumentNullException(nameof(interfaceType));
            }

            // Null skips the check. Any other value must be an instance of interfaceType, such as
            // any class that implements it.
            if (oldValue != null && interfaceType.IsInstanceOfType(oldValue) == false)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The value {0} has not the correct interface type {1}.", oldValue.GetType(), interfaceType), nameof(oldValue));
            }

            if (newValue != null && !interfaceType.IsInstanceOfType(newValue))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The value {0} has not the correct interface type {1}.", newValue.GetType(), interfaceType), nameof(newValue));
            }

            this.OldValue = oldValue;

            this.newValue = newValue;

            this.InterfaceType = interfaceType;
        }

        /// <summary>
        /// The formatter calls this constructor, which only stores info; InterfaceType and both
        /// values stay null until OnDeserialization runs. A null info leaves serializationInfo
        /// null, and OnDeserialization then throws.
        /// </summary>
        private ModifiedType(SerializationInfo info, StreamingContext streamingContext)
        {
            if (info != null)
            {
                this.serializationInfo = info;
            }
        }

        #endregion Constructors

        #region Properties

        public Type InterfaceType
        {
            get
            {
                return this.interfaceType;
            }

            private set
            {
                this.interfaceType = value;
            }
        }

        public IMetadataProvider NewValue
        {
            get
            {
                return this.newValue;
            }

            set
            {
                // Null is accepted without a type check. Any other value is checked against
                // InterfaceType with IsInstanceOfType.
                if (value == null)
                {
                    this.newValue = value;
                }
                else if (this.InterfaceType.IsInstanceOfType(value))
                {
                    this.newValue = value;
                }
                else
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The value {0} has not the correct interface type {1}.", value.GetType(), this.InterfaceType), nameof(value));
                }
            }
        }

        public IMetadataProvider OldValue
        {
            get
            {
                return this.oldValue;
            }

            private set
            {
                this.oldValue = value;
            }
        }

        #endregion Properties

        #region Methods

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.serializationInfo == null)
            {
                throw new InvalidOperationException("Failed to deserialize with null serialization info.");
            }

            // Type.GetType resolves the assembly-qualified name written by GetObjectData and
            // returns null if the type cannot be found, which the check below turns into a
            // SerializationException.
            var newValueTypeName = (string)this.serializationInfo.GetValue("InterfaceType", typeof(string));
            this.InterfaceType = Type.GetType(newValueTypeName);
            if (this.InterfaceType == null)
            {
                throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "The interface type '{0}' could not be resolved.", newValueTypeName));
            }

            // Both values are read as object and cast; either cast throws InvalidCastException if
            // the stored value does not implement IMetadataProvider.
            var oldValueAsObject = (IMetadataProvider)this.serializationInfo.GetValue("OldValue", typeof(object));
            var newValueAsObject = (IMetadataProvider)this.serializationInfo.GetValue("NewValue", typeof(object));
            if (oldValueAsObject != null && !this.InterfaceType.IsInstanceOfType(oldValueAsObject))
            {
                throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "The value {0} has not the correct interface type {1}.", oldValueAsObject.GetType(), this.InterfaceType));
            }

            if (newValueAsObject != null && !this.InterfaceType.IsInstanceOfType(newValueAsObject))
            {
                throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "The value {0} has not the correct interface type {1}.", newValueAsObject.GetType(), this.InterfaceType));
            }

            // The fields are assigned only after both checks pass, so a failed check leaves both
            // values null. The backing field is written directly, since the NewValue setter's
            // check has already been repeated above.
            this.OldValue = oldValueAsObject;

            this.newValue = newValueAsObject;
        }

        #endregion Methods

        #region Explicit Interface Methods

        /// <summary>
        /// Under code access security, callers need the SerializationFormatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // The type is stored as its assembly-qualified name, the string form that Type.GetType
            // in OnDeserialization reads back.
            info.AddValue("InterfaceType", this.InterfaceType.AssemblyQualifiedName);
            info.AddValue("OldValue", this.OldValue);
            info.AddValue("NewValue", this.newValue);
        }

        #endregion Explicit Interface Methods
    }
}
