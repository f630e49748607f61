/*
 * Wraps one selected object and resolves a workspace object provider for it only when first
 * needed, and the Entity and ObjectReference views are read from that provider. The private Value
 * setter builds the lazy provider, so the constructors create nothing until Entity, ObjectProvider
 * or ObjectReference is read. Equals decides identity in a fixed order: persistent entity
 * identity, then a non-transient object reference, then plain Value equality, and every branch
 * also requires equal SelectionExtension values. GetHashCode follows the same order so that equal
 * items hash alike. Owner links an item to a parent item, which IsOwnerInstanceOf checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public sealed partial class SelectedItem : IEquatable<SelectedItem>
    {
        #region Static Fields and Constants

        /// <summary>
        /// Cached type that Entity uses to confirm that the provider's object is an IEntity before
        /// casting it.
        /// </summary>
        private static readonly Type TypeOfEntity = typeof(IEntity);

        #endregion

        #region Fields

        /// <summary>
        /// Assigned only by the Value setter, so it stays null after the parameterless constructor,
        /// and Entity, ObjectProvider and ObjectReference then return null.
        /// </summary>
        private Lazy<IObjectProvider> domainObjectProvider;
        private object value;
        private readonly SelectedItem en;
        private object eo;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Leaves Value, Owner and the provider unset, so GetHashCode returns 0 for such an item.
        /// </summary>
        public SelectedItem()
        { }

        public SelectedItem(object value)
            : this(value, null)
        {
        }

        public SelectedItem(object value, SelectedItem owner)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Assigning through the property rather than the field is what creates the lazy
            // provider.
            Value = value;
            this.en = owner;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Yields the provider's object only when a provider exists, its ObjectType is assignable
        /// to IEntity, and it needs no perspective; otherwise null. Reading it forces the lazy
        /// provider to be created.
        /// </summary>
        public IEntity Entity
        {
            get
            {
                Lazy<IObjectProvider> dop;
                IObjectProvider odr;

                if ((dop = this.domainObjectProvider) != null)
                {
                    if ((odr = dop.Value) != null)
                    {
                        if (TypeOfEntity.IsAssignableFrom(odr.ObjectType))
                        {
                            if (!odr.IsPerspectiveRequired)
                            {
                                return (IEntity)odr.GetObject();
                            }
                        }
                    }
                }
                return null;
            }
        }

        public IObjectProvider ObjectProvider
        {
            get
            {
                var dop = this.domainObjectProvider;

                return dop == null ? null : dop.Value;
            }
        }

        public IObjectReference ObjectReference
        {
            get
            {
                Lazy<IObjectProvider> dop;
                IObjectProvider odr;

                if ((dop = domainObjectProvider) != null)
                {
                    if ((odr = dop.Value) != null)
                    {
                        // Null when TryCreate produced no provider for the value.
                        return (IObjectReference) odr.GetObjectReference();
                    }
                }
                return null;
            }
        }

        public SelectedItem Owner
        {
            get
            {
                return en;
            }
        }

        /// <summary>
        /// Extra data that Equals compares alongside identity; GetHashCode ignores it, which is
        /// allowed because unequal items may share a hash.
        /// </summary>
        public object SelectionExtension
        {
            get
            {
                return eo;
            }
            set
            {
                eo = value;
            }
        }

        public object Value
        {
            get
            {
                return this.value;
            }
            private set
            {
                // The local is captured so the lambda sees this value. TryCreate runs on the first
                // read of the Lazy, and its result, null included, is then cached.
                var v = value;

                domainObjectProvider = new Lazy<IObjectProvider>(() => Alrinor.Sprout.Workspace.ObjectProvider.TryCreate(v));

                this.value = v;
            }
        }

        #endregion

        #region Public Methods

        public static IEnumerable<SelectedItem> FromEnumerable<T>(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // ToList runs eagerly, so a null element throws ArgumentNullException here rather than
            // during later enumeration, and repeated enumeration reuses the same instances.
            return items.Select(item => new SelectedItem(item)).ToList();
        }

        public bool Equals(SelectedItem other)
        {
            if (this == other)
            {
                return true;
            }
            else if (other == null)
            {
                return false;
            }

            var entity = Entity;
            var otherEntity = other.Entity;

            // A persistent entity on this side settles the result without falling through, so two
            // wrappers of different objects with the same entity identity are equal when their
            // extensions match.
            if (entity != null)
            {
                if (!entity.IsTransient())
                {
                    return entity.IsIdentical((Identifyable)otherEntity) && object.Equals(SelectionExtension,
                        other.SelectionExtension);
                }
            }

            // Only the other side is persistent here, so this side must hold an entity identical
            // to it, or the result is false.
            if (otherEntity != null)
            {
                if (!otherEntity.IsTransient())
                {
                    return entity != null && entity.IsIdentical((Identifyable)otherEntity) &&
                           object.Equals(SelectionExtension, other.SelectionExtension);
                }
            }

            // Is there an id?
            var objectReference = ObjectReference;
            var otherReference = other.ObjectReference;

            // Reached only when neither side has a persistent entity; if either reference carries
            // an id, the two references decide.
            if (objectReference != null && !objectReference.IsTransient ||
                otherReference != null && !otherReference.IsTransient)
            {
                return objectReference != null &&
                       ((IEquatable<IObjectReference>)objectReference).Equals(otherReference) &&
                       object.Equals(SelectionExtension, other.SelectionExtension);
            }

            // Last resort when no identity is available: the wrapped values themselves must be
            // equal.
            return object.Equals(Value, other.Value) && object.Equals(SelectionExtension,
                other.SelectionExtension);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SelectedItem);
        }

        public override int GetHashCode()
        {
            if (Value == null)
            {
                return 0;
            }

            // Same precedence as Equals: the persistent entity's Id comes first, then a
            // non-transient reference, then Value.
            var entity = Entity;

            if (entity != null)
            {
                if (!entity.IsTransient())
                {
                    return ((Identifyable)entity).Id.GetHashCode();
                }
            }

            var objectReference = ObjectReference;

            if (objectReference != null)
            {
                if (!objectReference.IsTransient)
                {
                    return objectReference.GetHashCode();
                }
            }

            return Value.GetHashCode();
        }

        public bool IsInstanceOf<T>()
        {
            // Also matches when only the object reference's LeafType is assignable to T, so an
            // item holding a reference can test as an entity type; the second ObjectReference read
            // uses the cached provider.
            return value is T || ObjectReference != null && typeof(T).IsAssignableFrom(ObjectReference.LeafType);
        }

        public bool IsOwnerInstanceOf<T>()
        {
            // False whenever the item has no owner.
            return Owner != null && Owner.IsInstanceOf<T>();
        }

        #endregion
    }
}
