/*
 * Builds equality and hash builders for T that compare and hash every field marked [DataMember],
 * public or not, across T and its base types. The field list is collected once, when each builder
 * is created, and reused for every comparison or hash.
 */
namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Equality and hashing over a type's data model: the fields marked [DataMember], of the type
    /// and its base types.
    /// </summary>
    public static class SproutDataEqualityModel
    {
        public static EqualsBuilder<T> CreateEqualsBuilder<T>()
        {
            var fields = DataFields(typeof(T));
            // Two instances are equal when every data field is equal by
            // BuilderMembers.ValuesEqual. With no data fields, All is true, so any two instances
            // compare equal.
            return new EqualsBuilder<T>().Compare((a, b) => fields.All(f => BuilderMembers.ValuesEqual(f.GetValue(a), f.GetValue(b))));
        }

        public static HashCodeBuilder<T> CreateHashCodeBuilder<T>()
        {
            var fields = DataFields(typeof(T));
            // The whole field fold is a single member of the builder, so ComputeHashCode folds it
            // once more. With no data fields the inner value is 17 and the result is 17 * 31 + 17
            // = 544.
            return new HashCodeBuilder<T>().Compare(o => fields.Aggregate(17, (hash, f) => unchecked((hash * 31) + BuilderMembers.ValueHash(f.GetValue(o)))));
        }

        private static FieldInfo[] DataFields(Type type)
        {
            // DeclaredOnly returns each level's own fields, private ones included; these are then
            // gathered level by level. This reaches private fields of base types, which GetFields
            // on the derived type does not return, and lists no field twice.
            const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var fields = Enumerable.Empty<FieldInfo>();
            // Walks from T up to, but not including, object, so fields of T come first, then those
            // of each base type in turn.
            for (var current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                // Only the [DataMember] written on the field itself counts, since inherit is
                // false.
                fields = fields.Concat(current.GetFields(Flags).Where(f => f.IsDefined(typeof(DataMemberAttribute), false)));
            }

            return fields.ToArray();
        }
    }
}
