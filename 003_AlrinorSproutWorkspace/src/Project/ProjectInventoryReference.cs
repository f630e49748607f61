using System;

using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Represents a reference to an <see cref="Inventory"/> of a project.
    /// </summary>
    [Serializable]
    public sealed class ProjectInventoryReference
    {
        private readonly Inventory inventory;
        private readonly IProjectReference project;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectInventoryReference"/> class.
        /// </summary>
        /// <param name="project">The project the inventory belongs to.</param>
        /// <param name="inventory">The inventory.</param>
        internal ProjectInventoryReference(IProjectReference project, Inventory inventory)
        {
            // Both parts are required, so the Project and Inventory properties are never null once
            // the object is constructed.
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            if (inventory == null)
            {
                throw new ArgumentNullException("inventory");
            }

            this.inventory = inventory;
            this.project = project;
        }

        /// <summary>
        /// Gets the <see cref="Inventory"/>.
        /// </summary>
        public Inventory Inventory
        {
            get
            {
                return this.inventory;
            }
        }

        /// <summary>
        /// Gets the <see cref="IProjectReference "/> .
        /// </summary>
        public IProjectReference Project
        {
            get
            {
                return this.project;
            }
        }
        
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left value.</param>
        /// <param name="right">The right value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(ProjectInventoryReference left, ProjectInventoryReference right)
        {
            // Delegates to object.Equals, which handles null on either side and then calls the
            // Equals override. Two nulls compare equal, and a null never equals an instance.
            return object.Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left value.</param>
        /// <param name="right">The right value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(ProjectInventoryReference left, ProjectInventoryReference right)
        {
            return !object.Equals(left, right);
        }

        #region IEquatable<ProjectInventoryReference> Members

        /// <summary>
        /// Determines whether the specified value is equal to the current value.
        /// </summary>
        /// <param name="other">The specified value.</param>
        /// <returns>
        /// True when the values are equal; false otherwise.
        /// </returns>
        public bool Equals(ProjectInventoryReference other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two references are equal when both the project and the inventory are equal by their
            // own Equals, not when they are the same instance. GetHashCode must stay consistent
            // with this.
            return object.Equals(other.Project, this.Project) && object.Equals(other.Inventory, this.Inventory);
        }

        #endregion

        #region Object<ProjectInventoryReference> Overrides

        /// <summary>
        /// Determines whether the specified value is equal to the current value.
        /// </summary>
        /// <param name="obj">The specified value.</param>
        /// <returns>
        /// True when the values are equal; false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            
            // Compares exact runtime types rather than using "is", so equality stays symmetric.
            // The class is sealed, so this only rejects unrelated types.
            if (obj.GetType() != typeof(ProjectInventoryReference))
            {
                return false;
            }
  
            return this.Equals((ProjectInventoryReference)obj);
        }

        /// <summary>
        /// Gets a hash code for the current value.
        /// </summary>
        /// <returns>
        /// The value's hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Combines both hash codes with the multiplier 397 so that swapping project and
            // inventory changes the result. The null checks never fire, because the constructor
            // rejects nulls. For example, hashes 1 and 2 give (1 * 397) ^ 2 = 399.
            return ((this.Project != null ? this.Project.GetHashCode() : 0) * 397) ^ (this.Inventory != null ? this.Inventory.GetHashCode() : 0);
        }

        #endregion
    }
}
