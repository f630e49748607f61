using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Include all needed position value
    /// </summary>
    public sealed class ConnectionPosition
    {
        /// <summary>
        /// No unit or datum is fixed here. Because doubles default to zero, an unset position reads
        /// as 0, 0, 0, which cannot be told apart from a real position at that point.
        /// </summary>
        public double Lat { get; set; }
        public double Lon { get; set; }
        public double Height { get; set; }
    }

    /// <summary>
    /// Represents a SBC user connection
    /// </summary>
    public sealed class Connection
    {
        /// <summary>
        /// The SBC subscription Id
        /// </summary>
        public string SubscriptionId { get; set; }

        /// <summary>
        /// This is a string identifier kept separate from SubscriptionId, so one subscription can
        /// appear on many connections.
        /// </summary>
        public string ConnectionId { get; set; }

        /// <summary>
        /// Username used by the client to establish SBC connection
        /// </summary>
        public string UserName { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// The rover type of the connection. It can be mobile device, base station reference station or virtual reference station
        /// </summary>
        public string RoverType { get; set; }

        /// <summary>
        /// SBC connection start time (in server's time zone)
        /// </summary>
        public DateTimeOffset Start { get; set; }

        /// <summary>
        /// SBC connection stop/end time (in server's time zone)
        /// </summary>
        public DateTimeOffset Stop { get; set; }

        /// <summary>
        /// SBC connection duration(total connection minus its break intervals)
        /// </summary>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// The connection position of the connection
        /// </summary>
        public ConnectionPosition Position { get; set; }
        /// <summary>
        /// Whether DetailedConnectionLog for this connection exists
        /// </summary>
        public bool HasDetailedConnectionLog { get; set; }

        /// <summary>
        /// The credential Id used to establish SBC connection
        /// </summary>
        public int CredentialId { get; set; }

        /// <summary>
        /// The user name of the credential used to establish SBC connection
        /// </summary>
        public string CredentialName { get; set; }

        /// <summary>
        /// Holds the host name of the RTK server that served this connection.
        /// </summary>
        public string RtkServerHostName {get; set; }

        ///<summary>
        /// If the ArticleNumber of ServicePackage was blank.
        /// Here we Add the ServicePackageName to Connection service type
        ///</summary>
        public string ArticleNumber { get; set; }

        ///<summary>
        /// First data duration.
        ///</summary>
        public TimeSpan TimeToFirstData { get; set; }

        ///<summary>
        /// No correction time duration.
        ///</summary>
        public TimeSpan NoCorrectionTime { get; set; }

        ///<summary>
        /// Single base correction time duration.
        ///</summary>
        public TimeSpan SingleBaseTime { get; set; }

        ///<summary>
        /// Network RTK correction time duration.
        ///</summary>
        public TimeSpan NetworkRtkTime { get; set; }
    }

    /// <summary>
    /// Connections holds one chunk of results. IsCompleted is set separately and tells the reader
    /// whether the producer has finished.
    /// </summary>
    public sealed class ConnectionsChunkResult
    {
        public bool IsCompleted { get; set; }
        public IList<Connection> Connections { get; set; }
    }

    public sealed class ConnectionSearchEntriesQueryResult
    {
        public ConnectionSearchEntry ConnectionSearchEntry { get; set; }
    }

    /// <summary>
    /// Each list starts out empty, so reading or enumerating it needs no null check unless a setter
    /// assigns null.
    /// </summary>
    public sealed class ConnectionSearchEntry
    {
        public IList<string> SbcSubscriptionIdsDistinct { get; set; } = new List<string>();
        public IList<string> SbcUserNamesDistinct { get; set; } = new List<string>();
        public IList<string> SbcCredentialNamesDistinct { get; set; } = new List<string>();
        public IList<string> NtripUserAgentsDistinct { get; set; } = new List<string>();
        public IList<string> CompanyNamesDistinct { get; set; } = new List<string>();
    }

    /// <summary>
    /// TotalCount is a long held apart from Connections, so it can be larger than the number of
    /// connections in this page.
    /// </summary>
    public sealed class ConnectionsQueryResult
    {
        public IList<Connection> Connections { get; set; }
        public long TotalCount { get; set; }
    }

    /// <summary>
    /// Carries only a session id and a total. The connections themselves are delivered separately
    /// under that SessionId.
    /// </summary>
    public sealed class ConnectionsStreamingResult
    {
        public Guid SessionId { get; set; }
        public long TotalCount { get; set; }
    }

}
