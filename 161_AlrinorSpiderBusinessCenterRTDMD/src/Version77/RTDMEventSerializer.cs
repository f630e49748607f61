/*
 * Converts RTDM event objects to and from a compact binary layout: one leading type byte, then the
 * event's fields, with base-type fields first. Serialize reads the type the event reports, writes
 * it, and hands off to a per-type body method. Each body method first calls the shared helper for
 * its base layout (event time, then rover, RTK, site, authenticate or time fields) and then
 * appends its own fields. Deserialize mirrors this: it reads the type byte, creates the matching
 * object and fills it in the same order. Batch-shaped events nest complete events, so both
 * directions recurse through the top-level entry points. A write method and its read method must
 * agree on every field, width and position, or all later bytes are misread.
 */
using System;
using System.IO;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version77
{
    /// <summary>
    /// Only the two top-level methods handle the type byte. The public per-type methods write or
    /// read a body alone, so a caller using them directly must already know which type comes next.
    /// </summary>
    public class RTDMEventSerializer
    {
        /// <summary>
        /// Shared instance needing no setup: the class's only field is a constant, and every call
        /// allocates its own scratch buffers.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();

        /// <summary>
        /// Size in bytes of the scratch buffer each body method allocates and passes to
        /// WriteString0. One buffer is reused for every string within a method, while methods above
        /// or below it in the base-layout chain allocate their own.
        /// </summary>
        private const int StringBufferSize = 1024;

        //----------------------------------------------

        public byte[] Serialize(RTDMEvent rtdmEvent)
        {
            // The writer owns the MemoryStream, so disposing the writer at the end of this block
            // also closes the stream; the bytes are taken out inside the block.
            using (var bw = new BinaryWriter(new MemoryStream()))
            {
                Serialize(bw, rtdmEvent);
                // ToArray copies exactly the bytes written so far into a new array: the type byte
                // followed by the body.
                return ((MemoryStream) bw.BaseStream).ToArray();
            }
        }

        //----------------------------------------------

        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            // The type the event reports, not its runtime class, picks the layout. If the two
            // disagree, the cast in the matching case throws InvalidCastException.
            var eventType = rtdmEvent.GetEventType();
            // Deserialize reads this back with ReadByte and casts it to RTDMEventType, so every
            // value handled here must fit in one byte.
            writer.WriteEnumByte(eventType);

            // Each case writes only the body; the type byte is already out. A new event type needs
            // a case both here and in Deserialize(BinaryReader), with matching body methods.
            switch (eventType)
            {
                case RTDMEventType.AuthenticateRequest:
                    SerializeAuthenticateRequestEvent(writer, (RTDMAuthenticateRequestEvent) rtdmEvent);
                    break;
                case RTDMEventType.AuthenticateResponse:
                    SerializeAuthenticateResponseEvent(writer, (RTDMAuthenticateResponseEvent) rtdmEvent);
                    break;
                case RTDMEventType.Batch:
                    SerializeBatchEvent(writer, (RTDMBatchEvent) rtdmEvent);
                    break;
                case RTDMEventType.QualityOfService:
                    SerializeQualityOfServiceEvent(writer, (RTDMQualityOfServiceEvent) rtdmEvent);
                    break;

                case RTDMEventType.RoverCache:
                    SerializeRoverCacheEvent(writer, (RTDMRoverCacheEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionEnd:
                    SerializeRoverConnectionEndEvent(writer, (RTDMRoverConnectionEndEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionStart:
                    SerializeRoverConnectionStartEvent(writer, (RTDMRoverConnectionStartEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverRemove:
                    SerializeRoverRemoveEvent(writer, (RTDMRoverRemoveEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverSendTextMessage:
                    SerializeRoverSendTextMessageEvent(writer, (RTDMRoverSendTextMessageEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverUpdate:
                    SerializeRoverUpdateEvent(writer, (RTDMRoverUpdateEvent) rtdmEvent);
                    break;

                case RTDMEventType.TimeRequest:
                    SerializeTimeRequestEvent(writer, (RTDMTimeRequestEvent) rtdmEvent);
                    break;
                case RTDMEventType.TimeResponse:
                    SerializeTimeResponseEvent(writer, (RTDMTimeResponseEvent) rtdmEvent);
                    break;

                case RTDMEventType.DataProviderStatusUpdate:
                    SerializeDataProviderStatusUpdateEvent(writer, (RTDMDataProviderStatusUpdateEvent) rtdmEvent);
                    break;
                case RTDMEventType.RequestDataRefresh:
                    SerializeRequestDataRefreshEvent(writer, (RTDMRequestDataRefreshEvent) rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionAlive:
                    SerializeRoverConnectionAliveEvent(writer, (RTDMRoverConnectionAliveEvent) rtdmEvent);
                    break;
                case RTDMEventType.SiteCache:
                    SerializeSiteCacheEvent(writer, (RTDMSiteCacheEvent) rtdmEvent);
                    break;
                // The braces only form a block and do not change what is written.
                case RTDMEventType.SiteNetworkFixingStatusUpdate:
                {
                    SerializeSiteNetworkFixingStatusUpdateEvent(writer, 
                        (RTDMSiteNetworkFixingStatusUpdateEvent) rtdmEvent);
                }
                    break;
                case RTDMEventType.SiteNetworkFixingStatusRemove:
                    SerializeSiteNetworkFixingStatusRemoveEvent(writer,
                        (RTDMSiteNetworkFixingStatusRemoveEvent) rtdmEvent);
                    break;

                case RTDMEventType.Logging:
                    SerializeLoggingEvent(writer, (RTDMLoggingEvent) rtdmEvent);
                    break;
                case RTDMEventType.LoggingCache:
                    SerializeLoggingCacheEvent(writer, (RTDMLoggingCacheEvent) rtdmEvent);
                    break;

                // An unlisted type is rejected after its type byte has already gone to the writer.
                // A caller writing into a shared stream is therefore left with that one byte in
                // place.
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", nameof(rtdmEvent));
            }
        }

        /// <summary>
        /// A time request has no fields of its own, so its body is only the event time.
        /// </summary>
        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The remove body carries only the site base fields: event time, site id, site server id
        /// and host name. It has none of the cluster id or fixing status that the update event
        /// adds.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusRemoveEvent(BinaryWriter writer, 
            RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
        }

        public void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);

            // Time0 and Time1 follow the event time in this order; DeserializeTimeResponseEvent
            // reads them back in the same order.
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        public void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            // The status goes out as a single byte right after the event time.
            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// Authenticate request and response both start their bodies here, and this step writes
        /// nothing beyond the event time.
        /// </summary>
        private void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public void SerializeSiteNetworkFixingStatusUpdateEvent(BinaryWriter writer, 
            RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            // The layout is the site fields, then the cluster id added by
            // SerializeSiteSatelliteStatusEvent, then the fixing status byte.
            SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }

        public void SerializeLoggingEvent(BinaryWriter writer, RTDMLoggingEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public void SerializeLoggingCacheEvent(BinaryWriter writer, RTDMLoggingCacheEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            // A zero UInt16 follows the event time, so this body is byte for byte what a batch
            // with no sub-events produces. DeserializeLoggingCacheEvent reads and discards these
            // two bytes to stay aligned.
            writer.Write((UInt16) 0);
        }

        private void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            // A rover cache uses the batch layout unchanged: event time, sub-event count, then the
            // nested events.
            SerializeBatchEvent(writer, rtdmEvent);
        }

        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            // Null Events is written as a zero count. The reader always builds a list, so such a
            // batch comes back with an empty list, not null.
            if (rtdmEvent.Events == null)
            {
                writer.Write((UInt16) 0);
                return;
            }

            // The count is written as an unsigned 16-bit value, low byte first. For example, a
            // batch holding two sub-events is its type byte, its event time, the bytes 02 00, and
            // then the two complete sub-events.
            writer.Write((UInt16) rtdmEvent.Events.Count);
            foreach (var subEvent in rtdmEvent.Events)
            {
                // The recursion goes through the top-level Serialize so each sub-event gets its
                // own type byte. The reader needs that byte to pick the sub-event's layout, and
                // calling a body method here would leave it out.
                Serialize(writer, subEvent);
            }
        }

        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            // A site cache also uses the plain batch layout, and only its type byte tells it apart
            // from Batch and RoverCache.
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Each Write overload is chosen by the declared type of its property, so changing a
        /// property's type silently changes the layout. The reader expects three UInt32 counters, a
        /// DateTime, a bool and a one-byte status, in that order.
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

        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            // The buffer is only needed for the credentials string. The client id goes out first,
            // then the credentials, then the channels as one byte.
            var buffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, buffer);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        /// <summary>
        /// This is the rover prefix shared by the remove, send-text, alive and RTK-based bodies. It
        /// writes the event time, the job id as a Guid, the old job id (read back as UInt32), and
        /// then the network server and RTK server strings.
        /// </summary>
        private void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.JobID);
            writer.Write(rtdmEvent.OldJobID);
            writer.WriteString0(rtdmEvent.NetworkServer, buffer);
            writer.WriteString0(rtdmEvent.RtkServer, buffer);
        }

        public void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            // The message string is the only field appended after the rover prefix.
            writer.WriteString0(rtdmEvent.Message, buffer);
        }

        public void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            // A rover remove carries only the rover prefix.
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// This is the root of every layout: the event time is always the first body field,
        /// directly after the type byte.
        /// </summary>
        private void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        private void SerializeSiteSatelliteStatusEvent(BinaryWriter writer,
            RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
            // The cluster id is read back as UInt32 here, while the rover update body reads its
            // own ClusterId as Int32.
            writer.Write(rtdmEvent.ClusterId);
        }

        public void SerializeRequestDataRefreshEvent(BinaryWriter writer,
            RTDMRequestDataRefreshEvent rtdmEvent)
        {
            // A refresh request has no fields of its own beyond the event time.
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// This RTK layer follows the rover prefix and is the base for the connection-end and
        /// update bodies, and so also for connection-start.
        /// </summary>
        private void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            // The reader takes UserID as UInt32 but SBCUserID and CredentialID as Int32, so the
            // properties must keep those widths and signs.
            writer.Write(rtdmEvent.UserID);
            writer.Write(rtdmEvent.SBCUserID);
            writer.WriteString0(rtdmEvent.RoverUserName, buffer);
            writer.Write(rtdmEvent.CredentialID);
            writer.WriteString0(rtdmEvent.CredentialUserName, buffer);
            // The status code is written as a signed byte, so its enum values must lie between
            // -128 and 127; the reader uses ReadEnumSByte to match.
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
        }

        /// <summary>
        /// Site prefix used by the remove and satellite-status bodies: event time, site id and site
        /// server id (both read back as UInt32), then the network server host name.
        /// </summary>
        private void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.Write(rtdmEvent.SiteId);
            writer.Write(rtdmEvent.SiteServerId);
            writer.WriteString0(rtdmEvent.NetworkServerHostName, buffer);
        }

        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            // The end-of-connection time is the only field after the RTK layer.
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// This is the longest layout, and each line must mirror DeserializeRoverUpdateEvent in the
        /// same position. The connection-start body reuses it unchanged.
        /// </summary>
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            // Both satellite counts are read back with ReadByte, so each must be a byte value from
            // 0 to 255.
            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.Latency);
            writer.WriteString0(rtdmEvent.ReferenceStationName, buffer);
            // HDOP, Latency and DistanceToReferenceStation are read back as Single. Longitude,
            // latitude and height are read back as Double.
            writer.Write(rtdmEvent.HDOP);
            writer.Write(rtdmEvent.RoverLongitude);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.DistanceToReferenceStation);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);
            // The three station ids are read back as Int32.
            writer.Write(rtdmEvent.ReferenceStationId);
            writer.Write(rtdmEvent.VirtualReferenceStationId);
            writer.Write(rtdmEvent.SiteReferenceStationId);
            writer.WriteString0(rtdmEvent.RoverUserDetail, buffer);
            writer.WriteDateTime(rtdmEvent.StartOfConnection);
            writer.WriteString0(rtdmEvent.ProductName, buffer);
            writer.WriteEnumByte(rtdmEvent.ProductType);
            writer.WriteString0(rtdmEvent.ClientHost, buffer);
            writer.WriteString0(rtdmEvent.UserAgent, buffer);
            writer.WriteDateTime(rtdmEvent.FirstCorrectionTime);
            writer.Write(rtdmEvent.ClusterId);

            // UsedSites comes last, after ClusterId, and the reader calls ReadString0Array at this
            // same point. Any new field must be added in the same position on both sides.
            writer.WriteString0Array(rtdmEvent.UsedSites, buffer);
        }

        public void SerializeRoverConnectionAliveEvent(BinaryWriter writer, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            // An alive event carries only the rover prefix, without the RTK layer.
            SerializeRoverEvent(writer, rtdmEvent);
        }

        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            // A connection-start body is identical to a rover update body; only the type byte
            // written by Serialize tells them apart.
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        //---------------------- Deserialization ------------------------

        public RTDMEvent Deserialize(byte[] value)
        {
            // An empty array returns null without reading anything. A null array is not checked
            // and fails on value.Length with NullReferenceException.
            if (value.Length == 0)
            {
                return null;
            }
            
            // The stream wraps the caller's array without copying it. Disposing the reader at the
            // end of the block also closes the stream.
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, 
                true, true), Encoding.UTF8))
            {
                // Only one event is read, and any bytes after it are ignored.
                return Deserialize(reader);
            }
        }

        /// <summary>
        /// On success the reader is left just past the event, so further events can be read from
        /// the same stream. On failure the position is wherever the failing read stopped, with
        /// nothing rewound.
        /// </summary>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                // At the end of the stream ReadByte throws EndOfStreamException, which the catch
                // below wraps.
                var eventType = reader.ReadByte();

                // The cast accepts any byte value; one that names no listed type falls through to
                // default.
                switch ((RTDMEventType)eventType)
                {
                    case RTDMEventType.AuthenticateRequest:
                        return DeserializeAuthenticateRequestEvent(reader);
                    case RTDMEventType.AuthenticateResponse:
                        return DeserializeAuthenticateResponseEvent(reader);
                    case RTDMEventType.Batch:
                        return DeserializeBatchEvent(reader);
                    case RTDMEventType.QualityOfService:
                        return DeserializeQualityOfServiceEvent(reader);

                    case RTDMEventType.RoverCache:
                        return DeserializeRoverCacheEvent(reader);
                    case RTDMEventType.RoverConnectionEnd:
                        return DeserializeRoverConnectionEndEvent(reader);
                    case RTDMEventType.RoverConnectionStart:
                        return DeserializeRoverConnectionStartEvent(reader);
                    case RTDMEventType.RoverRemove:
                        return DeserializeRoverRemoveEvent(reader);
                    case RTDMEventType.RoverSendTextMessage:
                        return DeserializeRoverSendTextMessageEvent(reader);
                    case RTDMEventType.RoverUpdate:
                        return DeserializeRoverUpdateEvent(reader);

                    case RTDMEventType.TimeRequest:
                        return DeserializeTimeRequestEvent(reader);
                    case RTDMEventType.TimeResponse:
                        return DeserializeTimeResponseEvent(reader);

                    case RTDMEventType.DataProviderStatusUpdate:
                        return DeserializeDataProviderStatusUpdateEvent(reader);
                    case RTDMEventType.RequestDataRefresh:
                        return DeserializeRequestDataRefreshEvent(reader);
                    case RTDMEventType.RoverConnectionAlive:
                        return DeserializeRoverConnectionAliveEvent(reader);
                    case RTDMEventType.SiteCache:
                        return DeserializeSiteCacheEvent(reader);
                    case RTDMEventType.SiteNetworkFixingStatusUpdate:
                        return DeserializeSiteNetworkFixingStatusUpdateEvent(reader);
                    case RTDMEventType.SiteNetworkFixingStatusRemove:
                        return DeserializeSiteNetworkFixingStatusRemoveEvent(reader);

                    case RTDMEventType.Logging:
                        return DeserializeLoggingEvent(reader);
                    case RTDMEventType.LoggingCache:
                        return DeserializeLoggingCacheEvent(reader);

                    default:
                        // This is thrown inside the try, so the caller sees it as the inner
                        // exception of RTDMEventSerializationException.
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception e)
            {
                // Every failure is rewrapped here: an unknown type, a short stream, or the stack
                // check in DeserializeBatchEvent. Nesting adds layers. For a batch inside a batch
                // whose inner sub-event fails, the leaf, the inner batch and the outer batch each
                // wrap once, so the original error sits three levels down.
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", e);
            }
        }

        /// <summary>
        /// Each type has a pair of read methods. This one fills an existing object so derived
        /// layouts can reuse it, and the overload below creates the object and returns it.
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


        public void DeserializeSiteNetworkFixingStatusRemoveEvent(BinaryReader reader,
            RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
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
            // Time0 and then Time1 follow the event time, matching SerializeTimeResponseEvent.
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
            // The status is read as one byte straight into the enum.
            rtdmEvent.Status = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public RTDMDataProviderStatusUpdateEvent DeserializeDataProviderStatusUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMDataProviderStatusUpdateEvent();
            DeserializeDataProviderStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        private void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public void DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader,
            RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            DeserializeSiteSatelliteStatusEvent(reader, rtdmEvent);
            // The fixing status byte follows the cluster id read by
            // DeserializeSiteSatelliteStatusEvent.
            rtdmEvent.FixingStatus = reader.ReadEnumByte<RTDMSiteNetworkFixingStatus>();
        }
        
        public RTDMSiteNetworkFixingStatusUpdateEvent DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMSiteNetworkFixingStatusUpdateEvent();
            DeserializeSiteNetworkFixingStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeLoggingEvent(BinaryReader reader, RTDMLoggingEvent rtdmEvent)
        {
         DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public RTDMLoggingEvent DeserializeLoggingEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMLoggingEvent();
            DeserializeLoggingEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeLoggingCacheEvent(BinaryReader reader, RTDMLoggingCacheEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // This discards the two bytes SerializeLoggingCacheEvent writes as a zero UInt16. The
            // value is not checked, so any value is accepted.
            reader.ReadUInt16();
        }

        public RTDMLoggingCacheEvent DeserializeLoggingCacheEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMLoggingCacheEvent();
            DeserializeLoggingCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        private void DeserializeTimeEvent(BinaryReader reader, RTDMTimeEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public void DeserializeRoverCacheEvent(BinaryReader reader, RTDMRoverCacheEvent rtdmEvent)
        {
            // A rover cache is read exactly like a plain batch.
            DeserializeBatchEvent(reader, rtdmEvent);
        }

        public RTDMRoverCacheEvent DeserializeRoverCacheEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverCacheEvent();
            DeserializeRoverCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeAuthenticateResponseEvent(BinaryReader reader,
            RTDMAuthenticateResponseEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            // The result byte comes before the client id, the reverse of the request body, where
            // the client id comes first.
            rtdmEvent.Result = reader.ReadEnumByte<RTDMAuthenticateResult>();
            rtdmEvent.ClientId = reader.ReadGuid();
        }

        public RTDMAuthenticateResponseEvent DeserializeAuthenticateResponseEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateResponseEvent();
            DeserializeAuthenticateResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // A new list is always created, so Events is never null after reading; a count of zero
            // leaves it empty.
            rtdmEvent.Events = new System.Collections.Generic.List<RTDMEvent>();
            var count = reader.ReadUInt16();
            // This throws InsufficientExecutionStackException when little stack remains, so deeply
            // nested batches fail with an exception the catch in Deserialize wraps instead of
            // overflowing the stack. It runs once per batch level, before recursing.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            for (var i = 0; i < count; i++)
            {
                // Each sub-event goes through the top-level Deserialize, which reads its own type
                // byte. Because the count is a UInt16, a batch holds at most 65535 sub-events.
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
            // A site cache is read exactly like a plain batch.
            DeserializeBatchEvent(reader, rtdmEvent);
        }

        public RTDMSiteCacheEvent DeserializeSiteCacheEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMSiteCacheEvent();
            DeserializeSiteCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeQualityOfServiceEvent(BinaryReader reader, RTDMQualityOfServiceEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // These three counters are read as UInt32. They match the writer only while the
            // properties are declared as that type.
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


        public void DeserializeAuthenticateRequestEvent(BinaryReader reader, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            rtdmEvent.ClientId = reader.ReadGuid();
            rtdmEvent.Credentials = reader.ReadString0();
            // The channels byte is read after the credentials string, matching the writer.
            rtdmEvent.Channels = reader.ReadEnumByte<RTDMEventChannels>();
        }

        public RTDMAuthenticateRequestEvent DeserializeAuthenticateRequestEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateRequestEvent();
            DeserializeAuthenticateRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        private void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.JobID = reader.ReadGuid();
            // OldJobID is read as a UInt32, while JobID before it is a Guid.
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


        private void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            // Every body starts here, so this read always follows the type byte.
            rtdmEvent.EventTime = reader.ReadDateTime();
        }

        private void DeserializeSiteSatelliteStatusEvent(BinaryReader reader, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            // This is the UInt32 cluster id of site events, distinct from the Int32 ClusterId in
            // the rover update body.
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

        private void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.UserID = reader.ReadUInt32();
            rtdmEvent.SBCUserID = reader.ReadInt32();
            rtdmEvent.RoverUserName = reader.ReadString0();
            rtdmEvent.CredentialID = reader.ReadInt32();
            rtdmEvent.CredentialUserName = reader.ReadString0();
            // The status code is read as a signed byte, matching WriteEnumSByte.
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
        }

        private void DeserializeSiteEvent(BinaryReader reader, RTDMSiteEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.SiteId = reader.ReadUInt32();
            rtdmEvent.SiteServerId = reader.ReadUInt32();
            // The host name string ends the site prefix; remove bodies stop here.
            rtdmEvent.NetworkServerHostName = reader.ReadString0();
        }

        public void DeserializeRoverConnectionEndEvent(BinaryReader reader, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            // The end-of-connection time follows the RTK layer.
            rtdmEvent.EndOfConnection = reader.ReadDateTime();
        }

        public RTDMRoverConnectionEndEvent DeserializeRoverConnectionEndEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionEndEvent();
            DeserializeRoverConnectionEndEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            // Satellite counts are one byte each.
            rtdmEvent.NumUsedSatRover = reader.ReadByte();
            rtdmEvent.NumFixedSatRef = reader.ReadByte();
            // This Latency is a Single, unlike the UInt32 Latency of the quality-of-service body.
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
            // ClusterId here is read as Int32, just before the used-sites array that ends the
            // body.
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
            // An alive event reads only the rover prefix, matching
            // SerializeRoverConnectionAliveEvent.
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        public RTDMRoverConnectionAliveEvent DeserializeRoverConnectionAliveEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionAliveEvent();
            DeserializeRoverConnectionAliveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeRoverConnectionStartEvent(BinaryReader reader,
            RTDMRoverConnectionStartEvent rtdmEvent)
        {
            // Passing a connection-start object here requires it to be assignable to
            // RTDMRoverUpdateEvent; its body is read field for field as an update.
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        public RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionStartEvent();
            DeserializeRoverConnectionStartEvent(reader, rtdmEvent);
            return rtdmEvent;
        }
    }
}
