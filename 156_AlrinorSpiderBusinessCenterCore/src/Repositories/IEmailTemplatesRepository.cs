/*
 * Builds e-mail bodies from templates chosen by EmailKind and language. Each method returns the
 * body text and passes the subject template back through an out parameter. The methods differ only
 * in which user, link, count, date or message values they supply to the template.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with e-mail templates.
    /// </summary>
    public interface IEmailTemplatesRepository
    {
        string GetTextForUser(EmailKind kind, string language, User user, string recoveryPasswordLink, string recoveryPasswordExpiration, out string subjectTemplate);

        string GetTextUserForAdmin(EmailKind kind, string language, User user, UserContactFormEntry[] dynamicEntries, string contactMessage, out string subjectTemplate);

        string GetTextForSubscription(EmailKind kind, string language, User user, string activationLink, int daysToExpire, string orderNumber, string contactMessage, string subscriptionsNames, out string subjectTemplate);

        string GetTextForXpos(EmailKind kind, string language, User user, System.DateTime coordinateComputationRequestTime, string postProcessingResultComputationLink, out string subjectTemplate);
    }
}
