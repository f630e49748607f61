/*
 * Typed rule variant: T must be Identifyable, so GetNotification takes the concrete type directly.
 */
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface INotificationValidityRule<T> : INotificationValidityRule
        where T : Identifyable
    {
        Notification GetNotification(IDocumentContext context, T identifyable);
    }
}
