/*
 * Converts RTDM events to and from a compact binary form and back. Writing puts one type byte,
 * then a body that each event method builds by first calling the method for its base layer,
 * starting with the event time, and then adding its own fields. Reading consumes the same type
 * byte and the same layers in the same order, so the two halves must change together. Batch and
 * cache events nest whole events, and logging events embed length-prefixed protobuf messages. The
 * serializer keeps no state between calls, and a shared instance is exposed for reuse.
 */
using System;
using System.IO;
using System.Text;
using Google.Protobuf;
using Alrinor.Spider.SpiderBasics;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public class RTDMEventSerializer
    {
        /// <summary>
        /// Size of the byte array that each method allocates and hands to every WriteString0 call
        /// it makes; no buffer is kept between calls.
        /// </summary>
        private const int StringBufferSize = 1024;

        /// <summary>
        /// Shared instance; the class has no fields besides this and the constant, so one instance
        /// serves every caller.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();

        #region public methods

        /// <summary>
        /// This method converts the supplied RTDMEvent to a byte array.
        /// </summary>
        /// <param name="rtdmEvent">RTDMEvent to be converted</param>
        /// <returns>The resulting byte array</returns>
        public byte[] Serialize(RTDMEvent rtdmEvent)
        {
            // Disposing the writer also disposes the MemoryStream, so the bytes must be copied out
            // before the using block ends.
            using (var stream = new BinaryWriter(new MemoryStream()))
            {
                Serialize(stream, rtdmEvent);
                // ToArray copies only the bytes written, not the stream's spare capacity, and it
                // is still allowed here because the stream is not yet disposed.
                return ((MemoryStream)stream.BaseStream).ToArray();
            }
        }

        /// <summary>
        /// This method converts the supplied RTDMEvent to a byte array and
        /// writes it into the supplied BinaryWriter.
        /// </summary>
        /// <param name="writer">BinaryWriter to write the byte array into</param>
        /// <param name="rtdmEvent">RTDMEvent event to be converted</param>
        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            // The type is written first so that Deserialize can choose the matching reader before
            // it reads any body bytes.
            RTDMEventType eventType = rtdmEvent.GetEventType();
            writer.WriteEnumByte(eventType);

            // Each case casts to the class that the type code names; if GetEventType returned a
            // code that does not match the object's runtime class, the cast throws
            // InvalidCastException after the type byte has already been written.
            switch (eventType)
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

                case RTDMEventType.Logging:
                    SerializeLoggingEvent(writer, (RTDMLoggingEvent)rtdmEvent);
                    break;

                case RTDMEventType.LoggingCache:
                    SerializeLoggingCacheEvent(writer, (RTDMLoggingCacheEvent)rtdmEvent);
                    break;

                // Nothing of the body is written for an unknown type, but the type byte is already
                // in the writer, so the output is unusable after this exception.
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", "rtdmEvent");
            }
        }

        /// <summary>
        /// A connection start has exactly the rover update layout; only the leading type byte
        /// written by Serialize tells the two apart.
        /// </summary>
        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Field order and widths here must mirror DeserializeQualityOfServiceEvent, which reads
        /// the three counters as UInt32, Reset as a Boolean and the status as one enum byte.
        /// </summary>
        public void SerializeQualityOfServiceEvent(BinaryWriter writer, RTDMQualityOfServiceEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            // The Write overload is picked from each property's declared type, so changing a
            // property's type silently changes the byte width unless the matching Read call
            // changes with it.
            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.MessagesFailed);
            writer.Write(rtdmEvent.MessagesSuccess);
            writer.WriteDateTime(rtdmEvent.LastEventTime);
            writer.Write(rtdmEvent.Reset);
            writer.WriteEnumByte(rtdmEvent.DataProviderStatus);
        }

        /// <summary>
        /// Layout is the site event fields, then the satellite status cluster id, then one byte for
        /// the fixing status.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusUpdateEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }

        /// <summary>
        /// Builds the largest body: the rover and RTK layers first, then the rover update fields in
        /// a fixed order that DeserializeRoverUpdateEvent reads back field by field.
        /// </summary>
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            // Every WriteString0 call in this method gets this array, separate from the ones the
            // base layer methods allocate for their own strings.
            var buffer = new byte[StringBufferSize];
            
            // The reader takes these two counts as single bytes and Latency as a Single, so the
            // properties must keep types that match those widths.
            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.Latency);
            writer.WriteString0(rtdmEvent.ReferenceStationName, buffer);
            writer.Write(rtdmEvent.HDOP);
            // Longitude, latitude and height are read back as Double; distance to the reference
            // station is read back as Single.
            writer.Write(rtdmEvent.RoverLongitude);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.DistanceToReferenceStation);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);
            // The three station ids, and ClusterId below, are read back as Int32.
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
            // UsedSites is the last field, and DeserializeRoverUpdateEvent reads it with
            // ReadString0Array.
            writer.WriteString0Array(rtdmEvent.UsedSites, buffer);
        }

        /// <summary>
        /// Common rover layer shared by update, start, end, remove, alive and text message events:
        /// event time, job Guid, old job id, then the two server names.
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

        /// <summary>
        /// Adds the user and credential fields on top of the rover layer; connection end and rover
        /// update both build on this layer.
        /// </summary>
        private void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            
            writer.Write(rtdmEvent.UserID);
            writer.Write(rtdmEvent.SBCUserID);
            writer.WriteString0(rtdmEvent.RoverUserName, buffer);
            writer.Write(rtdmEvent.CredentialID);
            writer.WriteString0(rtdmEvent.CredentialUserName, buffer);
            // Status code is written as a signed byte while other enums use WriteEnumByte, and the
            // reader uses ReadEnumSByte to match.
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
        }

        /// <summary>
        /// Writes the event time, a two-byte count, then each child as a full event with its own
        /// type byte, so batches can nest batches. For example, a batch of two time requests is:
        /// batch type byte, batch time, 02 00, then type byte and time for each child.
        /// </summary>
        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            // A null list is written as a count of zero, so after a round trip it comes back as an
            // empty list, not null.
            if (rtdmEvent.Events == null)
            {
                writer.Write((ushort)0);
            }
            else
            {
                // Count is cast to ushort to fit the two-byte count that DeserializeBatchEvent
                // reads with ReadUInt16.
                writer.Write((ushort)rtdmEvent.Events.Count);
                foreach (RTDMEvent item in rtdmEvent.Events)
                    Serialize(writer, item);
            }
        }

        /// <summary>
        /// Rover RTK layer plus the connection end time; unlike connection start, it has none of
        /// the rover update fields.
        /// </summary>
        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// Body is the event time and one status byte.
        /// </summary>
        public void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// The embedded status is a protobuf message written with its own two-byte length prefix by
        /// SerializeSpiderRoverEventStatus.
        /// </summary>
        public void SerializeLoggingEvent(BinaryWriter writer, RTDMLoggingEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            SerializeSpiderRoverEventStatus(writer, rtdmEvent.RoverEventStatus);
        }

        /// <summary>
        /// Carries nothing but the event time.
        /// </summary>
        public void SerializeRequestDataRefreshEvent(BinaryWriter writer, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Removal carries only the common rover layer, with no RTK or update fields.
        /// </summary>
        public void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Authenticate layer adds nothing beyond the event time; request and response add their
        /// own fields after it.
        /// </summary>
        private void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Removal carries only the site layer, without the cluster id or fixing status of an
        /// update.
        /// </summary>
        public void SerializeSiteNetworkFixingStatusRemoveEvent(BinaryWriter writer, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// A time request is the event time alone.
        /// </summary>
        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Same layout as a remove event; the type byte is the only difference.
        /// </summary>
        public void SerializeRoverConnectionAliveEvent(BinaryWriter writer, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Adds the cluster id after the site fields; the reader takes it as UInt32, unlike the
        /// Int32 cluster id in rover updates.
        /// </summary>
        private void SerializeSiteSatelliteStatusEvent(BinaryWriter writer, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            SerializeSiteEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.ClusterId);
        }

        /// <summary>
        /// Site layer: event time, site id and site server id (both read back as UInt32), then the
        /// network server host name.
        /// </summary>
        private void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            
            writer.Write(rtdmEvent.SiteId);
            writer.Write(rtdmEvent.SiteServerId);
            writer.WriteString0(rtdmEvent.NetworkServerHostName, buffer);
        }

        /// <summary>
        /// After the shared time layer come two timestamps, Time0 then Time1, in that order.
        /// </summary>
        public void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            SerializeTimeEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        /// <summary>
        /// The response writes Result before ClientId, the reverse of the request, which writes
        /// ClientId first; each reader follows its own writer's order.
        /// </summary>
        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// Time layer adds nothing beyond the event time.
        /// </summary>
        private void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Like a batch, but the items are protobuf status messages, each written with its own
        /// length prefix instead of a type byte.
        /// </summary>
        public void SerializeLoggingCacheEvent(BinaryWriter writer, RTDMLoggingCacheEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            // A null list is written as zero items and reads back as an empty list.
            if (rtdmEvent.Events == null)
            {
                writer.Write((ushort)0);
            }
            else
            {
                writer.Write((ushort)rtdmEvent.Events.Count);
                foreach (SpiderRoverEventStatus item in rtdmEvent.Events)
                    SerializeSpiderRoverEventStatus(writer, item);
            }
        }

        /// <summary>
        /// A rover cache is accepted as a batch event, so it shares the batch layout: time, count,
        /// nested full events.
        /// </summary>
        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Root layer of every body: the event time is always the first field after the type byte.
        /// </summary>
        private void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        /// <summary>
        /// Common rover layer followed by the message string.
        /// </summary>
        public void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, buffer);
        }

        /// <summary>
        /// Field order is client Guid, credential string, then channels as one enum byte;
        /// DeserializeAuthenticateRequestEvent reads them in the same order.
        /// </summary>
        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            var buffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, buffer);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        /// <summary>
        /// Same batch layout as a rover cache; the leading type byte is what separates them.
        /// </summary>
        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// An empty array gives null instead of an exception; a null array throws
        /// NullReferenceException on the Length check before any parsing.
        /// </summary>
        public RTDMEvent Deserialize(byte[] value)
        {
            if (value.Length == 0)
                return null;
            // The reader decodes text as UTF-8, and disposing it also disposes the wrapping
            // MemoryStream.
            using (var stream = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.UTF8))
                return Deserialize(stream);
        }

        /// <summary>
        /// Reads the type byte written by Serialize and passes control to the matching reader,
        /// which creates the event and fills it layer by layer.
        /// </summary>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                // The byte is cast without a range check; a value with no matching case reaches
                // the default branch.
                var type = (RTDMEventType)reader.ReadByte();
                switch (type)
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

                    // This is thrown inside the try, so callers see it wrapped in
                    // RTDMEventSerializationException like every other read failure.
                    default:
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an unknown type, too few bytes, a protobuf parse error or a
                // stack limit in nested batches, is rethrown with the original exception as the
                // inner one. Nested batches re-enter this method, so a failure deep inside is
                // wrapped once for each level.
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", ex);
            }
        }

        /// <summary>
        /// Each event type has a pair: this overload fills an existing object, so derived types can
        /// reuse it, while the one below creates the object.
        /// </summary>
        public void DeserializeRoverConnectionStartEvent(BinaryReader reader, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Creates the event and fills it using the rover update reader, mirroring
        /// SerializeRoverConnectionStartEvent.
        /// </summary>
        public RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            RTDMRoverConnectionStartEvent rtdmEvent = new RTDMRoverConnectionStartEvent();
            DeserializeRoverConnectionStartEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the QoS fields back in the exact order and widths that
        /// SerializeQualityOfServiceEvent wrote them.
        /// </summary>
        public void DeserializeQualityOfServiceEvent(BinaryReader reader, RTDMQualityOfServiceEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // Latency here is a UInt32, while rover updates store latency as a Single; the two
            // fields are not interchangeable on the wire.
            rtdmEvent.Latency = reader.ReadUInt32();
            rtdmEvent.MessagesFailed = reader.ReadUInt32();
            rtdmEvent.MessagesSuccess = reader.ReadUInt32();
            rtdmEvent.LastEventTime = reader.ReadDateTime();
            rtdmEvent.Reset = reader.ReadBoolean();
            rtdmEvent.DataProviderStatus = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public RTDMQualityOfServiceEvent DeserializeQualityOfServiceEvent(BinaryReader reader)
        {
            RTDMQualityOfServiceEvent rtdmEvent = new RTDMQualityOfServiceEvent();
            DeserializeQualityOfServiceEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// The base site and satellite layers are read first, then the fixing status byte, matching
        /// the write order.
        /// </summary>
        public void DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            DeserializeSiteSatelliteStatusEvent(reader, rtdmEvent);
            rtdmEvent.FixingStatus = reader.ReadEnumByte<RTDMSiteNetworkFixingStatus>();
        }

        public RTDMSiteNetworkFixingStatusUpdateEvent DeserializeSiteNetworkFixingStatusUpdateEvent(BinaryReader reader)
        {
            RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent = new RTDMSiteNetworkFixingStatusUpdateEvent();
            DeserializeSiteNetworkFixingStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// The RTK and rover layers are read first, so the stream position is at the first update
        /// field when this list starts.
        /// </summary>
        public void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            // Each read here must keep the width and position of the matching write in
            // SerializeRoverUpdateEvent, or every later field is read from the wrong offset.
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
            RTDMRoverUpdateEvent rtdmEvent = new RTDMRoverUpdateEvent();
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the event time, job Guid, old job id and the two server names, the shared start of
        /// every rover event.
        /// </summary>
        private void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.OldJobID = reader.ReadUInt32();
            rtdmEvent.NetworkServer = reader.ReadString0();
            rtdmEvent.RtkServer = reader.ReadString0();
        }

        /// <summary>
        /// Reads the user and credential fields that follow the rover layer.
        /// </summary>
        private void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.UserID = reader.ReadUInt32();
            rtdmEvent.SBCUserID = reader.ReadInt32();
            rtdmEvent.RoverUserName = reader.ReadString0();
            rtdmEvent.CredentialID = reader.ReadInt32();
            rtdmEvent.CredentialUserName = reader.ReadString0();
            // Signed read, matching WriteEnumSByte in SerializeRoverRtkEvent.
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
        }

        /// <summary>
        /// Recursive reader for batch and cache events: each child is read by the full Deserialize,
        /// type byte included.
        /// </summary>
        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // The list is always replaced, so a batch written with null Events comes back with an
            // empty list.
            rtdmEvent.Events = new System.Collections.Generic.List<RTDMEvent>();
            // The count is read before the stack check and loop, and zero leaves the list empty.
            ushort eventCount = reader.ReadUInt16();
            // Batches can nest to any depth through Deserialize, and this throws
            // InsufficientExecutionStackException before the stack runs out; Deserialize then
            // wraps it like any other failure.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            for (int i = 0; i < eventCount; i++)
            {
                // Each child consumes exactly its own bytes, so after the loop the reader sits
                // right after the last child.
                rtdmEvent.Events.Add(Deserialize(reader));
            }
        }

        public RTDMBatchEvent DeserializeBatchEvent(BinaryReader reader)
        {
            RTDMBatchEvent rtdmEvent = new RTDMBatchEvent();
            DeserializeBatchEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the rover RTK layer and then the end time, mirroring
        /// SerializeRoverConnectionEndEvent.
        /// </summary>
        public void DeserializeRoverConnectionEndEvent(BinaryReader reader, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            rtdmEvent.EndOfConnection = reader.ReadDateTime();
        }

        public RTDMRoverConnectionEndEvent DeserializeRoverConnectionEndEvent(BinaryReader reader)
        {
            RTDMRoverConnectionEndEvent rtdmEvent = new RTDMRoverConnectionEndEvent();
            DeserializeRoverConnectionEndEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public void DeserializeDataProviderStatusUpdateEvent(BinaryReader reader, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Status = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public RTDMDataProviderStatusUpdateEvent DeserializeDataProviderStatusUpdateEvent(BinaryReader reader)
        {
            RTDMDataProviderStatusUpdateEvent rtdmEvent = new RTDMDataProviderStatusUpdateEvent();
            DeserializeDataProviderStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// The status comes from its own length-prefixed protobuf block.
        /// </summary>
        public void DeserializeLoggingEvent(BinaryReader reader, RTDMLoggingEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.RoverEventStatus = DeserializeSpiderRoverEventStatus(reader);
        }

        public RTDMLoggingEvent DeserializeLoggingEvent(BinaryReader reader)
        {
            RTDMLoggingEvent rtdmEvent = new RTDMLoggingEvent();
            DeserializeLoggingEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Only the event time follows the type byte.
        /// </summary>
        public void DeserializeRequestDataRefreshEvent(BinaryReader reader, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public RTDMRequestDataRefreshEvent DeserializeRequestDataRefreshEvent(BinaryReader reader)
        {
            RTDMRequestDataRefreshEvent rtdmEvent = new RTDMRequestDataRefreshEvent();
            DeserializeRequestDataRefreshEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Only the common rover layer is read.
        /// </summary>
        public void DeserializeRoverRemoveEvent(BinaryReader reader, RTDMRoverRemoveEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        public RTDMRoverRemoveEvent DeserializeRoverRemoveEvent(BinaryReader reader)
        {
            RTDMRoverRemoveEvent rtdmEvent = new RTDMRoverRemoveEvent();
            DeserializeRoverRemoveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Authenticate layer reads only the event time; request and response readers add their
        /// fields after it.
        /// </summary>
        private void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Only the site layer is read; there is no cluster id or status.
        /// </summary>
        public void DeserializeSiteNetworkFixingStatusRemoveEvent(BinaryReader reader, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
        }

        public RTDMSiteNetworkFixingStatusRemoveEvent DeserializeSiteNetworkFixingStatusRemoveEvent(BinaryReader reader)
        {
            RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent = new RTDMSiteNetworkFixingStatusRemoveEvent();
            DeserializeSiteNetworkFixingStatusRemoveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Time requests carry just the event time.
        /// </summary>
        public void DeserializeTimeRequestEvent(BinaryReader reader, RTDMTimeRequestEvent rtdmEvent)
        {
            DeserializeTimeEvent(reader, rtdmEvent);
        }

        public RTDMTimeRequestEvent DeserializeTimeRequestEvent(BinaryReader reader)
        {
            RTDMTimeRequestEvent rtdmEvent = new RTDMTimeRequestEvent();
            DeserializeTimeRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Same bytes as a remove event; the type was already decided by the type byte.
        /// </summary>
        public void DeserializeRoverConnectionAliveEvent(BinaryReader reader, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        public RTDMRoverConnectionAliveEvent DeserializeRoverConnectionAliveEvent(BinaryReader reader)
        {
            RTDMRoverConnectionAliveEvent rtdmEvent = new RTDMRoverConnectionAliveEvent();
            DeserializeRoverConnectionAliveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the site layer, then the cluster id as UInt32.
        /// </summary>
        private void DeserializeSiteSatelliteStatusEvent(BinaryReader reader, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            rtdmEvent.ClusterId = reader.ReadUInt32();
        }

        /// <summary>
        /// Reads the event time, two UInt32 ids and the host name.
        /// </summary>
        private void DeserializeSiteEvent(BinaryReader reader, RTDMSiteEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.SiteId = reader.ReadUInt32();
            rtdmEvent.SiteServerId = reader.ReadUInt32();
            rtdmEvent.NetworkServerHostName = reader.ReadString0();
        }

        /// <summary>
        /// Reads the two timestamps in write order, Time0 before Time1.
        /// </summary>
        public void DeserializeTimeResponseEvent(BinaryReader reader, RTDMTimeResponseEvent rtdmEvent)
        {
            DeserializeTimeEvent(reader, rtdmEvent);
            rtdmEvent.Time0 = reader.ReadDateTime();
            rtdmEvent.Time1 = reader.ReadDateTime();
        }

        public RTDMTimeResponseEvent DeserializeTimeResponseEvent(BinaryReader reader)
        {
            RTDMTimeResponseEvent rtdmEvent = new RTDMTimeResponseEvent();
            DeserializeTimeResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Result is read before ClientId, the reverse of the request layout.
        /// </summary>
        public void DeserializeAuthenticateResponseEvent(BinaryReader reader, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            rtdmEvent.Result = reader.ReadEnumByte<RTDMAuthenticateResult>();
            rtdmEvent.ClientId = reader.ReadGuid();
        }

        public RTDMAuthenticateResponseEvent DeserializeAuthenticateResponseEvent(BinaryReader reader)
        {
            RTDMAuthenticateResponseEvent rtdmEvent = new RTDMAuthenticateResponseEvent();
            DeserializeAuthenticateResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// The time layer reads only the event time.
        /// </summary>
        private void DeserializeTimeEvent(BinaryReader reader, RTDMTimeEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Unlike a batch, items are protobuf messages read directly, so there is no recursion into
        /// Deserialize and no stack check.
        /// </summary>
        public void DeserializeLoggingCacheEvent(BinaryReader reader, RTDMLoggingCacheEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // Always a fresh list; a null list on the writing side comes back empty.
            rtdmEvent.Events = new System.Collections.Generic.List<SpiderRoverEventStatus>();
            ushort eventCount = reader.ReadUInt16();
            for (int i = 0; i < eventCount; i++)
            {
                rtdmEvent.Events.Add(DeserializeSpiderRoverEventStatus(reader));
            }
        }

        public RTDMLoggingCacheEvent DeserializeLoggingCacheEvent(BinaryReader reader)
        {
            RTDMLoggingCacheEvent rtdmEvent = new RTDMLoggingCacheEvent();
            DeserializeLoggingCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// A rover cache is read with the batch reader, so its children are full events, each with
        /// a type byte.
        /// </summary>
        public void DeserializeRoverCacheEvent(BinaryReader reader, RTDMRoverCacheEvent rtdmEvent)
        {
            DeserializeBatchEvent(reader, rtdmEvent);
        }

        public RTDMRoverCacheEvent DeserializeRoverCacheEvent(BinaryReader reader)
        {
            RTDMRoverCacheEvent rtdmEvent = new RTDMRoverCacheEvent();
            DeserializeRoverCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// First read of every body, matching SerializeRTDMEvent.
        /// </summary>
        private void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }

        /// <summary>
        /// Reads the rover layer, then the message string.
        /// </summary>
        public void DeserializeRoverSendTextMessageEvent(BinaryReader reader, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.Message = reader.ReadString0();
        }

        public RTDMRoverSendTextMessageEvent DeserializeRoverSendTextMessageEvent(BinaryReader reader)
        {
            RTDMRoverSendTextMessageEvent rtdmEvent = new RTDMRoverSendTextMessageEvent();
            DeserializeRoverSendTextMessageEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the client Guid, the credential string, then the channels byte, in request write
        /// order.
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
            RTDMAuthenticateRequestEvent rtdmEvent = new RTDMAuthenticateRequestEvent();
            DeserializeAuthenticateRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Same batch reader as a rover cache; the object passed in decides the resulting class.
        /// </summary>
        public void DeserializeSiteCacheEvent(BinaryReader reader, RTDMSiteCacheEvent rtdmEvent)
        {
            DeserializeBatchEvent(reader, rtdmEvent);
        }

        public RTDMSiteCacheEvent DeserializeSiteCacheEvent(BinaryReader reader)
        {
            RTDMSiteCacheEvent rtdmEvent = new RTDMSiteCacheEvent();
            DeserializeSiteCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Writes the protobuf size as a two-byte little-endian prefix and then the message bytes.
        /// For example, a 300-byte message is preceded by 2C 01.
        /// </summary>
        public void SerializeSpiderRoverEventStatus(BinaryWriter writer, SpiderRoverEventStatus loggingEvent)
        {
            // The reader uses this prefix to take exactly the message's bytes, since the message
            // is not self-delimited in this layout.
            writer.Write((ushort)loggingEvent.CalculateSize());
            // WriteTo writes to the underlying stream directly and bypasses the writer, so
            // anything the writer still holds must reach the stream first or the bytes would land
            // out of order.
            writer.Flush();
            loggingEvent.WriteTo(writer.BaseStream);
        }

        /// <summary>
        /// Reads the two-byte length, takes that many bytes, and parses them as one protobuf
        /// message.
        /// </summary>
        public SpiderRoverEventStatus DeserializeSpiderRoverEventStatus(BinaryReader reader)
        {
            ushort bufferLength = reader.ReadUInt16();
            // ReadBytes returns fewer bytes if the stream ends early, with no exception at this
            // step.
            byte[] buffer = reader.ReadBytes(bufferLength);
            // Passing the declared length rather than the returned array's length makes a short
            // read fail in the parse instead of parsing part of a message.
            return SpiderRoverEventStatus.Parser.ParseFrom(buffer, 0, bufferLength);
        }

        #endregion

        #region con-/destructor

        /// <summary>
        /// This is the RTDMEventSerializer constructor.
        /// </summary>
        public RTDMEventSerializer()
        {
            // there's nothing to initialise right now.
        }

        #endregion
    }
}
