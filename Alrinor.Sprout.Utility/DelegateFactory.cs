namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Builds untyped delegates for reading, writing, constructing and calling members found by
    /// reflection.
    /// </summary>
    public static class DelegateFactory
    {
        private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static Func<object, object> CreateGetter(PropertyInfo property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            return instance => property.GetValue(instance, null);
        }

        public static Func<object, object> CreateGetter(FieldInfo field)
        {
            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            return field.GetValue;
        }

        public static Action<object, object> CreateSetter(PropertyInfo property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            return (instance, value) => property.SetValue(instance, value, null);
        }

        public static Action<object, object> CreateSetter(FieldInfo field)
        {
            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            return field.SetValue;
        }

        /// <summary>
        /// Null when the type has no constructor without parameters.
        /// </summary>
        public static Func<object> CreateConstructor(Type type)
        {
            var constructor = FindConstructor(type);
            return constructor == null ? (Func<object>)null : () => constructor.Invoke(null);
        }

        /// <summary>
        /// Null when the type has no constructor taking exactly one argument of that type.
        /// </summary>
        public static Func<object, object> CreateConstructor(Type type, Type argumentType)
        {
            var constructor = FindConstructor(type, argumentType);
            return constructor == null ? (Func<object, object>)null : a => constructor.Invoke(new[] { a });
        }

        public static Func<object, object, object> CreateConstructor(Type type, Type firstArgumentType, Type secondArgumentType)
        {
            var constructor = FindConstructor(type, firstArgumentType, secondArgumentType);
            return constructor == null ? (Func<object, object, object>)null : (a, b) => constructor.Invoke(new[] { a, b });
        }

        /// <summary>
        /// Wraps an instance method taking one argument as (instance, argument) => result. Null
        /// for a null method or one of another shape.
        /// </summary>
        public static Func<object, object, object> CreateFunc(MethodInfo method)
        {
            if (method == null || method.IsStatic || method.GetParameters().Length != 1)
            {
                return null;
            }

            return (instance, argument) => method.Invoke(instance, new[] { argument });
        }

        /// <summary>
        /// Resolves the Add(item) and Clear() methods of a collection type, from the type itself
        /// or an interface it implements; an unresolved one leaves its delegate as it was.
        /// </summary>
        public static void GetCollectionAddAndClearMethods(Type collectionType, ref Action<object, object> add, ref Action<object> clear)
        {
            if (collectionType == null)
            {
                throw new ArgumentNullException(nameof(collectionType));
            }

            var types = new[] { collectionType }.Concat(collectionType.GetInterfaces()).ToList();
            var addMethod = types
                .Select(t => t.GetMethods(InstanceMembers).FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == 1))
                .FirstOrDefault(m => m != null);
            var clearMethod = types
                .Select(t => t.GetMethod("Clear", InstanceMembers, null, Type.EmptyTypes, null))
                .FirstOrDefault(m => m != null);

            if (addMethod != null)
            {
                add = (collection, item) => addMethod.Invoke(collection, new[] { item });
            }
            else if (typeof(IList).IsAssignableFrom(collectionType))
            {
                add = (collection, item) => ((IList)collection).Add(item);
            }

            if (clearMethod != null)
            {
                clear = collection => clearMethod.Invoke(collection, null);
            }
        }

        private static ConstructorInfo FindConstructor(Type type, params Type[] argumentTypes)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            return type.GetConstructor(InstanceMembers, null, argumentTypes, null);
        }
    }
}
