/*
 * Converts RTDM event objects to and from a compact binary form built on BinaryWriter and
 * BinaryReader. Serialize writes a type tag and then dispatches on that tag to a per-type writer.
 * Deserialize reads the tag and dispatches to a matching reader, which creates the event and fills
 * it. Each per-type method first calls the method for its base event kind, so fields go out and
 * come back base-first, starting with EventTime. Batch-like events contain whole tagged events,
 * which makes both directions recursive. The writer and reader for a type must list the same
 * fields in the same order with the same widths, or every later field shifts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version71
{
    /// <summary>
    /// Has no mutable fields, only a constant and the static Instance. Every scratch buffer is a
    /// local inside the method that uses it.
    /// </summary>
    public class RTDMEventSerializer
    {
        /// <summary>
        /// Shared instance; because the class keeps no per-call state in fields, reusing it carries
        /// nothing over from one call to the next.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();

        /// <summary>
        /// Size of the scratch byte array handed to each WriteString0 call. Each writing method
        /// allocates a fresh array of this size and reuses it for all the strings it writes.
        /// </summary>
        private const int StringBufferSize = 1024;

        /// <summary>
        /// Writes one event, with its type tag and any nested batch events, into a growing
        /// MemoryStream and returns the bytes written. ToArray runs before the using block disposes
        /// the writer, which also disposes the stream it wraps.
        /// </summary>
        public byte[] Serialize(RTDMEvent rtdmEvent)
        {
            using (var writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(writer, rtdmEvent);
                return ((MemoryStream) writer.BaseStream).ToArray();
            }
        }

        /// <summary>
        /// Writes the type tag first and then the body; this is also the entry point for every
        /// nested event of a batch. Deserialize(BinaryReader) reads the tag back with ReadByte and
        /// picks the reader with the same enum value, so the two sides must agree on the tag's
        /// width. A type with no case here throws ArgumentException after the tag has already gone
        /// into the stream.
        /// </summary>
        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            var rtdmEventType = rtdmEvent.GetEventType();
            writer.WriteEnumByte(rtdmEventType);

            // Each cast relies on GetEventType matching the runtime class of the event. A mismatch
            // throws InvalidCastException, not the ArgumentException of the default branch.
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
                    throw new ArgumentException("Unsupport RTDM Event type", "rtdmEvent");
            }
        }

        /// <summary>
        /// Layout: EventTime through the authenticate layer, then Result as an enum tag, then
        /// ClientId as a Guid.
        /// </summary>
        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// Layout: EventTime, then Time0, then Time1. DeserializeTimeResponseEvent reads them in
        /// the same order, so swapping these two lines would silently exchange the two values on
        /// the other side.
        /// </summary>
        public void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        /// <summary>
        /// Layout: EventTime, then Status as an enum tag.
        /// </summary>
        public void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// The field order here is the wire order. Latency, MessagesFailed and MessagesSuccess are
        /// read back as three UInt32 values, followed by LastEventTime, Reset as a Boolean and the
        /// status tag. Each Write overload is chosen by the property's type, so changing a property
        /// type changes its width and must be matched in DeserializeQualityOfServiceEvent.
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
        /// Writes EventTime, a 16-bit count, and then each contained event as a full tagged event
        /// through Serialize, so batches inside batches recurse. Example: two inner events give
        /// EventTime, the ushort 2, then tag and body, then tag and body. A null list is written as
        /// count zero, and DeserializeBatchEvent always creates a list, so null comes back as an
        /// empty list.
        /// </summary>
        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            if (rtdmEvent.Events == null)
            {
                writer.Write((ushort)0);
                return;
            }

            // The count is cast to ushort to pair with ReadUInt16 on the reading side.
            writer.Write((ushort)rtdmEvent.Events.Count);
            // Inner events are written in list order and are added back to the list in that same
            // order.
            foreach (var @event in rtdmEvent.Events)
            {
                Serialize(writer, @event);
            }
        }

        /// <summary>
        /// Carries only EventTime; the type tag alone tells it apart from a time response.
        /// </summary>
        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Site cache uses the batch layout unchanged; only the tag written by Serialize tells it
        /// apart from a plain batch or a rover cache.
        /// </summary>
        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Adds no fields; both the request and the response reach EventTime through this layer.
        /// </summary>
        private void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Layout is the site base alone: EventTime, NetworkServerHostName, SiteId, SiteServerId.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusRemoveEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Same batch layout as the site cache, told apart only by its tag.
        /// </summary>
        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Layout: the site fields, then ClusterId from the satellite-status layer, then
        /// FixingStatus as an enum tag.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusUpdateEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }

        /// <summary>
        /// After EventTime come ClientId, Credentials as a WriteString0 string, and Channels as an
        /// enum tag. The response type writes Result before ClientId while this one starts with
        /// ClientId. Each reader mirrors its own writer's order.
        /// </summary>
        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);

            var stringBuffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, stringBuffer);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        private void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The rover base fields, then Message as a WriteString0 string.
        /// </summary>
        public void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, stringBuffer);
        }

        /// <summary>
        /// Only EventTime; the tag carries the meaning.
        /// </summary>
        public void SerializeRequestDataRefreshEvent(BinaryWriter writer, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Only the rover base fields.
        /// </summary>
        public void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// A connection-start event has exactly the rover-update layout; only its tag differs.
        /// </summary>
        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The longest layout: the rover base, then the RTK fields, then this event's own fields in
        /// a fixed order, with one scratch buffer serving all six strings. The reader expects, in
        /// order: a string, a Single, a DateTime, two Singles, two bytes, an enum, a string, an
        /// enum, an Int32, a string, three Doubles, a string, an Int32, a DateTime, a string and an
        /// Int32.
        /// </summary>
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);

            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.ClientHost, stringBuffer);

            writer.Write(rtdmEvent.DistanceToReferenceStation);

            writer.WriteDateTime(rtdmEvent.FirstCorrectionTime);

            writer.Write(rtdmEvent.HDOP);
            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);
            writer.WriteString0(rtdmEvent.ProductName, stringBuffer);
            writer.WriteEnumByte(rtdmEvent.ProductType);
            writer.Write(rtdmEvent.ReferenceStationId);
            writer.WriteString0(rtdmEvent.ReferenceStationName, stringBuffer);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverLongitude);
            writer.WriteString0(rtdmEvent.RoverUserDetail, stringBuffer);
            writer.Write(rtdmEvent.SiteReferenceStationId);
            writer.WriteDateTime(rtdmEvent.StartOfConnection);
            writer.WriteString0(rtdmEvent.UserAgent, stringBuffer);
            writer.Write(rtdmEvent.VirtualReferenceStationId);
        }

        /// <summary>
        /// The rover base and RTK fields, then EndOfConnection. None of the update fields are
        /// written, so only the tag tells a reader which tail follows the RTK block.
        /// </summary>
        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// Shared by the update, connection-start and connection-end events. StatusCode goes
        /// through the signed WriteEnumSByte and is read with ReadEnumSByte, while the other enums
        /// here use the unsigned byte form. UserID is read back as UInt32, and SBCUserID and
        /// CredentialID as Int32.
        /// </summary>
        private void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);

            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.RoverUserName, stringBuffer);
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
            writer.Write(rtdmEvent.UserID);
            writer.Write(rtdmEvent.SBCUserID);
            writer.Write(rtdmEvent.CredentialID);
            writer.WriteString0(rtdmEvent.CredentialUserName, stringBuffer);
        }

        /// <summary>
        /// Adds ClusterId, read back as UInt32, between the site fields and whatever the subtype
        /// appends.
        /// </summary>
        private void SerializeSiteSatelliteStatusEvent(BinaryWriter writer, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.ClusterId);
        }

        /// <summary>
        /// Site base: after EventTime come the host name string and two ids, both read back as
        /// UInt32.
        /// </summary>
        private void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.NetworkServerHostName, stringBuffer);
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
        /// Rover base: JobID as a Guid, the NetworkServer string, then OldJobID, read back as
        /// UInt32. Every rover event has these right after EventTime.
        /// </summary>
        private void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            var stringBuffer = new byte[StringBufferSize];

            writer.WriteGuid(rtdmEvent.JobID);
            writer.WriteString0(rtdmEvent.NetworkServer, stringBuffer);
            writer.Write(rtdmEvent.OldJobID);
        }

        /// <summary>
        /// Root of every writer chain, so EventTime is always the first field after the tag.
        /// </summary>
        private void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        /// <summary>
        /// An empty array returns null instead of throwing, so callers must handle a null result.
        /// Bytes left over after the first event are not read.
        /// </summary>
        public RTDMEvent Deserialize(byte[] value)
        {
            if (value.Length == 0)
            {
                return null;
            }

            // MemoryStream wraps the given array without copying it; the writable and publicly
            // visible flags are not needed for reading.
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.UTF8))
            {
                return Deserialize(reader);
            }
        }

        /// <summary>
        /// Reads one tagged event and, for batch types, recurses for the nested ones. Any failure
        /// inside is rethrown as RTDMEventSerializationException with the original as its inner
        /// exception. That covers an unknown tag, a stream that ends too early, and the stack guard
        /// in DeserializeBatchEvent. Nested events call back into this method, so a failure deep in
        /// a batch arrives wrapped once per nesting level.
        /// </summary>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                // Read as a raw byte and cast to the enum; a value with no matching case falls to
                // the default branch.
                var rtdmEventType = reader.ReadByte();

                switch ((RTDMEventType)rtdmEventType)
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
                        // Thrown inside the try, so callers receive it wrapped, not as a bare
                        // ArgumentException.
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception exc)
            {
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", exc);
            }
        }

        /// <summary>
        /// Every type follows the same two-overload pattern: this overload fills an existing object
        /// and the one below creates it. Fill overloads call the base filler first, which lets
        /// connection-start reuse the update filler and the cache events reuse the batch filler.
        /// </summary>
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
        /// Reads Time0 before Time1, matching SerializeTimeResponseEvent.
        /// </summary>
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
        /// Mirrors SerializeQualityOfServiceEvent field for field; the three counters are read as
        /// 32-bit unsigned values.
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
        /// Always replaces Events with a new list, even for a count of zero, so any list already on
        /// the target is dropped. Each element is a full tagged event read through Deserialize.
        /// </summary>
        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Events = new List<RTDMEvent>();
            var nEvents = reader.ReadUInt16();
            // Throws InsufficientExecutionStackException when too little stack is left, which
            // limits how deeply batches nested in batches can recurse. It runs once per batch
            // level, before any element is read, and Deserialize catches and wraps the exception.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            for (var currentEvent = 0; currentEvent < nEvents; currentEvent++)
            {
                // A failing inner event aborts the whole outer read; the exception propagates and
                // the partly filled list is not returned.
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
        /// Same reader as a plain batch; the tag already read by Deserialize decides which class is
        /// created.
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

        private static void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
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
        /// Reads the site fields, then ClusterId, then FixingStatus, in writer order.
        /// </summary>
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

        public void DeserializeRoverSendTextMessageEvent(BinaryReader reader, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            // Message follows the rover base fields, matching the writer.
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

        public void DeserializeRoverConnectionStartEvent(BinaryReader reader, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            // Delegates to the update filler, so any field added to rover updates also changes the
            // connection-start layout.
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        public RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionStartEvent();
            DeserializeRoverConnectionStartEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the RTK prefix, then the update fields in exactly the writer's order. ReadSingle
        /// and ReadDouble take 4 and 8 bytes, and ReadByte and ReadInt32 take 1 and 4. Each width
        /// must therefore match the property type written in SerializeRoverUpdateEvent.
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

        public void DeserializeRoverConnectionEndEvent(BinaryReader reader, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            // EndOfConnection is the last field after the RTK block, matching
            // SerializeRoverConnectionEndEvent.
            rtdmEvent.EndOfConnection = reader.ReadDateTime();
        }

        public RTDMRoverConnectionEndEvent DeserializeRoverConnectionEndEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionEndEvent();
            DeserializeRoverConnectionEndEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads RoverUserName, a signed-byte StatusCode, UserID as UInt32, SBCUserID and
        /// CredentialID as Int32, and then CredentialUserName.
        /// </summary>
        private static void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.RoverUserName = reader.ReadString0();
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
            rtdmEvent.UserID = reader.ReadUInt32();
            rtdmEvent.SBCUserID = reader.ReadInt32();
            rtdmEvent.CredentialID = reader.ReadInt32();
            rtdmEvent.CredentialUserName = reader.ReadString0();
        }

        private static void DeserializeSiteSatelliteStatusEvent(BinaryReader reader, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            rtdmEvent.ClusterId = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads the host name string and two UInt32 ids right after EventTime.
        /// </summary>
        private static void DeserializeSiteEvent(BinaryReader reader, RTDMSiteEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.NetworkServerHostName = reader.ReadString0();
            rtdmEvent.SiteId = reader.ReadUInt32();
            rtdmEvent.SiteServerId = reader.ReadUInt32();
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
        /// Reads JobID, NetworkServer and OldJobID right after EventTime for every rover event.
        /// </summary>
        private static void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.NetworkServer = reader.ReadString0();
            rtdmEvent.OldJobID = reader.ReadUInt32();
        }

        /// <summary>
        /// Root of every reader chain; EventTime is the first field read after the tag.
        /// </summary>
        private static void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }
    }
}
