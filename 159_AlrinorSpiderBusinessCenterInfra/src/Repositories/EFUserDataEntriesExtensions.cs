using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// User Data Entries extension helpers.
    /// </summary>
    internal static class EFUserDataEntriesExtensions
    {
        /// <summary>
        /// Extension method for converting UserDataEntries to UserContactFormEntry.
        /// </summary>
        /// <param name="entry">The entity instance of the UserDataEntries.</param>
        /// <returns>The UserContactFormEntry instance.</returns>
        internal static UserContactFormEntry ToModel(this UserDataEntries entry)
        {
            // OriginalLabel starts equal to Label. Position is not carried into the model.
            return new UserContactFormEntry
            {
                Label = entry.Label,
                OriginalLabel = entry.Label,
                Length = entry.Length,
                AssistanceText = entry.AssistanceText,
                Id = entry.Id,
                Type = (UserContactFormEntryType)entry.Type,
                IsMandatory = entry.Mandatory,
                IsMultiline = entry.Multiline,
                IsPublished = entry.Published
            };
        }

        /// <summary>
        /// Extension method for assigning the UserContactFormEntry vales to UserDataEntries.
        /// </summary>
        /// <param name="entityEntry">The entity instance of the UserDataEntries.</param>
        /// <param name="modelEntry">The model instance of the UserContactFormEntry.</param>
        /// <param name="position">The position / index of the element in the colleciton of values.</param>
        internal static void Assign(this UserDataEntries entityEntry, UserContactFormEntry modelEntry, int position)
        {
            // Id is never assigned, so an existing entity keeps its key and a new one keeps the
            // default.
            entityEntry.Label = modelEntry.Label;
            entityEntry.AssistanceText = modelEntry.AssistanceText;
            entityEntry.Length = modelEntry.Length;
            // The enum is stored as its underlying int, matching the cast back in ToModel.
            entityEntry.Type = (int)modelEntry.Type;
            entityEntry.Mandatory = modelEntry.IsMandatory;
            entityEntry.Multiline = modelEntry.IsMultiline;
            entityEntry.Published = modelEntry.IsPublished;
            entityEntry.Position = position;
        }

        /// <summary>
        /// Extension method for converting UserContactFormEntry to UserDataEntries.
        /// </summary>
        /// <param name="entry">The model instance of the UserContactFormEntry.</param>
        /// <param name="position">The position / index of the element in the colleciton of values.</param>
        /// <returns>The entity instance of the UserDataEntries.</returns>
        internal static UserDataEntries ToEntityModel(this UserContactFormEntry entry, int position)
        {
            // This builds a new entity whose position comes only from the argument, never from the
            // model.
            var userDataEntry = new UserDataEntries();
            userDataEntry.Assign(entry, position);
            return userDataEntry;
        }
    }
}
