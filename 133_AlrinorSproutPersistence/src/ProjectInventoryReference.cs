using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Encapsulates a reference to an inventory object referenced in a project.
    /// </summary>
    [Serializable]
    public sealed class ProjectInventoryReference
    {
        #region Member Variables

        private Inventory inventory = null;
        private IProjectReference project = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ProjectInventoryReference"/> class.
        /// </summary>
        /// <param name="project">A reference to the project file where the instrument is being referenced from </param>
        /// <param name="inventory">A reference to the inventory object containing details about the inventory object</param>
        public ProjectInventoryReference(IProjectReference project, Inventory inventory)
        {
            Project = project;
            Inventory = inventory;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a reference to an inventory object.
        /// </summary>
        public Inventory Inventory
        {
            get
            {
                return this.inventory;
            }
            private set
            {
                this.inventory = value;
            }
        }

        /// <summary>
        /// Gets a reference to the project containing the inventory object.
        /// </summary>
        public IProjectReference Project
        {
            get
            {
                return this.project;
            }

            private set
            {
                this.project = value;
            }
        }
        #endregion

        #region Operators

        /// <summary>
        /// Determines whether two instances are equal.
        /// </summary>
        /// <param name="left">The first <see cref="ProjectInventoryReference"/> for comparison.
        /// </param>
        /// <param name="right">The second <see cref="ProjectInventoryReference"/> for comparison.
        /// </param>
        /// <returns>true if the two objects are equal.
        /// Otherwise, returns false.</returns>
        public static bool operator ==(ProjectInventoryReference left, ProjectInventoryReference right)
        {
            // Identical references, including both null, are equal. This check also returns early
            // before any null dereference.
            if (Object.ReferenceEquals(left, right))
            {
                return true;
            }

            // Exactly one side being null means the two are not equal. Both being null was already
            // handled above.
            if (Object.ReferenceEquals(left, null) || Object.ReferenceEquals(right, null))
            {
                return false;
            }

            // Comparison falls through to value equality on Project and Inventory.
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two instances are not equal.
        /// </summary>
        /// <param name="left">The first <see cref="ProjectInventoryReference"/> for comparison.
        /// </param>
        /// <param name="right">The second <see cref="ProjectInventoryReference"/> for comparison.
        /// </param>
        /// <returns>false, if the two objects are not equal.
        /// Otherwise, return true.</returns>
        public static bool operator !=(ProjectInventoryReference left, ProjectInventoryReference right)
        {
            return !(left == right);
        }
        #endregion

        #region Public Overriding Methods

        /// <summary>
        /// Determines whether the both are equal.
        /// </summary>
        /// <param name="other">The second <see cref="ProjectInventoryReference"/> for comparison.
        /// </param>
        /// <returns>true if the both equal. Otherwise, false.</returns>
        public bool Equals(ProjectInventoryReference other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // Object.Equals tolerates null members, so two references that both have a null
            // Project or Inventory still compare equal on that member.
            return Object.Equals(this.Project, other.Project) && Object.Equals(this.Inventory, other.Inventory);
        }

        /// <summary>
        /// Determines whether the both are equal.
        /// </summary>
        /// <param name="obj">The second <see cref="ProjectInventoryReference"/> for comparison.
        /// </param>
        /// <returns>true if the both equal. Otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // An exact type match is required. The class is sealed, so this only excludes
            // unrelated types.
            if (obj.GetType() != typeof(ProjectInventoryReference))
            {
                return false;
            }

            return this.Equals((ProjectInventoryReference)obj);
        }

        /// <summary>
        /// Overrides Object.GetHashCode().
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Both members are combined, so equal instances hash equally. Multiplying by the
                // odd prime 397 spreads the bits, and unchecked lets it wrap on overflow, e.g.
                // 10*397 ^ 5 = 3970 ^ 5 = 3975. Hashing dereferences both members, so Project and
                // Inventory must be non-null.
                return (this.Project.GetHashCode() * 397) ^ this.Inventory.GetHashCode();
            }
        }
        #endregion
    }
}
