/*
 * Holds a named group of property definitions for an owner type and keeps the group free of
 * duplicates. The constructor sends each supplied definition through TryAddPropertyDefinition, so
 * duplicates in the input collapse to their first occurrence. Later additions go through the same
 * check.
 */
namespace Alrinor.Sprout.Data.Kml.Base
{
    using System.Collections.Generic;

    internal class PropertyCategory
    {
        #region Private Fields

        private readonly string name;
        private readonly string ownerType;
        /// <summary>
        /// Created empty in the constructor and returned by PropertyDefinitions typed as
        /// IEnumerable.
        /// </summary>
        private readonly IList<PropertyDefinition> propertyDefinitions;

        #endregion Private Fields

        #region Public Constructors

        public PropertyCategory(string name, string ownerType, IEnumerable<PropertyDefinition> propertyDefinitions)
        {
            // Initialize
            this.propertyDefinitions = new List<PropertyDefinition>();
            this.name = name;
            this.ownerType = ownerType;
            // A null sequence is accepted and leaves the category empty instead of throwing.
            if (propertyDefinitions != null)
            {
                foreach (PropertyDefinition propertyDefinition in propertyDefinitions)
                {
                    // Add the specified propertyDefinition to the collection. We simply ignore it if it's already in the collection.
                    _ = this.TryAddPropertyDefinition(propertyDefinition);
                }
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string OwnerType
        {
            get
            {
                return ownerType;
            }
        }

        public IEnumerable<PropertyDefinition> PropertyDefinitions
        {
            get
            {
                return propertyDefinitions;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public bool TryAddPropertyDefinition(PropertyDefinition propertyDefinition)
        {
            // If we find a match, we ignore the add operation.
            if (propertyDefinitions.Contains(propertyDefinition))
            {
                return false;
            }

            // No match was found so we add the new item.
            propertyDefinitions.Add(propertyDefinition);

            return true;
        }

        #endregion Public Methods
    }
}
