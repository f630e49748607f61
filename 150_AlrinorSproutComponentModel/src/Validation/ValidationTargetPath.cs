using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.ComponentModel.Validation
{
    /// <summary>
    /// Object representing a path within the container system and containing
    /// the target properties on the segment in the path. The purpose of this object
    /// is to provide a target on which evaluation shall be performed.
    /// </summary>
    public sealed class ValidationTargetPath
    {
        /// <summary>
        /// The path to the target object.
        /// </summary>
        private IObjectPath targetPath;

        /// <summary>
        /// The properties on the target that are part of this path container, properties
        /// are considerate case insensitive.
        /// </summary>
        private ISet<string> targetProperties;

        /// <summary>
        /// Initializes a new instance of the ValidationTargetPath class.
        /// </summary>
        /// <param name="targetPath">The object path to whatever validation
        /// target is the target for this container.</param>
        /// <exception cref="ArgumentNullException">targetPath is null.</exception>
        public ValidationTargetPath(IObjectPath targetPath)
        {
            // A path is mandatory; properties may be added later, but there is always a target to
            // apply them to.
            if (targetPath == null) throw new ArgumentNullException(nameof(targetPath));
            this.TargetPath = targetPath;
            // Case-insensitive ordinal comparison, so "Name" and "name" count as one target
            // property.
            this.TargetProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets or private sets the path to the target object.
        /// </summary>
        public IObjectPath TargetPath
        {
            get { return this.targetPath; }
            private set { this.targetPath = value; }
        }

        /// <summary>
        /// Gets the properties on the target that are part of this path container.
        /// </summary>
        public ISet<string> TargetProperties
        {
            get { return this.targetProperties; }
            // Only the constructor assigns the set, so TargetProperties is never null after
            // construction, though callers can still add to or clear it.
            private set { this.targetProperties = value; }
        }

        /// <summary>
        /// Method for adding a target property to object path target.
        /// </summary>
        /// <typeparam name="T">The target object type.</typeparam>
        /// <typeparam name="TProperty">The property type.</typeparam>
        /// <param name="propertyLambda">A lambda expression specifying the property.</param>
        /// <exception cref="ArgumentNullException">propertyLambda is null.</exception>
        public void AddProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda)
        {
            if (propertyLambda == null) throw new ArgumentNullException(nameof(propertyLambda));
            // The name is taken from the expression only; whether it is a property of T is not
            // checked here.
            var propertyName = ExpressionUtils.GetPropertyName(propertyLambda);
            // Adding a duplicate is a no-op on the set rather than an error.
            this.TargetProperties.Add(propertyName);
        }

        /// <summary>
        /// Method for adding to property to the path based on a getter function.
        /// </summary>
        /// <typeparam name="TProperty">The property type.</typeparam>
        /// <param name="propertyLambda">A lambda expression specifying the property.</param>
        public void AddProperty<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            if (propertyLambda == null) throw new ArgumentNullException(nameof(propertyLambda));
            // Used by the factory methods with closures like () => this.Value; the captured
            // instance is not recorded, only the member name.
            var propertyName = ExpressionUtils.GetPropertyName(propertyLambda);
            this.TargetProperties.Add(propertyName);
        }

        /// <summary>
        /// Method for adding a property directly via its name.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <exception cref="ArgumentNullException">propertyName is null or empty.</exception>
        public void AddProperty(string propertyName)
        {
            // Matches the factory overload taking a name: empty names are rejected along with
            // null.
            if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException(nameof(propertyName));
            this.TargetProperties.Add(propertyName);
        }
    }
}
