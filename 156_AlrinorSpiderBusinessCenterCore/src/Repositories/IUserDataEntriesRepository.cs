/*
 * Declares add, modify, delete and list operations for contact form entries, where deletion takes
 * only an integer entry id while add and modify take the whole entry.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IUserDataEntriesRepository
    {
        #region Contact form

        void AddContactFormEntry(UserContactFormEntry entry);

        void DeleteContactFormEntry(int entryId);

        void ModifyContactFormEntry(UserContactFormEntry entry);

        IList<UserContactFormEntry> GetContactFormEntries();

        #endregion
    }
}
