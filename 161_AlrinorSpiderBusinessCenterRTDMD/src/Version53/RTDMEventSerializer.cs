/*
 * Converts RTDM events to and from a compact binary form: one type byte followed by the event's
 * fields, written with BinaryWriter and its extension helpers and read back in the same order with
 * BinaryReader. Serialize picks a per-type writer from GetEventType, and each writer first calls
 * the writer for its base layout, so fields go out from the most general (EventTime) to the most
 * specific. Deserialize reads the type byte, picks the matching reader, creates the event and
 * fills it through the same chain of base readers. Batch-shaped events carry a count and nested
 * events, which makes both directions recursive. Every writer and its matching reader must touch
 * the same fields in the same order with the same widths, or every later field is misread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version53
{

    using Alrinor.Spider.BusinessCenter.RTDM.Dom;

    /// <summary>
    /// Keeps no per-call state in fields: each method allocates its own string buffer, so one
    /// shared instance can serve every caller.
    /// </summary>
    public class RTDMEventSerializer
    {
        /// <summary>
        /// Length of the byte array passed to each WriteString0 call; a method that writes several
        /// strings passes the same array to each of them.
        /// </summary>
        private const int StringBufferSize = 1024;

        /// <summary>
        /// Shared instance; the class has no instance fields, so every caller gets identical
        /// behaviour from it.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();

        /// <summary>
        /// Encodes one event into a new array. BinaryWriter's default encoding is UTF-8, which
        /// matches the UTF-8 reader that Deserialize(byte[]) builds.
        /// </summary>
        public byte[] Serialize(RTDMEvent rtdmEvent)
        {
            using (var writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(writer, rtdmEvent);
                // ToArray copies the bytes written so far. It runs inside the using block, before
                // the writer and its stream are disposed.
                return ((MemoryStream)writer.BaseStream).ToArray();
            }
        }

        /// <summary>
        /// Writes the type byte, then the body. Dispatch goes by the type the event reports, not
        /// its runtime class, and then casts; if the two disagree, the cast throws
        /// InvalidCastException. A type with no case throws ArgumentException after its type byte
        /// is already in the writer, so the stream is left holding a partial record.
        /// </summary>
        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            var rtdmEventType = rtdmEvent.GetEventType();
            // The type byte must come first because Deserialize(BinaryReader) reads it before
            // anything else to choose a reader.
            writer.WriteEnumByte(rtdmEventType);
            switch (rtdmEventType)
            {
                case RTDMEventType.AuthenticateResponse:
                    SerializeAuthenticateResponseEvent(writer, (RTDMAuthenticateResponseEvent)rtdmEvent);
                    break;
                case RTDMEventType.TimeResponse:
                    SerializeTimeResponseEvent(writer, (RTDMTimeResponseEvent)rtdmEvent);
                    break;
                case RTDMEventType.DataProviderStatusUpdate:
                    SerializeDataProviderStatusUpdateEvent(writer, (RTDMDataProviderStatusUpdateEvent)rtdmEvent);
                    break;
                case RTDMEventType.QualityOfService:
                    SerializeQualityOfServiceEvent(writer, (RTDMQualityOfServiceEvent)rtdmEvent);
                    break;
                case RTDMEventType.Batch:
                    SerializeBatchEvent(writer, (RTDMBatchEvent)rtdmEvent);
                    break;
                case RTDMEventType.TimeRequest:
                    SerializeTimeRequestEvent(writer, (RTDMTimeRequestEvent)rtdmEvent);
                    break;
                case RTDMEventType.SiteCache:
                    SerializeSiteCacheEvent(writer, (RTDMSiteCacheEvent)rtdmEvent);
                    break;
                case RTDMEventType.SiteNetworkFixingStatusRemove:
                    SerializeSiteNetworkFixingStatusRemoveEvent(writer, (RTDMSiteNetworkFixingStatusRemoveEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverCache:
                    SerializeRoverCacheEvent(writer, (RTDMRoverCacheEvent)rtdmEvent);
                    break;
                case RTDMEventType.SiteNetworkFixingStatusUpdate:
                    SerializeSiteNetworkFixingStatusUpdateEvent(writer, (RTDMSiteNetworkFixingStatusUpdateEvent)rtdmEvent);
                    break;
                case RTDMEventType.AuthenticateRequest:
                    SerializeAuthenticateRequestEvent(writer, (RTDMAuthenticateRequestEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverSendTextMessage:
                    SerializeRoverSendTextMessageEvent(writer, (RTDMRoverSendTextMessageEvent)rtdmEvent);
                    break;
                case RTDMEventType.RequestDataRefresh:
                    SerializeRequestDataRefreshEvent(writer, (RTDMRequestDataRefreshEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverRemove:
                    SerializeRoverRemoveEvent(writer, (RTDMRoverRemoveEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionStart:
                    SerializeRoverConnectionStartEvent(writer, (RTDMRoverConnectionStartEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverUpdate:
                    SerializeRoverUpdateEvent(writer, (RTDMRoverUpdateEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionEnd:
                    SerializeRoverConnectionEndEvent(writer, (RTDMRoverConnectionEndEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionAlive:
                    SerializeRoverConnectionAliveEvent(writer, (RTDMRoverConnectionAliveEvent)rtdmEvent);
                    break;
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", nameof(rtdmEvent));
            }
        }

        /// <summary>
        /// Layout after the type byte: EventTime, the Result byte, then ClientId, the same order
        /// DeserializeAuthenticateResponseEvent reads.
        /// </summary>
        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// EventTime, then Time0, then Time1; DeserializeTimeResponseEvent reads them back in that
        /// order.
        /// </summary>
        public void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        public void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer,
            RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// Each Write overload is picked by the property's type, while
        /// DeserializeQualityOfServiceEvent reads Latency, MessagesFailed and MessagesSuccess as
        /// UInt32 and Reset as Boolean. Changing one of these property types changes the width
        /// written here but not the width read there.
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
        /// Example: a batch of two TimeRequest events is written as the batch type byte, the batch
        /// EventTime, a two-byte count of 2, then for each inner event its own type byte and
        /// EventTime. A null Events list writes a count of 0, and DeserializeBatchEvent turns that
        /// into an empty list, not null.
        /// </summary>
        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            if (rtdmEvent.Events == null)
            {
                writer.Write((ushort)0);
            }
            else
            {
                // The count goes out as a 16-bit value, which is what DeserializeBatchEvent reads
                // with ReadUInt16.
                writer.Write((ushort)rtdmEvent.Events.Count);
                foreach (var rtdmEvt in rtdmEvent.Events)
                {
                    // Goes back through the dispatcher, so each inner event carries its own type
                    // byte and can itself be a batch.
                    Serialize(writer, rtdmEvt);
                }
            }
        }

        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// SiteCache and RoverCache share the batch layout exactly; only the leading type byte
        /// written by Serialize tells them apart.
        /// </summary>
        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The authenticate base adds nothing beyond EventTime.
        /// </summary>
        private void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public void SerializeSiteNetworkFixingStatusRemoveEvent(BinaryWriter writer,
            RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
        }

        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Field order: EventTime, NetworkServerHostName, SiteId, SiteServerId (site base),
        /// ClusterId (satellite-status base), then FixingStatus.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusUpdateEvent(BinaryWriter writer,
            RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }

        /// <summary>
        /// Field order after EventTime is ClientId, Credentials, Channels. The response writes
        /// Result before ClientId, so the two layouts are not interchangeable.
        /// </summary>
        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, buffer);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        private void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Message follows the rover base fields (EventTime, JobID, NetworkServer, OldJobID).
        /// </summary>
        public void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, buffer);
        }

        /// <summary>
        /// Carries nothing but EventTime.
        /// </summary>
        public void SerializeRequestDataRefreshEvent(BinaryWriter writer, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Written exactly as a rover update; only the type byte marks it as a connection start.
        /// </summary>
        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Full order: EventTime, JobID, NetworkServer, OldJobID, RoverUserName, StatusCode,
        /// UserID, then ClientHost through VirtualReferenceStationId as listed below.
        /// DeserializeRoverUpdateEvent reads these with fixed widths: Single for
        /// DistanceToReferenceStation, HDOP and Latency, one byte for each satellite count, Int32
        /// for the station ids, and Double for height, latitude and longitude. Latency here is read
        /// as Single, unlike the UInt32 Latency of the quality-of-service event.
        /// </summary>
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.ClientHost, buffer);
            writer.Write(rtdmEvent.DistanceToReferenceStation);
            writer.WriteDateTime(rtdmEvent.FirstCorrectionTime);
            writer.Write(rtdmEvent.HDOP);
            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);
            writer.WriteString0(rtdmEvent.ProductName, buffer);
            writer.WriteEnumByte(rtdmEvent.ProductType);
            writer.Write(rtdmEvent.ReferenceStationId);
            writer.WriteString0(rtdmEvent.ReferenceStationName, buffer);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverLongitude);
            writer.WriteString0(rtdmEvent.RoverUserDetail, buffer);
            writer.Write(rtdmEvent.SiteReferenceStationId);
            writer.WriteDateTime(rtdmEvent.StartOfConnection);
            writer.WriteString0(rtdmEvent.UserAgent, buffer);
            writer.Write(rtdmEvent.VirtualReferenceStationId);
        }

        /// <summary>
        /// Shares the RTK base with rover updates, then adds EndOfConnection.
        /// </summary>
        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// Base for update, connection-start and connection-end events. StatusCode is written as a
        /// signed byte, matched by ReadEnumSByte on the read side.
        /// </summary>
        private void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.RoverUserName, buffer);
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
            writer.Write(rtdmEvent.UserID);
        }

        private void SerializeSiteSatelliteStatusEvent(BinaryWriter writer, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.ClusterId);
        }

        /// <summary>
        /// Base layout for both site network fixing status events: EventTime,
        /// NetworkServerHostName, SiteId, SiteServerId.
        /// </summary>
        private void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.NetworkServerHostName, buffer);
            writer.Write(rtdmEvent.SiteId);
            writer.Write(rtdmEvent.SiteServerId);
        }

        /// <summary>
        /// Carries only the rover base fields.
        /// </summary>
        public void SerializeRoverConnectionAliveEvent(BinaryWriter writer, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Base for every rover event: JobID as a Guid, NetworkServer as a string, then OldJobID,
        /// which the reader takes as UInt32.
        /// </summary>
        private void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.JobID);
            writer.WriteString0(rtdmEvent.NetworkServer, buffer);
            writer.Write(rtdmEvent.OldJobID);
        }

        /// <summary>
        /// Every writer chain ends here, so EventTime is always the first field after the type
        /// byte.
        /// </summary>
        private void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        /// <summary>
        /// An empty array yields null rather than an exception. Any other input goes through the
        /// reader overload, so its failures arrive as RTDMEventSerializationException. Bytes after
        /// the first complete event are left unread.
        /// </summary>
        public RTDMEvent Deserialize(byte[] value)
        {
            if (value.Length == 0)
            {
                return null;
            }

            // The stream uses the given array as its backing store. UTF-8 matches the default
            // encoding of the BinaryWriter used by Serialize(RTDMEvent).
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.UTF8))
            {
                return Deserialize(reader);
            }
        }

        /// <summary>
        /// Reads one event starting at the reader's current position and leaves the reader just
        /// past its last field, so several events can be read back to back. Every exception inside
        /// is wrapped in RTDMEventSerializationException with the original as the inner exception,
        /// including an unknown type byte, end of stream and the stack guard. Because nested
        /// batches re-enter this method, a failure inside a nested batch is wrapped once per level.
        /// </summary>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                var eventTypeByte = reader.ReadByte();
                // Any byte value casts to the enum without a check; a value with no case falls to
                // the default branch and throws there.
                var rtdmEventType = (RTDMEventType)eventTypeByte;
                switch (rtdmEventType)
                {
                    case RTDMEventType.AuthenticateResponse:
                        return DeserializeAuthenticateResponseEvent(reader);
                    case RTDMEventType.TimeResponse:
                        return DeserializeTimeResponseEvent(reader);
                    case RTDMEventType.DataProviderStatusUpdate:
                        return DeserializeDataProviderStatusUpdateEvent(reader);
                    case RTDMEventType.QualityOfService:
                        return DeserializeQualityOfServiceEvent(reader);
                    case RTDMEventType.Batch:
                        return DeserializeBatchEvent(reader);
                    case RTDMEventType.TimeRequest:
                        return DeserializeTimeRequestEvent(reader);
                    case RTDMEventType.SiteCache:
                        return DeserializeSiteCacheEvent(reader);
                    case RTDMEventType.SiteNetworkFixingStatusRemove:
                        return DeserializeSiteNetworkFixingStatusRemoveEvent(reader);
                    case RTDMEventType.RoverCache:
                        return DeserializeRoverCacheEvent(reader);
                    case RTDMEventType.SiteNetworkFixingStatusUpdate:
                        return DeserializeSiteNetworkFixingStatusUpdateEvent(reader);
                    case RTDMEventType.AuthenticateRequest:
                        return DeserializeAuthenticateRequestEvent(reader);
                    case RTDMEventType.RoverSendTextMessage:
                        return DeserializeRoverSendTextMessageEvent(reader);
                    case RTDMEventType.RequestDataRefresh:
                        return DeserializeRequestDataRefreshEvent(reader);
                    case RTDMEventType.RoverRemove:
                        return DeserializeRoverRemoveEvent(reader);
                    case RTDMEventType.RoverConnectionStart:
                        return DeserializeRoverConnectionStartEvent(reader);
                    case RTDMEventType.RoverUpdate:
                        return DeserializeRoverUpdateEvent(reader);
                    case RTDMEventType.RoverConnectionEnd:
                        return DeserializeRoverConnectionEndEvent(reader);
                    case RTDMEventType.RoverConnectionAlive:
                        return DeserializeRoverConnectionAliveEvent(reader);
                    default:
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception ex)
            {
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", ex);
            }
        }

        /// <summary>
        /// Each event type has two forms. This form fills an existing instance, which lets a
        /// derived layout reuse the base reader. The form below creates the instance and calls this
        /// one.
        /// </summary>
        public void DeserializeAuthenticateResponseEvent(BinaryReader reader,
            RTDMAuthenticateResponseEvent rtdmEvent)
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

        public void DeserializeTimeResponseEvent(BinaryReader reader, RTDMTimeResponseEvent rtdmEvent)
        {
            // Reads the time base first so the stream position matches what
            // SerializeTimeResponseEvent wrote.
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

        public void DeserializeDataProviderStatusUpdateEvent(BinaryReader reader,
            RTDMDataProviderStatusUpdateEvent rtdmEvent)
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
        /// Widths here set the layout: three UInt32 values, a DateTime, a Boolean, then one enum
        /// byte.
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
        /// Events is replaced with a new list before the count is read, so any list already on the
        /// passed instance is discarded.
        /// </summary>
        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Events = new List<RTDMEvent>();
            var eventsLength = reader.ReadUInt16();
            // Runs at each nesting level before the inner events are read. If the stack is too
            // deep it throws InsufficientExecutionStackException, which the enclosing Deserialize
            // wraps, instead of letting deeply nested batch input overflow the stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            for (var i = 0; i < eventsLength; i++)
            {
                // The list grows one event at a time as each is read. A count larger than the data
                // present makes a later read fail, and the whole call then throws.
                rtdmEvent.Events.Add(Deserialize(reader));
            }
        }

        public RTDMBatchEvent DeserializeBatchEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMBatchEvent();
            DeserializeBatchEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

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

        /// <summary>
        /// Reads the batch layout; the caller has already consumed the SiteCache type byte.
        /// </summary>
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
        /// The base readers are static because they use no instance state.
        /// </summary>
        private static void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public void DeserializeSiteNetworkFixingStatusRemoveEvent(BinaryReader reader,
            RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
        }

        public RTDMSiteNetworkFixingStatusRemoveEvent DeserializeSiteNetworkFixingStatusRemoveEvent(
            BinaryReader reader)
        {
            var rtdmEvent = new RTDMSiteNetworkFixingStatusRemoveEvent();
            DeserializeSiteNetworkFixingStatusRemoveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the batch layout; the caller has already consumed the RoverCache type byte.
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

        /// <summary>
        /// Reads site fields, then ClusterId, then FixingStatus, mirroring
        /// SerializeSiteNetworkFixingStatusUpdateEvent.
        /// </summary>
        public void DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader,
            RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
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
        /// Reads ClientId, Credentials and Channels in the order SerializeAuthenticateRequestEvent
        /// writes them.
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

        private static void DeserializeTimeEvent(BinaryReader reader, RTDMTimeEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Reads the rover base fields before Message, because that is the order the writer used.
        /// </summary>
        public void DeserializeRoverSendTextMessageEvent(BinaryReader reader,
            RTDMRoverSendTextMessageEvent rtdmEvent)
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
        /// Uses the rover update reader because connection-start events share its layout byte for
        /// byte.
        /// </summary>
        public void DeserializeRoverConnectionStartEvent(BinaryReader reader,
            RTDMRoverConnectionStartEvent rtdmEvent)
        {
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        public RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionStartEvent();
            DeserializeRoverConnectionStartEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Must read in exactly the order SerializeRoverUpdateEvent writes. Swapping any two reads
        /// of different widths shifts every later field and corrupts every event that follows in a
        /// batch.
        /// </summary>
        public void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            rtdmEvent.ClientHost = reader.ReadString0();
            rtdmEvent.DistanceToReferenceStation = reader.ReadSingle();
            rtdmEvent.FirstCorrectionTime = reader.ReadDateTime();
            rtdmEvent.HDOP = reader.ReadSingle();
            rtdmEvent.Latency = reader.ReadSingle();
            rtdmEvent.NumFixedSatRef = reader.ReadByte();
            rtdmEvent.NumUsedSatRover = reader.ReadByte();
            rtdmEvent.PositionQuality = reader.ReadEnumByte<RTDMRoverPositionQuality>();
            rtdmEvent.ProductName = reader.ReadString0();
            rtdmEvent.ProductType = reader.ReadEnumByte<RTDMProductType>();
            rtdmEvent.ReferenceStationId = reader.ReadInt32();
            rtdmEvent.ReferenceStationName = reader.ReadString0();
            rtdmEvent.RoverHeight = reader.ReadDouble();
            rtdmEvent.RoverLatitude = reader.ReadDouble();
            rtdmEvent.RoverLongitude = reader.ReadDouble();
            rtdmEvent.RoverUserDetail = reader.ReadString0();
            rtdmEvent.SiteReferenceStationId = reader.ReadInt32();
            rtdmEvent.StartOfConnection = reader.ReadDateTime();
            rtdmEvent.UserAgent = reader.ReadString0();
            rtdmEvent.VirtualReferenceStationId = reader.ReadInt32();
        }

        public RTDMRoverUpdateEvent DeserializeRoverUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverUpdateEvent();
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the RTK base fields, then EndOfConnection.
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
        /// Reads RoverUserName, the signed StatusCode and UserID after the rover base, matching
        /// SerializeRoverRtkEvent.
        /// </summary>
        private static void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.RoverUserName = reader.ReadString0();
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
            rtdmEvent.UserID = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads the site base, then ClusterId as UInt32.
        /// </summary>
        private static void DeserializeSiteSatelliteStatusEvent(BinaryReader reader,
            RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            rtdmEvent.ClusterId = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads NetworkServerHostName, SiteId and SiteServerId after EventTime, in the order
        /// SerializeSiteEvent writes them.
        /// </summary>
        private static void DeserializeSiteEvent(BinaryReader reader, RTDMSiteEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.NetworkServerHostName = reader.ReadString0();
            rtdmEvent.SiteId = reader.ReadUInt32();
            rtdmEvent.SiteServerId = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads only the rover base fields; the alive event carries nothing more.
        /// </summary>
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
        /// Reads JobID, NetworkServer and OldJobID, the fields every rover event starts with after
        /// EventTime.
        /// </summary>
        private static void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.NetworkServer = reader.ReadString0();
            rtdmEvent.OldJobID = reader.ReadUInt32();
        }

        /// <summary>
        /// Every reader chain ends here, so EventTime is always the first field read after the type
        /// byte.
        /// </summary>
        private static void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }
    }
}
