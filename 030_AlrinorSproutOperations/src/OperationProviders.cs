/*
 * Keeps a process-wide registry of factory delegates that build create, delete, modify-entity,
 * type-change and property-change operations, keyed by model type or by property metadata. The Add
 * overloads register factories and refuse null delegates, interface types and keys that already
 * hold a factory, so each key keeps its first factory until it is removed or Clear empties every
 * registry. The TryGet overloads that take a Type search the type and then its base classes, so a
 * factory registered on a base class also serves subclasses that have no factory of their own.
 * Property factories are keyed by the metadata that TypeMetadataProvider returns for the type, so
 * the type must already be modelled when Add is called.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Has only static members and is abstract, so it is never instantiated and is used only
    /// through its static calls.
    /// </summary>
    public abstract class OperationProviders
    {
        /// <summary>
        /// Keys are the exact types passed to Add; the Type lookups compare each class on the
        /// inheritance chain against these keys.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Func<OperationContext, CreateOperation>> CreateProviders;

        private static readonly ConcurrentDictionary<Type, Func<DeleteContext, DeleteOperation>> DeleteProviders;

        /// <summary>
        /// Keyed by metadata rather than by name, so a lookup matches only when its
        /// IPropertyMetadata equals the registered one under the dictionary's default comparer.
        /// </summary>
        private static readonly ConcurrentDictionary<IPropertyMetadata, Func<string, ModifiedProperty, OperationContext, ModifiedPropertyOperation>> ModifiedPropertyProviders;

        private static readonly ConcurrentDictionary<Type, Func<ModifiedType, OperationContext, ModifiedTypeOperation>> ModifiedTypeProviders;

        private static readonly ConcurrentDictionary<Type, Func<OperationContext, ModifyEntityOperation>> ModifyProviders;

        /// <summary>
        /// A static constructor runs once, before any static member is used, so all five
        /// dictionaries exist before the first Add, TryGet or Clear.
        /// </summary>
        static OperationProviders()
        {
            ModifyProviders = new ConcurrentDictionary<Type, Func<OperationContext, ModifyEntityOperation>>();
            ModifiedTypeProviders = new ConcurrentDictionary<Type, Func<ModifiedType, OperationContext, ModifiedTypeOperation>>();
            CreateProviders = new ConcurrentDictionary<Type, Func<OperationContext, CreateOperation>>();
            DeleteProviders = new ConcurrentDictionary<Type, Func<DeleteContext, DeleteOperation>>();
            ModifiedPropertyProviders = new ConcurrentDictionary<IPropertyMetadata, Func<string, ModifiedProperty, OperationContext, ModifiedPropertyOperation>>();
        }

        /// <summary>
        /// T supplies only its Type as the key. A second Add for the same T throws and leaves the
        /// first factory in place rather than replacing it.
        /// </summary>
        public static void Add<T>(Func<OperationContext, ModifyEntityOperation> operationProvider)
        {
            if (operationProvider == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("operationProvider");
            }

            // Lookups follow BaseType, which never reaches an interface, so a factory keyed by an
            // interface could never be found.
            if (typeof(T).IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException("Providers cannot be registered for interfaces.");
            }

            // TryAdd is atomic: when two threads register the same type at once, exactly one
            // succeeds and the other gets the exception.
            if (!ModifyProviders.TryAdd(typeof(T), operationProvider))
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "A {0} operation provider has already been registered for type", typeof(T)));
            }
        }

        /// <summary>
        /// Applies the same null, interface and duplicate rules as the other type-keyed
        /// registrations, here for type-change operations.
        /// </summary>
        public static void Add<T>(Func<ModifiedType, OperationContext, ModifiedTypeOperation> operationProvider)
        {
            if (operationProvider == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("operationProvider");
            }

            if (typeof(T).IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException("Providers cannot be registered for interfaces.");
            }

            if (!ModifiedTypeProviders.TryAdd(typeof(T), operationProvider))
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "A {0} operation provider has already been registered for type", typeof(T)));
            }
        }

        /// <summary>
        /// Applies the same rules for create operations. A factory added here for a base class also
        /// serves every subclass without its own.
        /// </summary>
        public static void Add<T>(Func<OperationContext, CreateOperation> operationProvider)
        {
            if (operationProvider == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("operationProvider");
            }

            if (typeof(T).IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException("Providers cannot be registered for interfaces.");
            }

            if (!CreateProviders.TryAdd(typeof(T), operationProvider))
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "A {0} operation provider has already been registered for type", typeof(T)));
            }
        }

        /// <summary>
        /// Applies the same rules for delete operations, which, unlike create and modify, can also
        /// be taken out one at a time through TryRemove.
        /// </summary>
        public static void Add<T>(Func<DeleteContext, DeleteOperation> operationProvider)
        {
            if (operationProvider == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("operationProvider");
            }

            if (typeof(T).IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException("Providers cannot be registered for interfaces.");
            }

            if (!DeleteProviders.TryAdd(typeof(T), operationProvider))
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "A {0} operation provider has already been registered for type", typeof(T)));
            }
        }

        /// <summary>
        /// Both arguments are checked for null before any metadata is read, so a null argument
        /// fails with ArgumentNullException and not with a lookup error.
        /// </summary>
        public static void Add<T>(Expression<Func<T, object>> propertyLambda, Func<string, ModifiedProperty, OperationContext, ModifiedPropertyOperation> operationProvider)
        {
            if (propertyLambda == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("propertyLambda");
            }

            if (operationProvider == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("operationProvider");
            }

            // A null result means the type has no metadata, and the property cannot be resolved
            // without it.
            var typeMetadata = TypeMetadataProvider.Instance.GetMetadataForType(typeof(T));

            if (typeMetadata == null)
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Type {0} is not modelled.", typeof(T)));
            }

            // The name taken from the lambda must be a key in the type's Properties map. Otherwise
            // ArgumentException is thrown, with propertyLambda given as the parameter at fault.
            var propertyName = Alrinor.Sprout.Utility.ExpressionUtils.GetPropertyName(propertyLambda);
            IPropertyMetadata propertyMetadata;

            if (!typeMetadata.Properties.TryGetValue(propertyName, out propertyMetadata))
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not a property on {1}.", propertyName, typeof(T)), "propertyLambda");
            }

            // The key is the property metadata, not T, so a duplicate is detected per property.
            // Registering two different properties of the same type is allowed.
            if (!ModifiedPropertyProviders.TryAdd(propertyMetadata, operationProvider))
            {
                // ReSharper disable once LocalizableElement
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "An operation provider has already been registered for {0} on type {1}.", propertyName, typeof(T)));
            }
        }

        /// <summary>
        /// Clearing is the only way to drop create, modify or property factories. The five
        /// dictionaries are emptied one after another, so a lookup that runs at the same moment may
        /// find some registries empty and others not yet cleared.
        /// </summary>
        public static void Clear()
        {
            // Reset the registrations
            CreateProviders.Clear();
            DeleteProviders.Clear();
            ModifyProviders.Clear();
            ModifiedPropertyProviders.Clear();
            ModifiedTypeProviders.Clear();
        }

        /// <summary>
        /// Matches only the exact metadata, with no walk up the base classes. A null argument
        /// reaches ConcurrentDictionary.TryGetValue, which throws ArgumentNullException.
        /// </summary>
        public static bool TryGet(IPropertyMetadata propertyMetadata, out Func<string, ModifiedProperty, OperationContext, ModifiedPropertyOperation> operationProvider)
        {
            return ModifiedPropertyProviders.TryGetValue(propertyMetadata, out operationProvider);
        }

        /// <summary>
        /// Searches from the given type upward. For example, with Manager deriving from Employee
        /// and a factory registered only for Employee, the first pass misses Manager, the next pass
        /// checks Employee and returns true.
        /// </summary>
        public static bool TryGet(Type type, out Func<ModifiedType, OperationContext, ModifiedTypeOperation> operationProvider)
        {
            if (type == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("type");
            }

            // The message speaks of registration, but here it rejects a lookup. Keeping the check
            // matches Add, which never stores interface keys.
            if (type.IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentException("Providers cannot be registered for interfaces.", "type");
            }

            // A do-while checks the starting type before the loop condition is tested. A factory
            // registered for object is therefore found only when object itself is the type asked
            // for, because the walk stops before object when it starts from a subclass.
            do
            {
                if (ModifiedTypeProviders.TryGetValue(type, out operationProvider))
                {
                    return true;
                }

                type = type.BaseType;
            }
            while (type != null && type != typeof(object));

            // When nothing is found, operationProvider keeps the null default left by the last
            // failed TryGetValue.
            return false;
        }

        /// <summary>
        /// Uses the same base-class walk and the same stop before object as the type-change lookup,
        /// here over the create registry.
        /// </summary>
        public static bool TryGet(Type type, out Func<OperationContext, CreateOperation> operationProvider)
        {
            if (type == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("type");
            }

            if (type.IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentException("Providers cannot be registered for interfaces.", "type");
            }

            do
            {
                if (CreateProviders.TryGetValue(type, out operationProvider))
                {
                    return true;
                }

                type = type.BaseType;
            }
            while (type != null && type != typeof(object));

            return false;
        }

        /// <summary>
        /// Uses the same inheritance walk for modify-entity factories, so a subclass inherits its
        /// nearest registered ancestor's factory.
        /// </summary>
        public static bool TryGet(Type type, out Func<OperationContext, ModifyEntityOperation> operationProvider)
        {
            if (type == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("type");
            }

            if (type.IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentException("Providers cannot be registered for interfaces.", "type");
            }

            do
            {
                if (ModifyProviders.TryGetValue(type, out operationProvider))
                {
                    return true;
                }

                type = type.BaseType;
            }
            while (type != null && type != typeof(object));

            return false;
        }

        /// <summary>
        /// Uses the same walk for delete factories. The nearest class in the chain that has a
        /// registration wins over any more distant ancestor.
        /// </summary>
        public static bool TryGet(Type type, out Func<DeleteContext, DeleteOperation> operationProvider)
        {
            if (type == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("type");
            }

            if (type.IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentException("Providers cannot be registered for interfaces.", "type");
            }

            do
            {
                if (DeleteProviders.TryGetValue(type, out operationProvider))
                {
                    return true;
                }

                type = type.BaseType;
            }
            while (type != null && type != typeof(object));

            return false;
        }

        /// <summary>
        /// Removes only the exact type's entry, without walking base classes. After a base-class
        /// factory is removed, lookups for its subclasses continue past it to any ancestor further
        /// up.
        /// </summary>
        public static bool TryRemove(Type type, out Func<ModifiedType, OperationContext, ModifiedTypeOperation> operationProvider)
        {
            if (type == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("type");
            }

            if (type.IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentException("Providers cannot be registered for interfaces.", "type");
            }

            // Only the type-change and delete registries support removal; create, modify and property
            // providers can be dropped only by clearing everything.
            return ModifiedTypeProviders.TryRemove(type, out operationProvider);
        }

        /// <summary>
        /// Has the same exact-type removal semantics as the type-change overload. It returns false,
        /// with a null delegate, when the type had no entry.
        /// </summary>
        public static bool TryRemove(Type type, out Func<DeleteContext, DeleteOperation> operationProvider)
        {
            if (type == null)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("type");
            }

            if (type.IsInterface)
            {
                // ReSharper disable once LocalizableElement
                throw new ArgumentException("Providers cannot be registered for interfaces.", "type");
            }

            return DeleteProviders.TryRemove(type, out operationProvider);
        }
    }
}
