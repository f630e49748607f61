using System;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Specifies that the aggregate is designed to work with report datasource.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AggregateFunctionAttribute : System.Attribute
    {
        /// <summary>
        /// Default value that should be set to <see cref="AggregateFunctionAttribute"/>
        /// </summary>
        public readonly static AggregateFunctionAttribute Default = new AggregateFunctionAttribute();

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateFunctionAttribute" /> class.
        /// </summary>
        public AggregateFunctionAttribute()
        {
            // The defaults are empty strings, visible and object, and these make up Default;
            // IsDefaultAttribute compares against them.
            this.Name = string.Empty;
            this.Description = string.Empty;
            this.IsVisible = true;
            this.ReturnType = typeof(object);
        }

        /// <summary>
        /// Gets or sets the name of the aggregate function.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the description of the aggregate function.
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the aggregate function should be returned as visible for design-time.
        /// </summary>
        public bool IsVisible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the return type of the aggregate function.
        /// </summary>
        public Type ReturnType
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Combines the fields with the 17/23 multiply-add scheme. Null strings hash the same
            // as empty ones, to agree with Equals, which treats them alike.
            int result = 17;

            result = result * 23 + (this.Name ?? "").GetHashCode();
            result = result * 23 + (this.Description ?? "").GetHashCode();
            result = result * 23 + this.IsVisible.GetHashCode();
            result = result * 23 + (this.ReturnType == null ? 0 : this.ReturnType.GetHashCode());

            return result;
        }

        /// <summary>
        /// Determines whether two specified AggregateFunctionAttribute have the same value.
        /// </summary>
        /// <param name="obj">The object to compare with the current instance.</param>
        /// <returns><c>true</c> if the values of the two AggregateFunctionAttribute objects are equal; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            var attr = obj as AggregateFunctionAttribute;
            // Null and empty strings compare equal. ReturnType is compared by reference, which is
            // identity for runtime Type objects.
            if (attr != null &&
                (attr.Name ?? "") == (this.Name ?? "") &&
                (attr.Description ?? "") == (this.Description ?? "") &&
                attr.IsVisible == this.IsVisible &&
                attr.ReturnType == this.ReturnType)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Indicates whether the current AggregateFunctionAttribute is the default AggregateFunctionAttribute object.
        /// </summary>
        /// <returns>true if the current AggregateFunctionAttribute is the default AggregateFunctionAttribute object; otherwise, false.</returns>
        public override bool IsDefaultAttribute()
        {
            // True for an attribute whose values equal the parameterless defaults, even when it is
            // a different instance.
            return this.Equals(AggregateFunctionAttribute.Default);
        }
    }

    /// <summary>
    /// Specifies that field is handled as expression parameter.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class AggregateFunctionParameterAttribute : System.Attribute
    {
        /// <summary>
        /// Several of these may be placed on one class, one for each parameter the aggregate
        /// exposes.
        /// </summary>
        internal readonly static AggregateFunctionParameterAttribute Default = new AggregateFunctionParameterAttribute();

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateFunctionParameterAttribute"/> class.
        /// </summary>
        public AggregateFunctionParameterAttribute()
        {
        }

        /// <summary>
        /// Gets or sets the name of the target property.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the description of the target property.
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the target property.
        /// </summary>
        public Type PropertyType
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            int result = 17;

            // Follows the same hashing scheme as AggregateFunctionAttribute, with PropertyType in
            // place of IsVisible and ReturnType.
            result = result * 23 + (this.Name ?? "").GetHashCode();
            result = result * 23 + (this.Description ?? "").GetHashCode();
            result = result * 23 + (this.PropertyType == null ? 0 : this.PropertyType.GetHashCode());

            return result;
        }

        /// <summary>
        /// Determines whether two specified AggregateFunctionParameterAttribute have the same value.
        /// </summary>
        /// <param name="obj">The object to compare with the current instance.</param>
        /// <returns><c>true</c> if the values of the two AggregateFunctionParameterAttribute objects are equal; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            var attr = obj as AggregateFunctionParameterAttribute;
            if (attr != null &&
                (attr.Name ?? "") == (this.Name ?? "") &&
                (attr.Description ?? "") == (this.Description ?? "") &&
                attr.PropertyType == this.PropertyType)
            {
                return true;
            }

            return false;
        }
    }
}
