/*
 * Base for operations built around one ModifiedType whose old value is an entity that is not
 * transient. It exposes that ModifiedType, the entity's Id, and an internal flag that permits
 * generic modification and starts out true. The fields carry short DataMember names for
 * serialization.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;

    [System.Serializable]
    public abstract class ModifiedTypeOperation : Operation
    {
        [DataMember(Name = "mt")]
        private readonly ModifiedType modifiedType;

        [DataMember(Name = "pgm")]
        private bool permitGenericModify;

        protected ModifiedTypeOperation(ModifiedType modifiedType, OperationContext context)
            : base(context)
        {
            if (modifiedType == null)
            {
                throw new ArgumentNullException(nameof(modifiedType));
            }

            // The old value is read as an IEntity and must not be transient, because EntityId
            // later reads the Id from this same old value.
            var entity = modifiedType.OldValue as IEntity;
            if (entity.IsTransient())
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The entity '{0}' cannot be a transient entity.", entity), nameof(modifiedType));
            }

            this.modifiedType = modifiedType;
            // Every operation starts with generic modification permitted; internal code can clear
            // it through PermitGenericModify.
            this.PermitGenericModify = true;
        }

        internal bool PermitGenericModify
        {
            get
            {
                return this.permitGenericModify;
            }

            set
            {
                this.permitGenericModify = value;
            }
        }

        protected string EntityId
        {
            get
            {
                return (this.modifiedType.OldValue as IEntity).Id();
            }
        }

        protected ModifiedType ModifiedType
        {
            get
            {
                return this.modifiedType;
            }
        }

        /// <summary>
        /// The base version allows every modified property; derived operations can override it to
        /// refuse some.
        /// </summary>
        internal virtual bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            return true;
        }
    }
}
