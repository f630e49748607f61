/*
 * Stores one notification with a resolved sender and one recipient row per known user, persisting
 * them in a single SaveChanges call on a context that is opened and disposed inside the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Mappings;
using Alrinor.Spider.BusinessCenter.Utils.Extensions;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    internal sealed class EFNotificationsRepository : EFBaseRepository, INotificationsRepository
    {
        public EFNotificationsRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider) : base(
            sbcContextProvider, dateProvider)
        {
        }


        void INotificationsRepository.AddNotification(string                                message,
                                                      DateTime                              timestamp,
                                                      IDictionary<int, NotificationChannels>  recipientsDetails,
                                                      int?                                  senderId)
        {
            using (var context = OpenContext(false))
            {
                // With no recipients nothing is written, although the context has already been
                // opened.
                if (recipientsDetails.Empty())
                    return;
                // An explicit sender id that matches no user leaves Sender null; with no id, the
                // SuperAdministrator with the lowest Id is used.
                var sender = senderId.HasValue ? context.Users.FirstOrDefault(u=> u.Id == senderId.Value) :
                                                context.Users.Where(u=> u.Privileges == UserPrivileges.SuperAdministrator).OrderBy(u=> u.Id).FirstOrDefault();

                var notification = new Notifications() {Message=message, Time = timestamp, Sender = sender};

                int[] recipientsIds = recipientsDetails.Keys.ToArray();
                // Keys with no matching user are dropped silently: for keys 3 and 7 where only
                // user 3 exists, one recipient row is added.
                var recipeints = context.Users.Where(x => recipientsIds.Contains(x.Id));
                foreach (var recipeint in recipeints)
                {
                    // The lookup cannot miss, since the query returns only users whose Id is a
                    // key; the channels enum is stored as its int value.
                    var channels = (int)recipientsDetails[recipeint.Id];
                    notification.Recipients.Add(new NotificationsRecipients()
                    {
                        Channels = channels,
                        User= recipeint
                    });
                }
                context.Notifications.Add(notification);
                context.SaveChanges();
            }
        }
    }
}
