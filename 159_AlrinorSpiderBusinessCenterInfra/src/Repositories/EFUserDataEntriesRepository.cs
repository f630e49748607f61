/*
 * Stores and reads contact form entries, opening a fresh database context from the base repository
 * for each call and saving each write before it is disposed. Entries go through the ToEntityModel,
 * Assign and ToModel helpers, and adds and edits both write position 10, while reads sort by
 * position. Delete and modify do nothing when no row has the given id.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Repository for managing UserDataEntries from persistence.
    /// </summary>
    internal sealed class EFUserDataEntriesRepository : EFBaseRepository, IUserDataEntriesRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EFUserDataEntriesRepository"/> class.
        /// </summary>
        /// <param name="sbcContextProvider">The db context provider creating new db contexts</param>
        /// <param name="dateProvider">The date provider providing system date/time</param>
        public EFUserDataEntriesRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {
        }

        void IUserDataEntriesRepository.AddContactFormEntry(UserContactFormEntry entry)
        {
            using (var dbContext = OpenContext())
            {
                // Each new entry is stored with position 10.
                var entity = entry.ToEntityModel(10);
                dbContext.UserDataEntries.Add(entity);
                dbContext.SaveChanges();
            }
        }

        void IUserDataEntriesRepository.DeleteContactFormEntry(int entryId)
        {
            using (var dbContext = OpenContext())
            {
                var entity = dbContext.UserDataEntries.FirstOrDefault(e => e.Id == entryId);
                if (entity != null)
                {
                    dbContext.UserDataEntries.Remove(entity);
                    dbContext.SaveChanges();
                }
            }
        }

        void IUserDataEntriesRepository.ModifyContactFormEntry(UserContactFormEntry entry)
        {
            using (var dbContext = OpenContext())
            {
                var entity = dbContext.UserDataEntries.Where(u => u.Id == entry.Id).FirstOrDefault();

                if (entity != null)
                {
                    // Assign overwrites every mapped field, and it sets the position to 10,
                    // replacing whatever position the row had.
                    entity.Assign(entry, 10);
                    dbContext.SaveChanges();
                }
            }
        }

        IList<UserContactFormEntry> IUserDataEntriesRepository.GetContactFormEntries()
        {
            using (var dbContext = OpenContext())
            {
                var models = new List<UserContactFormEntry>();
                // Entries that share a position keep no order set by this query.
                foreach (var entry in dbContext.UserDataEntries.OrderBy(e => e.Position))
                {
                    models.Add(entry.ToModel());
                }

                // The result is an array behind IList, so callers that try to add or remove items
                // get a NotSupportedException.
                return models.ToArray();
            }
        }
    }
}
