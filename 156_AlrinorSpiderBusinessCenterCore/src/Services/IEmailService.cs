using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Sends e-mail through the configured outgoing mail server.
    /// </summary>
    public interface IEmailService
    {
        /// <summary>
        /// Configures the server with the provided information
        /// </summary>
        /// <param name="serverAddress">Address of outgoing mail server</param>
        /// <param name="port">Listening port of outgoing mail server</param>
        /// <param name="senderAddress">Address appearing as sender in outgoing email</param>
        /// <param name="userName">User name of authenticating to outgoing mail server</param>
        /// <param name="password">Password of authenticating to outgoing mail server</param>
        /// <param name="enableSSLOrTLS">Indicating whether SSL or TLS will be used to connect to the outgoing mail server</param>
        void ConfigureServer(string serverAddress, int port, string senderAddress, string userName, string password, bool enableSSLOrTLS);

        /// <summary>
        /// This method will queue emails and send emasils using MailKit smpt client started as new task on separate threads
        /// </summary>
        /// <param name="address">Address of recepient</param>
        /// <param name="subject">Subject of email</param>
        /// <param name="message">Body of email</param>
        /// <param name="returnError">Flag indicating if errors should be returned</param>
        void SendEmail(string address, string subject, string message, bool isHtml, bool returnError, IEnumerable<EmailAttachment> attachments);
        /// <summary>
        /// This method will send emasils using MailKit smpt client
        /// </summary>
        /// <param name="address">Address of recepient</param>
        /// <param name="subject">Subject of email</param>
        /// <param name="message">Body of email</param>
        /// <param name="returnError">Flag indicating if errors should be returned</param>
        void SendEmailSync(string address, string subject, string message, bool isHtml, bool returnError);
    }
}
