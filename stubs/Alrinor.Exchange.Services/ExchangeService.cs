// Stand-in for the Alrinor Exchange (LEX) cloud service, which can't be had here: keeps users,
// sessions and messages in memory behind the service contracts of part 103.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Exchange.Services.ServiceInterface;

namespace Alrinor.Exchange.Services
{
    public sealed class ExchangeService : ISingleSignOn, IDataAccess, IDataExchange
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, KeyValuePair<string, LexUser>> accounts = new Dictionary<string, KeyValuePair<string, LexUser>>();
        private readonly Dictionary<string, LexUser> sessions = new Dictionary<string, LexUser>();
        private readonly Dictionary<int, LexMessage> messages = new Dictionary<int, LexMessage>();
        private readonly Dictionary<int, byte[]> contents = new Dictionary<int, byte[]>();
        private int nextMessageId = 1;

        /// <summary>Addresses handed out at login; set by the host.</summary>
        public string DataAccessServiceUri { get; set; }
        public string DataExchangeServiceUri { get; set; }

        /// <summary>When set, a login with another SLA id gets this id and SlaUrl back instead of a session.</summary>
        public string RequiredSlaId { get; set; }
        public string SlaUrl { get; set; }

        public void AddAccount(string userName, string password, LexUser user)
        {
            lock (sync) accounts[userName] = new KeyValuePair<string, LexUser>(password, user);
        }

        public LogInResult LogIn(string userName, string password, string slaId)
        {
            lock (sync)
            {
                KeyValuePair<string, LexUser> account;
                if (!accounts.TryGetValue(userName, out account) || account.Key != password)
                    throw new UnauthorizedAccessException("Unknown user or wrong password");
                if (!string.IsNullOrEmpty(RequiredSlaId) && RequiredSlaId != slaId)
                    return new LogInResult { SlaId = RequiredSlaId, SlaUrl = SlaUrl };
                var token = Guid.NewGuid().ToString("N");
                sessions[token] = account.Value;
                return new LogInResult(token, account.Value)
                {
                    DataAccessServiceUri = DataAccessServiceUri,
                    DataExchangeServiceUri = DataExchangeServiceUri,
                    ServiceVersion = typeof(LogInResult).Assembly.GetName().Version.ToString()
                };
            }
        }

        public void Logout(string AccessToken)
        {
            lock (sync) sessions.Remove(AccessToken);
        }

        public InboxResult GetInboxItems(string AccessKey, string LastGetTimeTicks)
        {
            lock (sync)
            {
                var user = UserOf(AccessKey);
                var inbox = messages.Values.Where(m => contents.ContainsKey(m.Id) && m.Recipients.Any(r => r.Id == user.Id && !r.HasDoneDownload()));
                return new InboxResult { Messages = inbox.ToArray(), HasNewMessages = inbox.Any() };
            }
        }

        public LexUser[] GetUsers(string AccessKey)
        {
            lock (sync)
            {
                var user = UserOf(AccessKey);
                return accounts.Values.Select(a => a.Value).Where(u => u.Id != user.Id).ToArray();
            }
        }

        public LexMessage[] GetSentHistory(string AccessKey, string LastGetTimeTicks)
        {
            lock (sync)
            {
                var user = UserOf(AccessKey);
                return messages.Values.Where(m => m.SenderId == user.Id).ToArray();
            }
        }

        public LexMessage[] GetReceivedHistory(string AccessKey, string LastGetTimeTicks)
        {
            lock (sync)
            {
                var user = UserOf(AccessKey);
                return messages.Values.Where(m => m.Recipients.Any(r => r.Id == user.Id && r.HasDoneDownload())).ToArray();
            }
        }

        public Stream Download(string accessToken, string messageId, string filePosition)
        {
            lock (sync)
            {
                var data = ContentOf(accessToken, messageId);
                int position = int.Parse(filePosition);
                return new MemoryStream(data, position, data.Length - position, false);
            }
        }

        public void CommitDownload(string accessToken, string messageId)
        {
            SetDownloadTime(accessToken, messageId, DateTime.UtcNow);
        }

        public void ResetDownload(string accessToken, string messageId)
        {
            SetDownloadTime(accessToken, messageId, DateTime.MinValue);
        }

        public UploadResult InitializeUpload(string accessToken, LexMessage item)
        {
            lock (sync)
            {
                var user = UserOf(accessToken);
                if (item.SenderId != user.Id)
                    throw new UnauthorizedAccessException("Sender is not the logged-in user");
                item.Id = nextMessageId++;
                messages[item.Id] = item;
                return new UploadResult(false, 0, item.Id);
            }
        }

        public UploadResult Upload(string accessToken, string messageId, string filePosition, string bufferSize, Stream data)
        {
            var received = new MemoryStream();
            data.CopyTo(received);
            lock (sync)
            {
                UserOf(accessToken);
                var message = MessageOf(messageId);
                var stored = new MemoryStream();
                byte[] previous;
                if (contents.TryGetValue(message.Id, out previous))
                    stored.Write(previous, 0, previous.Length);
                stored.Position = long.Parse(filePosition);
                received.WriteTo(stored);
                contents[message.Id] = stored.ToArray();
                message.UploadFinished = DateTime.UtcNow;
                return new UploadResult(false, stored.Length, message.Id);
            }
        }

        public void Delete(string accessToken, string messageId)
        {
            lock (sync)
            {
                UserOf(accessToken);
                var message = MessageOf(messageId);
                messages.Remove(message.Id);
                contents.Remove(message.Id);
            }
        }

        private void SetDownloadTime(string accessToken, string messageId, DateTime time)
        {
            lock (sync)
            {
                var user = UserOf(accessToken);
                var recipient = MessageOf(messageId).Recipients.FirstOrDefault(r => r.Id == user.Id);
                if (recipient == null)
                    throw new UnauthorizedAccessException("Not a recipient of this message");
                recipient.TimeOfDownload = time;
            }
        }

        private LexUser UserOf(string accessToken)
        {
            LexUser user;
            if (accessToken == null || !sessions.TryGetValue(accessToken, out user))
                throw new UnauthorizedAccessException("Access token is not valid");
            return user;
        }

        private LexMessage MessageOf(string messageId)
        {
            LexMessage message;
            if (!messages.TryGetValue(int.Parse(messageId), out message))
                throw new FileNotFoundException("No message " + messageId);
            return message;
        }

        private byte[] ContentOf(string accessToken, string messageId)
        {
            var user = UserOf(accessToken);
            var message = MessageOf(messageId);
            byte[] data;
            if (message.Recipients.All(r => r.Id != user.Id) || !contents.TryGetValue(message.Id, out data))
                throw new FileNotFoundException("No content for message " + messageId);
            return data;
        }
    }
}
