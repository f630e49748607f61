/*
 * Converts RTDM event objects to a compact binary layout and back, using a BinaryWriter or
 * BinaryReader that callers may share across several events. Each event starts with one type byte,
 * chosen from the event's own type, and a switch on that byte picks the routine for the rest. Each
 * routine first calls the helper for the event's base shape, so the shared fields come first,
 * starting with the event time. The reader must take every field in exactly the order the writer
 * put it down, so any change to one side must be mirrored on the other. Batch-shaped events hold a
 * count and then full nested events, each with its own type byte, which makes both directions
 * recursive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version70
{
    public class RTDMEventSerializer
    {
        /// <summary>
        /// Size of the scratch byte array that each string-writing routine allocates and passes to
        /// WriteString0. One array is reused for all strings within a single routine. Reading takes
        /// no such buffer.
        /// </summary>
        const int StringBufferSize = 1024;

        /// <summary>
        /// Shared instance. The class keeps no per-call fields, since every call allocates its own
        /// writer, reader or buffers, so callers need not build their own.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();

        /// <summary>
        /// Writes one event into a fresh in-memory stream and returns its contents as a byte array.
        /// The result starts with the type byte and can be passed straight to Deserialize(byte[]).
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
        /// Appends one event at the writer's current position without resetting or flushing it, so
        /// several events can be written back to back. Batch events call this again for each nested
        /// event.
        /// </summary>
        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            var rtdmEventType = rtdmEvent.GetEventType();

            // The type byte must come first, because Deserialize reads it before any field to
            // choose the routine for the rest.
            writer.WriteEnumByte(rtdmEventType);

            // The cast in each case relies on GetEventType matching the runtime class. If they
            // disagree, the cast throws InvalidCastException after the type byte has already been
            // written.
            switch (rtdmEventType)
            {
                case RTDMEventType.AuthenticateResponse:
                    SerializeAuthenticateResponseEvent(writer, (RTDMAuthenticateResponseEvent) rtdmEvent);
                    break;
                case RTDMEventType.TimeResponse:
                    SerializeTimeResponseEvent(writer, (RTDMTimeResponseEvent) rtdmEvent);
                    break;
                case RTDMEventType.DataProviderStatusUpdate:
                    SerializeDataProviderStatusUpdateEvent(writer, (RTDMDataProviderStatusUpdateEvent) rtdmEvent);
                    break;
                case RTDMEventType.QualityOfService:
                    SerializeQualityOfServiceEvent(writer, (RTDMQualityOfServiceEvent) rtdmEvent);
                    break;
                case RTDMEventType.Batch:
                    SerializeBatchEvent(writer, (RTDMBatchEvent) rtdmEvent);
                    break;
                case RTDMEventType.TimeRequest:
                    SerializeTimeRequestEvent(writer, (RTDMTimeRequestEvent) rtdmEvent);
                    break;
                case RTDMEventType.SiteCache:
                    SerializeSiteCacheEvent(writer, (RTDMSiteCacheEvent) rtdmEvent);
                    break;
                case RTDMEventType.SiteNetworkFixingStatusRemove:
                    SerializeSiteNetworkFixingStatusRemoveEvent(writer,
                        (RTDMSiteNetworkFixingStatusRemoveEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverCache:
                    SerializeRoverCacheEvent(writer, (RTDMRoverCacheEvent) rtdmEvent);
                    break;
                case RTDMEventType.SiteNetworkFixingStatusUpdate:
                    SerializeSiteNetworkFixingStatusUpdateEvent(writer,
                        (RTDMSiteNetworkFixingStatusUpdateEvent) rtdmEvent);
                    break;
                case RTDMEventType.AuthenticateRequest:
                    SerializeAuthenticateRequestEvent(writer, (RTDMAuthenticateRequestEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverSendTextMessage:
                    SerializeRoverSendTextMessageEvent(writer, (RTDMRoverSendTextMessageEvent) rtdmEvent);
                    break;
                case RTDMEventType.RequestDataRefresh:
                    SerializeRequestDataRefreshEvent(writer, (RTDMRequestDataRefreshEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverRemove:
                    SerializeRoverRemoveEvent(writer, (RTDMRoverRemoveEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionStart:
                    SerializeRoverConnectionStartEvent(writer, (RTDMRoverConnectionStartEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverUpdate:
                    SerializeRoverUpdateEvent(writer, (RTDMRoverUpdateEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionEnd:
                    SerializeRoverConnectionEndEvent(writer, (RTDMRoverConnectionEndEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionAlive:
                    SerializeRoverConnectionAliveEvent(writer, (RTDMRoverConnectionAliveEvent) rtdmEvent);
                    break;
                // Only reached for a type with no case here. The exception is not wrapped, unlike
                // on the reading side, and the type byte is already in the stream by then.
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", nameof(rtdmEvent));
            }
        }

        #region Serialize

        /// <summary>
        /// Layout after the type byte: event time, then Result as one byte, then ClientId.
        /// DeserializeAuthenticateResponseEvent reads them in this order.
        /// </summary>
        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// Writes the event time and then the two time values. A time request writes only the event
        /// time.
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
        /// Field order: event time, Latency, MessagesFailed, MessagesSuccess, LastEventTime, Reset,
        /// DataProviderStatus. The reader takes the three counters as UInt32 and Reset as a
        /// Boolean, so the property types must keep those sizes.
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
        /// Layout: event time, a UInt16 count, then each nested event in full through Serialize.
        /// Example: a batch holding one rover-remove event is the batch type byte, the batch time,
        /// the count 1 as two bytes, and then the rover-remove type byte and its fields.
        /// </summary>
        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            // A null list is written as a count of zero. Reading it back gives an empty list, not
            // null.
            if (rtdmEvent.Events == null)
            {
                writer.Write((ushort) 0);
            }
            else
            {
                // The count is written as a ushort, and the reader loops exactly that many times.
                writer.Write((ushort) rtdmEvent.Events.Count);
                foreach (var o in rtdmEvent.Events)
                {
                    // Nested events go through the public dispatcher, so each carries its own type
                    // byte and may itself be a batch.
                    Serialize(writer, o);
                }
            }
        }

        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
        }


        /// <summary>
        /// Site caches use the batch layout unchanged, and only the leading type byte tells them
        /// apart from a plain batch.
        /// </summary>
        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Authentication events add nothing to the base layout. This helper only keeps the
        /// layering the same as for the other event shapes.
        /// </summary>
        void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Writes only the site fields. The update variant adds ClusterId and FixingStatus on top
        /// of these.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusRemoveEvent(BinaryWriter writer,
            RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Rover caches also reuse the batch layout, so their nested events are written in full,
        /// each with its own type byte.
        /// </summary>
        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Layout: site fields, then ClusterId, then FixingStatus as one byte.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusUpdateEvent(BinaryWriter writer,
            RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }

        /// <summary>
        /// Layout after the event time: ClientId, Credentials as a string written with
        /// WriteString0, then Channels as one byte.
        /// </summary>
        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, stringBuffer);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Writes the rover fields, followed by the message text.
        /// </summary>
        public void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, stringBuffer);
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
        /// A connection start has the same layout as a rover update, so the two differ on the wire
        /// only by their type byte.
        /// </summary>
        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Writes the rover and RTK fields first, then the update fields below in a fixed order.
        /// DeserializeRoverUpdateEvent reads them in the same order, so new fields must be added at
        /// the same position on both sides.
        /// </summary>
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            // This one buffer is passed to all six string writes in this method.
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
        /// Writes the rover and RTK fields, then the end-of-connection time. Unlike an update or
        /// connection start, it has no client or position fields.
        /// </summary>
        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// Layer shared by rover updates, connection starts and connection ends. It adds the user
        /// name, the status code and the user id after the rover fields.
        /// </summary>
        void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.RoverUserName, stringBuffer);
            // The status code is written as a signed byte, and the reader uses ReadEnumSByte to
            // match.
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
            writer.Write(rtdmEvent.UserID);
        }

        /// <summary>
        /// Adds ClusterId after the site fields. The reader takes it as UInt32.
        /// </summary>
        void SerializeSiteSatelliteStatusEvent(BinaryWriter writer, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.ClusterId);
        }

        /// <summary>
        /// Site layer: event time, host name string, then SiteId and SiteServerId, which the reader
        /// takes as UInt32 each.
        /// </summary>
        void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            byte[] stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.NetworkServerHostName, stringBuffer);
            writer.Write(rtdmEvent.SiteId);
            writer.Write(rtdmEvent.SiteServerId);
        }

        /// <summary>
        /// Writes only the base rover fields, the same layout as a rover-remove event.
        /// </summary>
        public void SerializeRoverConnectionAliveEvent(BinaryWriter writer, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Rover layer: event time, JobID as a Guid, the NetworkServer string, then OldJobID, which
        /// the reader takes as UInt32.
        /// </summary>
        void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.JobID);

            writer.WriteString0(rtdmEvent.NetworkServer, stringBuffer);
            writer.Write(rtdmEvent.OldJobID);
        }

        /// <summary>
        /// Bottom layer for every event shape. The event time is always the first field after the
        /// type byte.
        /// </summary>
        void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        #endregion Serialize

        #region Deserialize

        /// <summary>
        /// Reads a single event from the start of the array. Any bytes after that event are
        /// ignored.
        /// </summary>
        public RTDMEvent Deserialize(byte[] value)
        {
            // An empty array gives null instead of an exception. A non-empty but truncated array
            // still throws, wrapped by the overload below.
            if (value.Length == 0)
            {
                return null;
            }

            // This MemoryStream constructor wraps the caller's array without copying it. Strings
            // are read through ReadString0, which takes no encoding argument here.
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true),
                Encoding.UTF8))
            {
                return Deserialize(reader);
            }
        }

        /// <summary>
        /// Reads the type byte and then the matching fields, leaving the reader just past this
        /// event. Any exception, such as an unknown type or EndOfStreamException on short input, is
        /// rethrown as RTDMEventSerializationException.
        /// </summary>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                // The byte is cast straight to the enum. A value with no case falls to the default
                // branch below.
                var type = reader.ReadByte();

                switch ((RTDMEventType) type)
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
                        // Thrown inside the try block, so the caller only ever sees the wrapping
                        // exception, with this one as its inner exception.
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception ex)
            {
                // In nested batches each level catches and wraps again, so a failure deep in a
                // batch comes out as a chain of wrapped exceptions.
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", ex);
            }
        }

        /// <summary>
        /// Each event type has two read routines: this one fills an instance it is given, and the
        /// other creates one and calls this. Routines for derived shapes call the base fillers to
        /// reuse them.
        /// </summary>
        public void DeserializeAuthenticateResponseEvent(BinaryReader reader,
            RTDMAuthenticateResponseEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            rtdmEvent.Result = reader.ReadEnumByte<RTDMAuthenticateResult>();
            rtdmEvent.ClientId = reader.ReadGuid();
        }

        /// <summary>
        /// Creates the concrete type chosen by the type byte, then fills it in place.
        /// </summary>
        public RTDMAuthenticateResponseEvent DeserializeAuthenticateResponseEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateResponseEvent();
            DeserializeAuthenticateResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the event time, then Time0 and Time1, in the order the writer put them down.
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


        /// <summary>
        /// Reads the event time, then Status as one byte.
        /// </summary>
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

        public void DeserializeQualityOfServiceEvent(BinaryReader reader, RTDMQualityOfServiceEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // Latency is read as UInt32 here, whereas the rover update reads its Latency as a
            // Single, so the two are not interchangeable.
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
        /// Reads the event time, the UInt16 count, and then that many full nested events. A count
        /// of zero leaves an empty list.
        /// </summary>
        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // Any list already on the instance is replaced, not appended to.
            rtdmEvent.Events = new List<RTDMEvent>();
            var count = reader.ReadUInt16();
            // Throws InsufficientExecutionStackException when the thread's stack is close to
            // running out. Deeply nested batches, each recursing through Deserialize, then fail
            // with the wrapped exception instead of overflowing the stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            for (var i = 0; i < count; i++)
            {
                // Each nested event is read through the public dispatcher, so its type byte
                // chooses its own routine, and batches inside batches recurse.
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

        /// <summary>
        /// A time request carries only the event time, so reading one uses just the type byte and
        /// that field.
        /// </summary>
        public RTDMTimeRequestEvent DeserializeTimeRequestEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMTimeRequestEvent();
            DeserializeTimeRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Site caches read exactly like batches, filling the same Events list.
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
        /// Adds nothing to the base read. It exists to match SerializeAuthenticateEvent.
        /// </summary>
        static void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Reads only the site fields.
        /// </summary>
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
        /// Rover caches read exactly like batches.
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
        /// Reads the site fields, ClusterId, and then FixingStatus, matching the writer's order.
        /// </summary>
        public void DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader,
            RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            DeserializeSiteSatelliteStatusEvent(reader, rtdmEvent);
            rtdmEvent.FixingStatus = reader.ReadEnumByte<RTDMSiteNetworkFixingStatus>();
        }

        public RTDMSiteNetworkFixingStatusUpdateEvent DeserializeSiteNetworkFixingStatusUpdateEvent(
            BinaryReader reader)
        {
            var rtdmEvent = new RTDMSiteNetworkFixingStatusUpdateEvent();
            DeserializeSiteNetworkFixingStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// The order must match SerializeAuthenticateRequestEvent: ClientId, Credentials, Channels.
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
        /// Time events add nothing to the base layer, so only the event time is read.
        /// </summary>
        static void DeserializeTimeEvent(BinaryReader reader, RTDMTimeEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Reads the rover fields, then the message text.
        /// </summary>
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

        /// <summary>
        /// Carries only the event time, so after the type byte just one field is read.
        /// </summary>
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
        /// Reads only the base rover fields, the same layout as a connection-alive event.
        /// </summary>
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
        /// Reuses the rover-update reader, because both event types share one layout.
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
        /// Reads the RTK rover fields, then the update fields in the writer's order. Any mismatch
        /// here shifts every later field and usually ends in garbage values or
        /// EndOfStreamException.
        /// </summary>
        public void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            rtdmEvent.ClientHost = reader.ReadString0();
            rtdmEvent.DistanceToReferenceStation = reader.ReadSingle();
            rtdmEvent.FirstCorrectionTime = reader.ReadDateTime();
            rtdmEvent.HDOP = reader.ReadSingle();
            rtdmEvent.Latency = reader.ReadSingle();
            // The two satellite counts take one byte each.
            rtdmEvent.NumFixedSatRef = reader.ReadByte();
            rtdmEvent.NumUsedSatRover = reader.ReadByte();
            rtdmEvent.PositionQuality = reader.ReadEnumByte<RTDMRoverPositionQuality>();
            rtdmEvent.ProductName = reader.ReadString0();
            rtdmEvent.ProductType = reader.ReadEnumByte<RTDMProductType>();
            rtdmEvent.ReferenceStationId = reader.ReadInt32();
            rtdmEvent.ReferenceStationName = reader.ReadString0();

            // Height, latitude and longitude take eight bytes each as doubles.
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
        /// Reads the RTK rover fields, then EndOfConnection.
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
        /// Shared by the update, connection-start and connection-end readers. It must take the same
        /// three fields that SerializeRoverRtkEvent writes.
        /// </summary>
        static void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.RoverUserName = reader.ReadString0();
            // Read as a signed byte, to match WriteEnumSByte on the writing side.
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
            rtdmEvent.UserID = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads the site fields, then ClusterId.
        /// </summary>
        static void DeserializeSiteSatelliteStatusEvent(BinaryReader reader, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            rtdmEvent.ClusterId = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads the event time, then the host name, SiteId and SiteServerId.
        /// </summary>
        static void DeserializeSiteEvent(BinaryReader reader, RTDMSiteEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.NetworkServerHostName = reader.ReadString0();
            rtdmEvent.SiteId = reader.ReadUInt32();
            rtdmEvent.SiteServerId = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads only the base rover fields.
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
        /// Reads the event time, JobID, NetworkServer and OldJobID. Every rover-based reader calls
        /// this first.
        /// </summary>
        static void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.NetworkServer = reader.ReadString0();
            rtdmEvent.OldJobID = reader.ReadUInt32();
        }

        /// <summary>
        /// Every read chain ends here, so the event time is always the first value read after the
        /// type byte.
        /// </summary>
        static void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }

        #endregion Deserialize
    }
}
