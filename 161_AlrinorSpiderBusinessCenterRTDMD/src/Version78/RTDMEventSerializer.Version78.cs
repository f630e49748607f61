/*
 * Converts RTDM events to and from a compact binary form that has no field names or lengths. Each
 * message is a type tag, read back as a single byte, followed by the fields of the event's class
 * chain with base fields first. Serialize and Deserialize dispatch on that tag to a per-type
 * method. Each per-type method first calls the method for its base layout (plain event, rover,
 * rover RTK, site or batch) and then appends its own fields, so the write and read sides must list
 * the same fields in the same order with the same widths. Batch-shaped events nest whole tagged
 * events, and the reader recurses through Deserialize for each one. Readers come in pairs: one
 * creates the object and the other fills an object it is given, which is how derived types reuse a
 * parent's reader.
 */
using System;
using System.IO;
using System.Text;
using Alrinor.Spider.BusinessCenter.RTDM.Dom.Version77;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78
{
    public class RTDMEventSerializer
    {
        /// <summary>
        /// Shared instance for callers that do not need their own. The class has no mutable fields
        /// and every scratch buffer is a local, so this object carries no state between calls.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();
        /// <summary>
        /// Size of the scratch byte array that each serializing method allocates once and passes to
        /// every WriteString0 or WriteString0Array call it makes.
        /// </summary>
        private const int StringBufferSize = 1024;
        #region Serialize

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="rtdmEvent">被序列号的消息</param>
        /// <returns></returns>
        public byte[] Serialize(RTDMEvent rtdmEvent)
        {
            // The writer owns the MemoryStream and disposes it when the using block ends, so the
            // bytes are copied out with ToArray before the block is left.
            using (var writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(writer, rtdmEvent);
                return (writer.BaseStream as MemoryStream).ToArray();
            }
        }

        /// <summary>
        /// Writes a complete tagged message into an existing writer, so several events can be
        /// appended to one stream or nested inside a batch. The tag comes from GetEventType rather
        /// than from the runtime type, so the cast in a case throws InvalidCastException if an
        /// event reports a tag that does not belong to its class.
        /// </summary>
        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            var rtdmEventType = rtdmEvent.GetEventType();
            // The tag goes first because Deserialize reads one byte before anything else to choose
            // the reader; the per-type body follows with no length prefix.
            writer.WriteEnumByte(rtdmEventType);
            switch (rtdmEventType)
            {
                case RTDMEventType.AuthenticateRequest:
                    SerializeAuthenticateRequestEvent(writer, (RTDMAuthenticateRequestEvent)rtdmEvent);
                    break;
                case RTDMEventType.AuthenticateResponse:
                    SerializeAuthenticateResponseEvent(writer, (RTDMAuthenticateResponseEvent)rtdmEvent);
                    break;
                case RTDMEventType.Batch:
                    SerializeBatchEvent(writer, (RTDMBatchEvent)rtdmEvent);
                    break;
                case RTDMEventType.QualityOfService:
                    SerializeQualityOfServiceEvent(writer, (RTDMQualityOfServiceEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverCache:
                    SerializeRoverCacheEvent(writer, (RTDMRoverCacheEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionEnd:
                    SerializeRoverConnectionEndEvent(writer, (RTDMRoverConnectionEndEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionStart:
                    SerializeRoverConnectionStartEvent(writer, (RTDMRoverConnectionStartEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverRemove:
                    SerializeRoverRemoveEvent(writer, (RTDMRoverRemoveEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverSendTextMessage:
                    SerializeRoverSendTextMessageEvent(writer, (RTDMRoverSendTextMessageEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverUpdate:
                    SerializeRoverUpdateEvent(writer, (RTDMRoverUpdateEvent)rtdmEvent);
                    break;
                case RTDMEventType.TimeRequest:
                    SerializeTimeRequestEvent(writer, (RTDMTimeRequestEvent)rtdmEvent);
                    break;
                case RTDMEventType.TimeResponse:
                    SerializeTimeResponseEvent(writer, (RTDMTimeResponseEvent)rtdmEvent);
                    break;
                case RTDMEventType.DataProviderStatusUpdate:
                    SerializeDataProviderStatusUpdateEvent(writer, (RTDMDataProviderStatusUpdateEvent)rtdmEvent);
                    break;
                case RTDMEventType.RequestDataRefresh:
                    SerializeRequestDataRefreshEvent(writer, (RTDMRequestDataRefreshEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionAlive:
                    SerializeRoverConnectionAliveEvent(writer, (RTDMRoverConnectionAliveEvent)rtdmEvent);
                    break;
                case RTDMEventType.SiteCache:
                    SerializeSiteCacheEvent(writer, (RTDMSiteCacheEvent)rtdmEvent);
                    break;
                case RTDMEventType.SiteNetworkFixingStatusUpdate:
                    SerializeSiteNetworkFixingStatusUpdateEvent(writer, (RTDMSiteNetworkFixingStatusUpdateEvent)rtdmEvent);
                    break;
                case RTDMEventType.SiteNetworkFixingStatusRemove:
                    SerializeSiteNetworkFixingStatusRemoveEvent(writer, (RTDMSiteNetworkFixingStatusRemoveEvent)rtdmEvent);
                    break;
                // These two cases write the Version77 logging classes rather than classes from
                // this namespace.
                case RTDMEventType.Logging:
                    SerializeLoggingEvent(writer, (Version77.RTDMLoggingEvent)rtdmEvent);
                    break;
                case RTDMEventType.LoggingCache:
                    SerializeLoggingCacheEvent(writer, (Version77.RTDMLoggingCacheEvent)rtdmEvent);
                    break;
                // Any tag without a case here ends serialization with an ArgumentException. A new
                // event type needs a case both here and in Deserialize(BinaryReader).
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", "rtdmEvent");
            }
        }

        /// <summary>
        /// A time request body holds only the event time inherited through SerializeTimeEvent.
        /// </summary>
        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// A removal carries only the site identity (event time, SiteId, SiteServerId,
        /// NetworkServerHostName), without the ClusterId and FixingStatus that the update event
        /// adds.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusRemoveEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Layout is the event time, then Time0, then Time1, all through WriteDateTime;
        /// DeserializeTimeResponseEvent reads them back in the same order.
        /// </summary>
        public void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        /// <summary>
        /// Event time followed by the status enum, which ReadEnumByte&lt;RTDMDataProviderStatus&gt;
        /// reads back.
        /// </summary>
        public void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Status);
        }
        /// <summary>
        /// Authenticate events share nothing beyond the event time; the request and response
        /// methods append their own fields after this call.
        /// </summary>
        void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }
        /// <summary>
        /// Layout is the site fields, then ClusterId from SerializeSiteSatelliteStatusEvent, then
        /// FixingStatus as an enum byte.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusUpdateEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }
        public void SerializeLoggingEvent(BinaryWriter writer, Version77.RTDMLoggingEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }
        /// <summary>
        /// Always writes a zero UInt16 count after the event time, so no cached entries travel in
        /// this layout whatever the event holds. The reader consumes and discards that count.
        /// </summary>
        public void SerializeLoggingCacheEvent(BinaryWriter writer, Version77.RTDMLoggingCacheEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            //空的缓存消息
            writer.Write((UInt16)0);
        }
        void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// A rover cache uses the batch layout: event time, UInt16 count and the nested tagged
        /// events. Only the outer tag tells it apart from a plain batch.
        /// </summary>
        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Result comes before ClientId here, while the request writes ClientId first; each reader
        /// mirrors its own order.
        /// </summary>
        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// Nested events go through the full Serialize, so each one carries its own tag and may
        /// itself be a batch. Example: a batch holding a time request and a data refresh request
        /// writes the Batch tag, the batch event time, the count 2 as little-endian bytes 02 00,
        /// and then the tag and event time of each child. A null Events list is written as count 0
        /// and comes back from DeserializeBatchEvent as an empty list, not null.
        /// </summary>
        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            if (rtdmEvent.Events == null)
                writer.Write((UInt16)0);
            else
            {
                // The count is a UInt16, so one batch can describe at most 65535 nested events.
                // The reader loops exactly this many times and expects no end marker.
                writer.Write((UInt16)rtdmEvent.Events.Count);
                foreach (var @event in rtdmEvent.Events)
                {
                    Serialize(writer, @event);
                }
            }
        }
        /// <summary>
        /// Same layout as RoverCache and Batch; the difference lies only in the outer tag.
        /// </summary>
        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }
        /// <summary>
        /// The plain Write overloads are chosen by each property's compile-time type.
        /// DeserializeQualityOfServiceEvent reads Latency, MessagesFailed and MessagesSuccess as
        /// UInt32 and Reset as Boolean, so changing any of those property types changes the wire
        /// layout.
        /// </summary>
        public void SerializeQualityOfServiceEvent(BinaryWriter writer, RTDMQualityOfServiceEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.MessagesFailed);
            writer.Write(rtdmEvent.MessagesSuccess);
            writer.WriteDateTime(rtdmEvent.LastEventTime);
            writer.Write(rtdmEvent.Reset);
            writer.WriteEnumByte(rtdmEvent.DataProviderStatus);
        }

        /// <summary>
        /// Layout is event time, ClientId, Credentials, Channels. The buffer is created before the
        /// GUID write but is used only by the string write.
        /// </summary>
        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            var temp = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, temp);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        /// <summary>
        /// Shared prefix of every rover event: event time, JobID, OldJobID, NetworkServer,
        /// RtkServer. Derived rover layouts append after it, so inserting a field here shifts every
        /// rover message type.
        /// </summary>
        void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var temp = new byte[StringBufferSize];

            writer.WriteGuid(rtdmEvent.JobID);
            // OldJobID goes through the plain Write overload, and the reader takes it back with
            // ReadUInt32, so it must occupy four bytes.
            writer.Write(rtdmEvent.OldJobID);
            writer.WriteString0(rtdmEvent.NetworkServer, temp);
            writer.WriteString0(rtdmEvent.RtkServer, temp);
        }
        /// <summary>
        /// Adds one string, Message, after the rover prefix.
        /// </summary>
        public void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            // A second buffer of StringBufferSize bytes, separate from the one that
            // SerializeRoverEvent allocated.
            var temp = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, temp);
        }

        public void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Root of every layout. Each per-type writer reaches this through its base chain, so the
        /// event time is the first field after the tag in every message.
        /// </summary>
        void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);

        }

        /// <summary>
        /// Site fields followed by ClusterId, which DeserializeSiteSatelliteStatusEvent reads as
        /// UInt32.
        /// </summary>
        void SerializeSiteSatelliteStatusEvent(BinaryWriter writer, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.ClusterId);
        }

        public void SerializeRequestDataRefreshEvent(BinaryWriter writer, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// RTK prefix for connection-end, update and connection-start events. It is the rover
        /// prefix, then UserID (read back as UInt32), SBCUserID, RoverUserName, CredentialID
        /// (SBCUserID and CredentialID are both read back as Int32), CredentialUserName and
        /// StatusCode.
        /// </summary>
        void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var temp = new byte[StringBufferSize];
            writer.Write(rtdmEvent.UserID);
            writer.Write(rtdmEvent.SBCUserID);
            writer.WriteString0(rtdmEvent.RoverUserName, temp);
            writer.Write(rtdmEvent.CredentialID);
            writer.WriteString0(rtdmEvent.CredentialUserName, temp);

            // StatusCode uses the signed-byte writer, matched by
            // ReadEnumSByte<RTDMRoverStatusCode> on the reading side, unlike the other enums here,
            // which use the unsigned-byte pair.
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
        }

        /// <summary>
        /// Shared prefix of site events: event time, SiteId and SiteServerId (both read back as
        /// UInt32), then NetworkServerHostName.
        /// </summary>
        void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            var temp = new byte[StringBufferSize];
            writer.Write(rtdmEvent.SiteId);
            writer.Write(rtdmEvent.SiteServerId);
            writer.WriteString0(rtdmEvent.NetworkServerHostName, temp);
        }

        /// <summary>
        /// Connection-end adds only EndOfConnection after the RTK prefix, without the position data
        /// of RoverUpdate.
        /// </summary>
        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// The longest body: the RTK prefix followed by satellite counts, position and station
        /// data, connection details and UsedSites. The reader expects bytes for the two satellite
        /// counts, Single for Latency, HDOP and DistanceToReferenceStation, Double for the three
        /// coordinates, and Int32 for the three station ids and ClusterId.
        /// </summary>
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            var temp = new byte[StringBufferSize];
            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.Latency);

            writer.WriteString0(rtdmEvent.ReferenceStationName, temp);

            writer.Write(rtdmEvent.HDOP);
            writer.Write(rtdmEvent.RoverLongitude);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.DistanceToReferenceStation);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);

            writer.Write(rtdmEvent.ReferenceStationId);

            writer.Write(rtdmEvent.VirtualReferenceStationId);
            writer.Write(rtdmEvent.SiteReferenceStationId);

            writer.WriteString0(rtdmEvent.RoverUserDetail, temp);
            writer.WriteDateTime(rtdmEvent.StartOfConnection);
            writer.WriteString0(rtdmEvent.ProductName, temp);
            writer.WriteEnumByte(rtdmEvent.ProductType);
            writer.WriteString0(rtdmEvent.ClientHost, temp);
            writer.WriteString0(rtdmEvent.UserAgent, temp);
            writer.WriteDateTime(rtdmEvent.FirstCorrectionTime);

            // ClusterId is read back as Int32 here, whereas the site layout reads its ClusterId as
            // UInt32.
            writer.Write(rtdmEvent.ClusterId);

            writer.WriteString0Array(rtdmEvent.UsedSites, temp);
        }

        /// <summary>
        /// Keep-alive carries only the rover prefix, without the RTK user fields.
        /// </summary>
        public void SerializeRoverConnectionAliveEvent(BinaryWriter writer, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// A connection start is written exactly like a rover update and differs only in its tag;
        /// DeserializeRoverConnectionStartEvent reuses the update reader in the same way.
        /// </summary>
        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }
        #endregion

        #region Deserializer

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="value">被反序列话的二进制数据</param>
        /// <returns></returns>
        public RTDMEvent Deserialize(byte[] value)
        {
            // An empty array yields null instead of an exception, so callers must handle a null
            // event. A null array fails on Length with NullReferenceException before any reading
            // starts.
            if (value.Length == 0)
            {
                return null;
            }

            // The stream wraps the caller's array from offset 0 over its whole length and is
            // marked writable with a publicly visible buffer. The reader is created with UTF-8
            // encoding, and disposing the reader also closes the stream.
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.UTF8))
            {
                return Deserialize(reader);
            }
        }

        /// <summary>
        /// Reads one tagged message from the current position and leaves the reader just past it,
        /// which lets DeserializeBatchEvent call it repeatedly for nested events. Any failure
        /// inside, including an unknown tag or a stream that ends early, is rethrown as
        /// RTDMEventSerializationException with the original as InnerException. A failure in a
        /// nested event is therefore wrapped once more for each enclosing batch.
        /// </summary>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                // The tag is one raw byte cast to RTDMEventType. A byte with no matching case
                // reaches the default branch rather than failing on the cast.
                var enumValue = reader.ReadByte();
                switch ((RTDMEventType)enumValue)
                {
                    case RTDMEventType.AuthenticateRequest:
                        {
                            return DeserializeAuthenticateRequestEvent(reader);
                        }
                    case RTDMEventType.AuthenticateResponse:
                        {
                            return DeserializeAuthenticateResponseEvent(reader);
                        }
                    case RTDMEventType.Batch:
                        {
                            return DeserializeBatchEvent(reader);
                        }
                    case RTDMEventType.QualityOfService:
                        {
                            return DeserializeQualityOfServiceEvent(reader);
                        }
                    case RTDMEventType.RoverCache:
                        {
                            return DeserializeRoverCacheEvent(reader);
                        }
                    case RTDMEventType.RoverConnectionEnd:
                        {
                            return DeserializeRoverConnectionEndEvent(reader);
                        }
                    case RTDMEventType.RoverConnectionStart:
                        {
                            return DeserializeRoverConnectionStartEvent(reader);
                        }
                    case RTDMEventType.RoverRemove:
                        {
                            return DeserializeRoverRemoveEvent(reader);
                        }
                    case RTDMEventType.RoverSendTextMessage:
                        {
                            return DeserializeRoverSendTextMessageEvent(reader);
                        }
                    case RTDMEventType.RoverUpdate:
                        {
                            return DeserializeRoverUpdateEvent(reader);
                        }
                    case RTDMEventType.TimeRequest:
                        {
                            return DeserializeTimeRequestEvent(reader);
                        }
                    case RTDMEventType.TimeResponse:
                        {
                            return DeserializeTimeResponseEvent(reader);
                        }
                    case RTDMEventType.DataProviderStatusUpdate:
                        {
                            return DeserializeDataProviderStatusUpdateEvent(reader);
                        }
                    case RTDMEventType.RequestDataRefresh:
                        {
                            return DeserializeRequestDataRefreshEvent(reader);
                        }
                    case RTDMEventType.RoverConnectionAlive:
                        {
                            return DeserializeRoverConnectionAliveEvent(reader);
                        }
                    case RTDMEventType.SiteCache:
                        {
                            return DeserializeSiteCacheEvent(reader);
                        }
                    case RTDMEventType.SiteNetworkFixingStatusUpdate:
                        {
                            return DeserializeSiteNetworkFixingStatusUpdateEvent(reader);
                        }
                    case RTDMEventType.SiteNetworkFixingStatusRemove:
                        {
                            return DeserializeSiteNetworkFixingStatusRemoveEvent(reader);
                        }
                    case RTDMEventType.Logging:
                        {
                            return DeserializeLoggingEvent(reader);
                        }
                    case RTDMEventType.LoggingCache:
                        {
                            return DeserializeLoggingCacheEvent(reader);
                        }
                    default:
                        {
                            // Thrown inside the try, so callers see it as the inner exception of
                            // RTDMEventSerializationException.
                            throw new ArgumentException("Unsupport RTDM Event type");
                        }
                }
            }
            catch (Exception ex)
            {
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", ex);
            }
        }

        /// <summary>
        /// Each event type has two readers. This form fills an object created elsewhere, which lets
        /// a derived type reuse it, and the overload below creates the object and returns it.
        /// </summary>
        public void DeserializeTimeRequestEvent(BinaryReader reader, RTDMTimeRequestEvent rtdmEvent)
        {
            DeserializeTimeEvent(reader, rtdmEvent);
        }
        public RTDMTimeRequestEvent DeserializeTimeRequestEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMTimeRequestEvent();
            DeserializeTimeRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeSiteNetworkFixingStatusRemoveEvent(BinaryReader reader, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
        }

        public RTDMSiteNetworkFixingStatusRemoveEvent DeserializeSiteNetworkFixingStatusRemoveEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMSiteNetworkFixingStatusRemoveEvent();
            DeserializeSiteNetworkFixingStatusRemoveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeTimeResponseEvent(BinaryReader reader, RTDMTimeResponseEvent rtdmEvent)
        {
            DeserializeTimeEvent(reader, rtdmEvent);
            rtdmEvent.Time0 = reader.ReadDateTime();
            rtdmEvent.Time1 = reader.ReadDateTime();
        }

        public RTDMTimeResponseEvent DeserializeTimeResponseEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMTimeResponseEvent();
            DeserializeTimeResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeDataProviderStatusUpdateEvent(BinaryReader reader, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Status = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public RTDMDataProviderStatusUpdateEvent DeserializeDataProviderStatusUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMDataProviderStatusUpdateEvent();
            DeserializeDataProviderStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Mirror of SerializeAuthenticateEvent: the event time is the only field the two
        /// authenticate messages share.
        /// </summary>
        void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public void DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            DeserializeSiteSatelliteStatusEvent(reader, rtdmEvent);
            rtdmEvent.FixingStatus = reader.ReadEnumByte<RTDMSiteNetworkFixingStatus>();
        }

        public RTDMSiteNetworkFixingStatusUpdateEvent DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMSiteNetworkFixingStatusUpdateEvent();
            DeserializeSiteNetworkFixingStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Logging events carry only the event time in this layout.
        /// </summary>
        public void DeserializeLoggingEvent(BinaryReader reader, Version77.RTDMLoggingEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public Version77.RTDMLoggingEvent DeserializeLoggingEvent(BinaryReader reader)
        {
            var rtdmEvent = new Version77.RTDMLoggingEvent();
            DeserializeLoggingEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// This reads the event time after the type byte, then the UInt16 cache count.
        /// </summary>
        public void DeserializeLoggingCacheEvent(BinaryReader reader, Version77.RTDMLoggingCacheEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            //空的缓存消息
            reader.ReadUInt16();
        }

        public Version77.RTDMLoggingCacheEvent DeserializeLoggingCacheEvent(BinaryReader reader)
        {
            var rtdmEvent = new Version77.RTDMLoggingCacheEvent();
            DeserializeLoggingCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        void DeserializeTimeEvent(BinaryReader reader, RTDMTimeEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// A rover cache body is read with the batch reader, so its Events list is filled with the
        /// nested events.
        /// </summary>
        public void DeserializeRoverCacheEvent(BinaryReader reader, RTDMRoverCacheEvent rtdmEvent)
        {
            DeserializeBatchEvent(reader, rtdmEvent);
        }

        public RTDMRoverCacheEvent DeserializeRoverCacheEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverCacheEvent();
            DeserializeRoverCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeAuthenticateResponseEvent(BinaryReader reader, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            rtdmEvent.Result = reader.ReadEnumByte<RTDMAuthenticateResult>();
            rtdmEvent.ClientId = reader.ReadGuid();
        }

        public RTDMAuthenticateResponseEvent DeserializeAuthenticateResponseEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateResponseEvent();
            DeserializeAuthenticateResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Events is replaced with a new list before the count is read. Any list already on the
        /// object is discarded, and a count of zero leaves Events empty rather than null.
        /// </summary>
        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Events = new System.Collections.Generic.List<RTDMEvent>();
            // Each child consumes its own tag and body, so the loop relies on every child reader
            // consuming exactly what its writer produced. A mismatch misaligns all the children
            // that follow.
            var count = reader.ReadUInt16();
            // Throws InsufficientExecutionStackException when little stack remains, so deeply
            // nested batches fail through the catch in Deserialize as a serialization exception
            // rather than overflowing the stack. It runs once per batch, before any child is read.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            for (int i = 0; i < count; i++)
            {
                rtdmEvent.Events.Add(Deserialize(reader));
            }
        }

        public RTDMBatchEvent DeserializeBatchEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMBatchEvent();
            DeserializeBatchEvent(reader, rtdmEvent);
            return rtdmEvent;
        }
        public void DeserializeSiteCacheEvent(BinaryReader reader, RTDMSiteCacheEvent rtdmEvent)
        {
            DeserializeBatchEvent(reader, rtdmEvent);
        }

        public RTDMSiteCacheEvent DeserializeSiteCacheEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMSiteCacheEvent();
            DeserializeSiteCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }
        /// <summary>
        /// Reads the fixed-width fields in write order: three UInt32 counters, the last event time,
        /// the Reset flag and the provider status.
        /// </summary>
        public void DeserializeQualityOfServiceEvent(BinaryReader reader, RTDMQualityOfServiceEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.Latency = reader.ReadUInt32();
            rtdmEvent.MessagesFailed = reader.ReadUInt32();
            rtdmEvent.MessagesSuccess = reader.ReadUInt32();
            rtdmEvent.LastEventTime = reader.ReadDateTime();
            rtdmEvent.Reset = reader.ReadBoolean();
            rtdmEvent.DataProviderStatus = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public RTDMQualityOfServiceEvent DeserializeQualityOfServiceEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMQualityOfServiceEvent();
            DeserializeQualityOfServiceEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// ClientId is read before Credentials, matching SerializeAuthenticateRequestEvent, whereas
        /// the response reads Result first.
        /// </summary>
        public void DeserializeAuthenticateRequestEvent(BinaryReader reader, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);

            rtdmEvent.ClientId = reader.ReadGuid();
            rtdmEvent.Credentials = reader.ReadString0();
            rtdmEvent.Channels = reader.ReadEnumByte<RTDMEventChannels>();
        }

        public RTDMAuthenticateRequestEvent DeserializeAuthenticateRequestEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateRequestEvent();
            DeserializeAuthenticateRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the rover prefix written by SerializeRoverEvent; every rover reader below starts
        /// here, directly or through DeserializeRoverRtkEvent.
        /// </summary>
        void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.OldJobID = reader.ReadUInt32();
            rtdmEvent.NetworkServer = reader.ReadString0();
            rtdmEvent.RtkServer = reader.ReadString0();
        }
        public void DeserializeRoverSendTextMessageEvent(BinaryReader reader, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.Message = reader.ReadString0();
        }

        public RTDMRoverSendTextMessageEvent DeserializeRoverSendTextMessageEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverSendTextMessageEvent();
            DeserializeRoverSendTextMessageEvent(reader, rtdmEvent);
            return rtdmEvent;
        }
        public void DeserializeRoverRemoveEvent(BinaryReader reader, RTDMRoverRemoveEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        public RTDMRoverRemoveEvent DeserializeRoverRemoveEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverRemoveEvent();
            DeserializeRoverRemoveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// First step of every reader chain, consuming the time written right after the tag.
        /// </summary>
        void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }

        /// <summary>
        /// ClusterId is read as UInt32 here, matching the plain Write in
        /// SerializeSiteSatelliteStatusEvent.
        /// </summary>
        void DeserializeSiteSatelliteStatusEvent(BinaryReader reader, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            rtdmEvent.ClusterId = reader.ReadUInt32();
        }

        public void DeserializeRequestDataRefreshEvent(BinaryReader reader, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public RTDMRequestDataRefreshEvent DeserializeRequestDataRefreshEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRequestDataRefreshEvent();
            DeserializeRequestDataRefreshEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// SBCUserID and CredentialID are read as Int32 while UserID is read as UInt32. Each read
        /// must match the width that Write chose for the corresponding property.
        /// </summary>
        void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);

            rtdmEvent.UserID = reader.ReadUInt32();
            rtdmEvent.SBCUserID = reader.ReadInt32();
            rtdmEvent.RoverUserName = reader.ReadString0();
            rtdmEvent.CredentialID = reader.ReadInt32();
            rtdmEvent.CredentialUserName = reader.ReadString0();
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
        }

        void DeserializeSiteEvent(BinaryReader reader, RTDMSiteEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.SiteId = reader.ReadUInt32();
            rtdmEvent.SiteServerId = reader.ReadUInt32();
            rtdmEvent.NetworkServerHostName = reader.ReadString0();
        }

        /// <summary>
        /// EndOfConnection follows the RTK prefix directly.
        /// </summary>
        public void DeserializeRoverConnectionEndEvent(BinaryReader reader, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);

            rtdmEvent.EndOfConnection = reader.ReadDateTime();
        }

        public RTDMRoverConnectionEndEvent DeserializeRoverConnectionEndEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionEndEvent();
            DeserializeRoverConnectionEndEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the fields in exactly the order SerializeRoverUpdateEvent writes them. A field
        /// added on one side must be added at the same position on the other.
        /// </summary>
        public void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);

            // The two satellite counts take one byte each, so only values from 0 to 255 fit.
            rtdmEvent.NumUsedSatRover = reader.ReadByte();
            rtdmEvent.NumFixedSatRef = reader.ReadByte();
            rtdmEvent.Latency = reader.ReadSingle();

            rtdmEvent.ReferenceStationName = reader.ReadString0();

            rtdmEvent.HDOP = reader.ReadSingle();
            rtdmEvent.RoverLongitude = reader.ReadDouble();
            rtdmEvent.RoverLatitude = reader.ReadDouble();
            rtdmEvent.RoverHeight = reader.ReadDouble();
            rtdmEvent.DistanceToReferenceStation = reader.ReadSingle();
            rtdmEvent.PositionQuality = reader.ReadEnumByte<RTDMRoverPositionQuality>();
            rtdmEvent.ReferenceStationId = reader.ReadInt32();
            rtdmEvent.VirtualReferenceStationId = reader.ReadInt32();
            rtdmEvent.SiteReferenceStationId = reader.ReadInt32();
            rtdmEvent.RoverUserDetail = reader.ReadString0();
            rtdmEvent.StartOfConnection = reader.ReadDateTime();
            rtdmEvent.ProductName = reader.ReadString0();
            rtdmEvent.ProductType = reader.ReadEnumByte<RTDMProductType>();
            rtdmEvent.ClientHost = reader.ReadString0();
            rtdmEvent.UserAgent = reader.ReadString0();
            rtdmEvent.FirstCorrectionTime = reader.ReadDateTime();

            rtdmEvent.ClusterId = reader.ReadInt32();

            rtdmEvent.UsedSites = reader.ReadString0Array();
        }

        public RTDMRoverUpdateEvent DeserializeRoverUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverUpdateEvent();
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeRoverConnectionAliveEvent(BinaryReader reader, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        public RTDMRoverConnectionAliveEvent DeserializeRoverConnectionAliveEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionAliveEvent();
            DeserializeRoverConnectionAliveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reuses the update reader on the start event, so both types share one layout.
        /// </summary>
        public void DeserializeRoverConnectionStartEvent(BinaryReader reader, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        public RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionStartEvent();
            DeserializeRoverConnectionStartEvent(reader, rtdmEvent);
            return rtdmEvent;
        }
        #endregion
    }
}
