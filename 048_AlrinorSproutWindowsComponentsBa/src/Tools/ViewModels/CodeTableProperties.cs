/*
 * Holds four text values for binding: created date, creator name, description and name; each
 * setter stores and announces a new value only when it differs from the current one.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    /// <summary>
    /// What the backstage view sees
    /// </summary>
    class CodeTableProperties : Caliburn.Micro.PropertyChangedBase
    {
        /// <summary>
        /// The data members
        /// </summary>
        private string createdDate, creatorName, description, name;

        /// <summary>
        /// The CreatedDate
        /// </summary>
        public string CreatedDate
        {
            get => createdDate;
            set
            {
                // The static string.Equals treats two nulls as equal, so assigning null over null
                // or "abc" over "abc" returns early and raises no notification.
                if (string.Equals(createdDate, value))
                    return;

                createdDate = value;
                // Notifying after the assignment means a listener that reads CreatedDate in
                // response already sees the new value.
                NotifyOfPropertyChange(nameof(CreatedDate));
            }
        }

        /// <summary>
        /// The CreatorName
        /// </summary>
        public string CreatorName
        {
            get => creatorName;
            set
            {
                if (string.Equals(creatorName, value))
                    return;

                creatorName = value;
                NotifyOfPropertyChange(nameof(CreatorName));
            }
        }

        /// <summary>
        /// The Description
        /// </summary>
        public string Description
        {
            get => description;
            set
            {
                // The comparison is ordinal and case-sensitive, so changing "Text" to "text" still
                // counts as a change and notifies.
                if (string.Equals(description, value))
                    return;

                description = value;
                NotifyOfPropertyChange(nameof(Description));
            }
        }

        /// <summary>
        /// The Name
        /// </summary>
        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value))
                    return;

                name = value;
                // nameof keeps the announced name in step with the property if it is renamed.
                NotifyOfPropertyChange(nameof(Name));
            }
        }
    }
}
