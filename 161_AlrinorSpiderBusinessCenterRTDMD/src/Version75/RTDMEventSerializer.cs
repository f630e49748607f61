/*
 * Converts RTDM event objects to and from a compact binary form built on BinaryWriter and
 * BinaryReader. Each event starts with one event-type byte, and the body follows. Bodies are
 * layered from base type to derived type: the common event time comes first, then rover or site
 * fields, then the fields of the concrete type. Every Serialize method has a Deserialize twin, and
 * the two must read and write the same fields in the same order and width. Batch-style events nest
 * whole events, each with its own type byte, and decoding them recurses back through the type-byte
 * dispatcher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version75
{
    /// <summary>
    /// Holds no mutable state, only a constant. Each method allocates its own scratch buffers, so
    /// one shared instance can serve all callers.
    /// </summary>
    public class RTDMEventSerializer
    {
        /// <summary>
        /// Shared instance. Nothing in the class depends on per-instance data, so creating further
        /// instances gives the same behaviour.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();

        /// <summary>
        /// Length of the scratch byte array passed to every WriteString0 and WriteString0Array
        /// call. Each method that writes strings allocates one array of this length and reuses it
        /// for all of its string fields.
        /// </summary>
        private const int StringBufferSize = 1024;

        /// <summary>
        /// Convenience entry point that frames one event into a fresh byte array. The layout is the
        /// same as the writer-based overload: the type byte followed by the body.
        /// </summary>
        public byte[] Serialize(RTDMEvent rtdmEvent)
        {
            using (var writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(writer, rtdmEvent);
                // ToArray copies the stream's whole contents regardless of its position. It runs
                // inside the using block, before the writer is disposed.
                return ((MemoryStream)writer.BaseStream).ToArray();
            }
        }

        /// <summary>
        /// Writes the type byte and then dispatches to the body writer for that type. Each cast
        /// assumes GetEventType agrees with the object's runtime class; a mismatch raises
        /// InvalidCastException partway through writing.
        /// </summary>
        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            var eventType = rtdmEvent.GetEventType();
            // The type byte is written before the switch, so when the default branch throws, the
            // writer already holds this one byte.
            writer.WriteEnumByte(eventType);

            switch (eventType)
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
                    // Reached for any event type without a case here. Because the type byte went
                    // out first, a caller-supplied stream is left one byte longer.
                    throw new ArgumentException("Unsupport RTDM Event type", "rtdmEvent");
            }
        }

        /// <summary>
        /// Layout after the type byte is the event time from the authenticate base, then the result
        /// enum as one byte, then the client id.
        /// </summary>
        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// The body is the event time followed by two timestamps, Time0 then Time1, in that order.
        /// </summary>
        public void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        /// <summary>
        /// The body is the event time plus one status byte; nothing else follows.
        /// </summary>
        public void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// BinaryWriter picks its Write overload from each property's declared type. The matching
        /// reader consumes Latency, MessagesFailed and MessagesSuccess as UInt32 and Reset as a
        /// Boolean, so changing a property's type changes the wire layout on one side only.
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
        /// Layout is the event time, then a ushort count, then each child as a complete event with
        /// its own type byte. For example, a batch holding two events writes time, 2 as two bytes,
        /// then the two framed events.
        /// </summary>
        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            // A null Events list is written as a count of zero. Reading always creates a new list,
            // so null comes back as an empty list after a round trip.
            if (rtdmEvent.Events == null)
            {
                writer.Write((ushort)0);
            }
            else
            {
                writer.Write((ushort)rtdmEvent.Events.Count);

                foreach (var e in rtdmEvent.Events)
                {
                    // Goes through the type-dispatching Serialize so each child carries its own
                    // type byte. Children may themselves be batches, and recursion follows the
                    // nesting.
                    Serialize(writer, e);
                }
            }
        }

        /// <summary>
        /// Request events have no fields beyond the common event time.
        /// </summary>
        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Site-cache events share the batch layout exactly. Only the outer type byte tells them
        /// apart from a plain batch.
        /// </summary>
        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Kept as a separate layer so request and response share one base step. Today that step
        /// writes only the event time.
        /// </summary>
        private void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public void SerializeSiteNetworkFixingStatusRemoveEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
        }

        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The chain is site fields, then the satellite-status ClusterId, then one byte for
        /// FixingStatus.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusUpdateEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }

        /// <summary>
        /// After the event time come the client id, the credentials string and the channel enum as
        /// one byte. The reader expects exactly this order.
        /// </summary>
        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            // Allocated before it is needed and used only for the Credentials string.
            var credentialsBuffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, credentialsBuffer);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        private void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The rover base fields are followed by a single string, the message.
        /// </summary>
        public void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var messageBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, messageBuffer);
        }

        public void SerializeRequestDataRefreshEvent(BinaryWriter writer, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// A connection start carries exactly the rover-update layout. On the wire it differs from
        /// an update only in its type byte.
        /// </summary>
        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The rover-RTK base comes first, then these fields in a fixed order mirrored by
        /// DeserializeRoverUpdateEvent. Reordering, adding or removing a line here needs the same
        /// change there.
        /// </summary>
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            // One scratch array is shared by all seven string writes in this method, including the
            // UsedSites array.
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.ClientHost, stringBuffer);
            // The reader takes DistanceToReferenceStation, HDOP and Latency as Single, the two
            // satellite counts as single bytes, the three station and cluster ids as Int32, and
            // height, latitude and longitude as Double.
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
            writer.Write(rtdmEvent.ClusterId);
            // The last field of the update layout. Any field appended later must come after it on
            // both sides.
            writer.WriteString0Array(rtdmEvent.UsedSites, stringBuffer);
        }

        /// <summary>
        /// Shares the RTK base with updates but not the update fields. After the base comes only
        /// EndOfConnection.
        /// </summary>
        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// The rover base is followed by user name, status code, three numeric ids and the
        /// credential user name. This is the shared prefix of update, start and end events.
        /// </summary>
        private void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.RoverUserName, stringBuffer);
            // StatusCode is the only enum here written as a signed byte. The reader uses
            // ReadEnumSByte to match.
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
            writer.Write(rtdmEvent.UserID);
            writer.Write(rtdmEvent.SBCUserID);
            writer.Write(rtdmEvent.CredentialID);
            writer.WriteString0(rtdmEvent.CredentialUserName, stringBuffer);
        }

        /// <summary>
        /// Adds ClusterId after the site fields. The reader takes it as UInt32.
        /// </summary>
        private void SerializeSiteSatelliteStatusEvent(BinaryWriter writer, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.ClusterId);
        }

        /// <summary>
        /// Writes the event time, the host-name string, then SiteId and SiteServerId, which the
        /// reader takes as UInt32 each.
        /// </summary>
        private void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var networkServerHostNameBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.NetworkServerHostName, networkServerHostNameBuffer);
            writer.Write(rtdmEvent.SiteId);
            writer.Write(rtdmEvent.SiteServerId);
        }

        public void SerializeRoverConnectionAliveEvent(BinaryWriter writer, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Common prefix of every rover event: event time, JobID, the NetworkServer string, then
        /// OldJobID, which the reader takes as UInt32.
        /// </summary>
        private void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var networkServerBuffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.JobID);
            writer.WriteString0(rtdmEvent.NetworkServer, networkServerBuffer);
            writer.Write(rtdmEvent.OldJobID);
        }

        /// <summary>
        /// Base of every layout. Each body begins with EventTime, so it sits directly after the
        /// type byte.
        /// </summary>
        private void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        /// <summary>
        /// An empty array yields null instead of an event. Only the first event is read, and any
        /// bytes after it are ignored.
        /// </summary>
        public RTDMEvent Deserialize(byte[] value)
        {
            if (value.Length == 0)
            {
                return null;
            }

            // The stream is opened over the caller's array without copying it. The UTF8 encoding
            // applies to the reader's built-in character and string reads.
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.UTF8))
            {
                return Deserialize(reader);
            }
        }

        /// <summary>
        /// Reads the type byte and dispatches. Every failure is wrapped in
        /// RTDMEventSerializationException, including unknown types, short input and the
        /// stack-depth check. A batch nested n levels deep wraps an inner failure once per level.
        /// </summary>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                var eventType = reader.ReadByte();

                // Any byte value can be cast to the enum. Values without a case fall to the
                // default branch.
                switch ((RTDMEventType)eventType)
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
                        // Thrown inside the try, so callers see it wrapped in
                        // RTDMEventSerializationException and never as ArgumentException.
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception de)
            {
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", de);
            }
        }

        /// <summary>
        /// Fill-style overload that populates an existing instance. The reader-only overload below
        /// creates the object and calls this one; the same pairing is repeated for every type that
        /// follows.
        /// </summary>
        public void DeserializeAuthenticateResponseEvent(BinaryReader reader, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            rtdmEvent.Result = reader.ReadEnumByte<RTDMAuthenticateResult>();
            rtdmEvent.ClientId = reader.ReadGuid();
        }

        /// <summary>
        /// Creates the concrete type first so that the fill chain, which only sets fields, yields
        /// the right runtime class.
        /// </summary>
        public RTDMAuthenticateResponseEvent DeserializeAuthenticateResponseEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateResponseEvent();
            DeserializeAuthenticateResponseEvent(reader, rtdmEvent);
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
        /// Reads the three counters as UInt32, then the time, a Boolean and one status byte,
        /// mirroring the writer's order.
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
        /// Replaces Events with a new list even when the instance already had one. The count is
        /// read as ushort, so a batch holds at most 65535 children.
        /// </summary>
        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Events = new List<RTDMEvent>();
            var nEvents = reader.ReadUInt16();
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted.
            // Deeply nested batches then fail here, wrapped by the caller's catch, before they can
            // overflow the stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

            for (var i = 0; i < nEvents; i++)
            {
                // Each child passes through the dispatcher, so one malformed child aborts the
                // whole batch with a wrapped exception.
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
        /// Same body as a batch. The concrete site-cache type comes from the creating overload
        /// below.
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
        /// Fill helpers from here down are static because they touch no instance state.
        /// </summary>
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
        /// Reads the site fields, then the UInt32 ClusterId, then the fixing-status byte.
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
        /// Order must match the writer: client id, credentials string, then the channel byte.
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
        /// Fills a connection-start instance through the update reader, since both share one
        /// layout.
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

        /// <summary>
        /// Mirrors SerializeRoverUpdateEvent field by field. The read type on each line fixes the
        /// width, for example ReadSingle takes 4 bytes and ReadDouble 8.
        /// </summary>
        public void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            rtdmEvent.ClientHost = reader.ReadString0();
            rtdmEvent.DistanceToReferenceStation = reader.ReadSingle();
            rtdmEvent.FirstCorrectionTime = reader.ReadDateTime();
            rtdmEvent.HDOP = reader.ReadSingle();
            rtdmEvent.Latency = reader.ReadSingle();
            // The satellite counts are single bytes, so each ranges from 0 to 255.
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
            rtdmEvent.ClusterId = reader.ReadInt32();
            // The final field. Reading stops here, and the next byte belongs to whatever follows
            // in the stream, such as a sibling inside a batch.
            rtdmEvent.UsedSites = reader.ReadString0Array();
        }

        public RTDMRoverUpdateEvent DeserializeRoverUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverUpdateEvent();
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the RTK prefix and then only EndOfConnection, with no update fields.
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
        /// Shared prefix for update, start and end events, read in the writer's order: user name,
        /// signed status byte, UInt32 UserID, Int32 SBCUserID and CredentialID, then the credential
        /// user name.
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

        /// <summary>
        /// ClusterId here is UInt32, whereas the rover update reads its own ClusterId as Int32.
        /// Both take 4 bytes.
        /// </summary>
        private static void DeserializeSiteSatelliteStatusEvent(BinaryReader reader, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            rtdmEvent.ClusterId = reader.ReadUInt32();
        }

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
        /// Reads JobID, NetworkServer and OldJobID after the event time, matching
        /// SerializeRoverEvent.
        /// </summary>
        private static void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.NetworkServer = reader.ReadString0();
            rtdmEvent.OldJobID = reader.ReadUInt32();
        }

        /// <summary>
        /// The first read of every body, taken right after the type byte.
        /// </summary>
        private static void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }
    }
}
