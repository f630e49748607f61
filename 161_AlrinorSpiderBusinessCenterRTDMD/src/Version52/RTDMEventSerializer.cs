/*
 * Converts RTDM events to and from a compact little-endian binary form, and supplies the
 * BinaryWriter and BinaryReader extension methods that this form uses. Every event starts with a
 * one-byte tag from GetEventType, followed by its fields. Each per-type method first handles the
 * fields of the kind it builds on, so the layers stack up as event time, then rover job IDs, then
 * rover user fields, then the event's own fields. Batch events hold complete tagged child events,
 * so both directions recurse through the top-level Serialize and Deserialize. Each read method
 * must consume fields in exactly the order and width that its matching write method produced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version52
{
    public static class RTDMEventSerializer
    {
        /// <summary>
        /// Zero point for every timestamp on the wire. A DateTime is stored as the double count of
        /// milliseconds since this instant, so 1970-01-01 00:00:01 UTC is written as 1000.0.
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Size of the scratch buffer that each string-writing method allocates. A string must
        /// encode to at most 1023 UTF-8 bytes, so that the terminating zero still fits.
        /// </summary>
        private const int StringBufferSize = 1024;

        /// <summary>
        /// Writes into a new memory stream and returns only the bytes written, not the stream's
        /// spare capacity. Disposing the writer also disposes the stream, so the array has to be
        /// taken inside the using block.
        /// </summary>
        public static byte[] Serialize(RTDMEvent rtdmEvent)
        {
            using (var writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(writer, rtdmEvent);

                return ((MemoryStream)writer.BaseStream).ToArray();
            }
        }

        public static void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            // Gets the tag from the event's exact runtime type. An unlisted type throws here, so
            // nothing has been written yet when it fails.
            var eventType = rtdmEvent.GetEventType();

            // The tag goes first so that Deserialize can choose the matching reader before it
            // touches the body.
            writer.WriteEnumByte(eventType);

            switch (eventType)
            {
                case RTDMEventType.AuthenticateRequest:
                {
                    SerializeAuthenticateRequestEvent(writer, (RTDMAuthenticateRequestEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.AuthenticateResponse:
                {
                    SerializeAuthenticateResponseEvent(writer, (RTDMAuthenticateResponseEvent)rtdmEvent);
                    break;
                }
                // Batch children are written back through this same method, so each child carries
                // its own tag and may itself be a batch.
                case RTDMEventType.Batch:
                {
                    SerializeBatchEvent(writer, (RTDMBatchEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.DataProviderStatusUpdate:
                {
                    SerializeDataProviderStatusUpdateEvent(writer, (RTDMDataProviderStatusUpdateEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.QualityOfService:
                {
                    SerializeQualityOfServiceEvent(writer, (RTDMQualityOfServiceEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.RequestDataRefresh:
                {
                    SerializeRequestDataRefreshEvent(writer, (RTDMRequestDataRefreshEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.RoverCache:
                {
                    SerializeRoverCacheEvent(writer, (RTDMRoverCacheEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.RoverConnectionEnd:
                {
                    SerializeRoverConnectionEndEvent(writer, (RTDMRoverConnectionEndEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.RoverConnectionStart:
                {
                    SerializeRoverConnectionStartEvent(writer, (RTDMRoverConnectionStartEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.RoverRemove:
                {
                    SerializeRoverRemoveEvent(writer, (RTDMRoverRemoveEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.RoverSendTextMessage:
                {
                    SerializeRoverSendTextMessageEvent(writer, (RTDMRoverSendTextMessageEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.RoverUpdate:
                {
                    SerializeRoverUpdateEvent(writer, (RTDMRoverUpdateEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.TimeRequest:
                {
                    SerializeTimeRequestEvent(writer, (RTDMTimeRequestEvent)rtdmEvent);
                    break;
                }
                case RTDMEventType.TimeResponse:
                {
                    SerializeTimeResponseEvent(writer, (RTDMTimeResponseEvent)rtdmEvent);
                    break;
                }
                // Reached only when the lookup table maps a type to a tag that this switch has no
                // case for.
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", nameof(rtdmEvent));
            }
        }

        /// <summary>
        /// Authentication events add no shared fields of their own, so requests and responses both
        /// begin with just the event time.
        /// </summary>
        private static void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public static void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);

            // One scratch buffer is used for each call; every WriteString0 overwrites it before
            // writing.
            byte[] stringBuffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            writer.WriteString0(rtdmEvent.Credentials, stringBuffer);
        }

        public static void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// Layout is the event time, a two-byte child count, and then each child as a complete
        /// tagged event. A null list and an empty list both write a count of 0, and both read back
        /// as an empty list rather than null.
        /// </summary>
        public static void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            if (rtdmEvent.Events == null)
            {
                writer.Write((ushort)0);
            }
            else
            {
                writer.Write((ushort)rtdmEvent.Events.Count);

                foreach (RTDMEvent childRtdmEvent in rtdmEvent.Events)
                {
                    Serialize(writer, childRtdmEvent);
                }
            }
        }

        public static void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// Common header of every event: EventTime as 8 bytes of milliseconds since UnixEpoch.
        /// </summary>
        private static void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        /// <summary>
        /// The reader takes Latency, MessagesFailed and MessagesSuccess as 4-byte unsigned values
        /// and Reset as a single byte. The property types choose which Write overload runs here, so
        /// they must stay in step with the reads.
        /// </summary>
        public static void SerializeQualityOfServiceEvent(BinaryWriter writer, RTDMQualityOfServiceEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.MessagesFailed);
            writer.Write(rtdmEvent.MessagesSuccess);
            writer.WriteDateTime(rtdmEvent.LastEventTime);
            writer.Write(rtdmEvent.Reset);
            writer.WriteEnumByte(rtdmEvent.DataProviderStatus);
        }

        public static void SerializeRequestDataRefreshEvent(BinaryWriter writer, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// A rover cache event has exactly the batch layout: time, count, then tagged children.
        /// </summary>
        public static void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            SerializeBatchEvent(writer, rtdmEvent);
        }

        public static void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// Connection-start events share the full rover update layout and add no fields of their
        /// own.
        /// </summary>
        public static void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Rover header after the event time: the 16-byte JobID, then OldJobID, which the reader
        /// takes as a 4-byte unsigned integer.
        /// </summary>
        private static void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);

            writer.WriteGuid(rtdmEvent.JobID);
            writer.Write(rtdmEvent.OldJobID);
        }

        public static void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Adds the user fields that update, start and end events share. UserID is read back as
        /// 4-byte unsigned, the user name as a zero-terminated UTF-8 string, and StatusCode as a
        /// signed byte.
        /// </summary>
        private static void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);

            byte[] stringBuffer = new byte[StringBufferSize];

            writer.Write(rtdmEvent.UserID);
            writer.WriteString0(rtdmEvent.RoverUserName, stringBuffer);

            writer.WriteEnumSByte(rtdmEvent.StatusCode);
        }

        public static void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            SerializeRoverEvent(writer, rtdmEvent);

            byte[] stringBuffer = new byte[StringBufferSize];

            writer.WriteString0(rtdmEvent.Message, stringBuffer);
        }

        /// <summary>
        /// Field order and widths must mirror DeserializeRoverUpdateEvent: two single bytes, a
        /// float, a string, a float, three doubles, a float, a quality byte, three 4-byte ints, and
        /// then the strings, start time and product type byte. Adding a field on only one side
        /// shifts every later field.
        /// </summary>
        public static void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            SerializeRoverRtkEvent(writer, rtdmEvent);

            byte[] stringBuffer = new byte[StringBufferSize];

            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.Latency);
            writer.WriteString0(rtdmEvent.ReferenceStationName, stringBuffer);
            writer.Write(rtdmEvent.HDOP);
            writer.Write(rtdmEvent.RoverLongitude);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.DistanceToReferenceStation);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);
            writer.Write(rtdmEvent.ReferenceStationId);
            writer.Write(rtdmEvent.VirtualReferenceStationId);
            writer.Write(rtdmEvent.SiteReferenceStationId);
            writer.WriteString0(rtdmEvent.RoverUserDetail, stringBuffer);
            writer.WriteDateTime(rtdmEvent.StartOfConnection);
            writer.WriteString0(rtdmEvent.ProductName, stringBuffer);
            writer.WriteEnumByte(rtdmEvent.ProductType);
            writer.WriteString0(rtdmEvent.ClientHost, stringBuffer);
            writer.WriteString0(rtdmEvent.UserAgent, stringBuffer);
        }

        public static void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Two more timestamps follow the header, in the same millisecond format.
        /// </summary>
        public static void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        /// <summary>
        /// Empty input returns null instead of throwing, while a null array throws at value.Length.
        /// The stream is created with publiclyVisible set to true, so TryGetBuffer succeeds and
        /// ReadString0 can take its fast path.
        /// </summary>
        public static RTDMEvent Deserialize(byte[] value)
        {
            if (value.Length == 0)
            {
                return null;
            }

            // The UTF-8 encoding matters only on ReadString0's char-by-char path, where ReadChar
            // decodes with the reader's encoding.
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.UTF8))
            {
                return Deserialize(reader);
            }
        }

        public static RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                // Batches recurse through this method once per nesting level. When too little
                // stack is left, this call throws InsufficientExecutionStackException, which the
                // catch below wraps, so deep nesting does not overflow the stack.
                RuntimeHelpers.EnsureSufficientExecutionStack();

                // Any byte can be cast to the enum, so an unknown tag reaches the default case
                // rather than failing here.
                var rtdmEventType = (RTDMEventType)reader.ReadByte();

                switch (rtdmEventType)
                {
                    case RTDMEventType.AuthenticateRequest:
                        return DeserializeAuthenticateRequestEvent(reader);
                    case RTDMEventType.AuthenticateResponse:
                        return DeserializeAuthenticateResponseEvent(reader);
                    case RTDMEventType.Batch:
                        return DeserializeBatchEvent(reader);
                    case RTDMEventType.DataProviderStatusUpdate:
                        return DeserializeDataProviderStatusUpdateEvent(reader);
                    case RTDMEventType.QualityOfService:
                        return DeserializeQualityOfServiceEvent(reader);
                    case RTDMEventType.RequestDataRefresh:
                        return DeserializeRequestDataRefreshEvent(reader);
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
                    default:
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a short stream and an unknown tag, surfaces as
                // RTDMEventSerializationException with the cause as the inner exception. A failure
                // inside a batch child is wrapped once more at each enclosing level.
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", ex);
            }
        }

        private static void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Overloads that take an instance fill an existing object, so that event kinds built on
        /// this one can reuse them. Overloads that take only a reader create a new instance and
        /// pass it in.
        /// </summary>
        public static void DeserializeAuthenticateRequestEvent(BinaryReader reader, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);

            rtdmEvent.ClientId = reader.ReadGuid();
            rtdmEvent.Credentials = reader.ReadString0();
        }

        public static RTDMAuthenticateRequestEvent DeserializeAuthenticateRequestEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateRequestEvent();
            DeserializeAuthenticateRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeAuthenticateResponseEvent(BinaryReader reader, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);

            rtdmEvent.Result = reader.ReadEnumByte<RTDMAuthenticateResult>();
            rtdmEvent.ClientId = reader.ReadGuid();
        }

        public static RTDMAuthenticateResponseEvent DeserializeAuthenticateResponseEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateResponseEvent();
            DeserializeAuthenticateResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Replaces any list that is already there. It then reads the two-byte count and decodes
        /// that many complete tagged events, so a batch nested inside a batch recurses through
        /// Deserialize.
        /// </summary>
        public static void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.Events = new List<RTDMEvent>();
            ushort numberOfEvents = reader.ReadUInt16();
            for (int i = 0; i < numberOfEvents; i++)
            {
                rtdmEvent.Events.Add(Deserialize(reader));
            }
        }

        public static RTDMBatchEvent DeserializeBatchEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMBatchEvent();
            DeserializeBatchEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeDataProviderStatusUpdateEvent(BinaryReader reader, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Status = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public static RTDMDataProviderStatusUpdateEvent DeserializeDataProviderStatusUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMDataProviderStatusUpdateEvent();
            DeserializeDataProviderStatusUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads back the header written by SerializeRTDMEvent, which every event begins with.
        /// </summary>
        private static void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }

        public static void DeserializeQualityOfServiceEvent(BinaryReader reader, RTDMQualityOfServiceEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.Latency = reader.ReadUInt32();
            rtdmEvent.MessagesFailed = reader.ReadUInt32();
            rtdmEvent.MessagesSuccess = reader.ReadUInt32();
            rtdmEvent.LastEventTime = reader.ReadDateTime();
            rtdmEvent.Reset = reader.ReadBoolean();

            rtdmEvent.DataProviderStatus = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public static RTDMQualityOfServiceEvent DeserializeQualityOfServiceEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMQualityOfServiceEvent();
            DeserializeQualityOfServiceEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeRequestDataRefreshEvent(BinaryReader reader, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public static RTDMRequestDataRefreshEvent DeserializeRequestDataRefreshEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRequestDataRefreshEvent();
            DeserializeRequestDataRefreshEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeRoverCacheEvent(BinaryReader reader, RTDMRoverCacheEvent rtdmEvent)
        {
            DeserializeBatchEvent(reader, rtdmEvent);
        }

        public static RTDMRoverCacheEvent DeserializeRoverCacheEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverCacheEvent();
            DeserializeRoverCacheEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeRoverConnectionEndEvent(BinaryReader reader, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            rtdmEvent.EndOfConnection = reader.ReadDateTime();
        }

        public static RTDMRoverConnectionEndEvent DeserializeRoverConnectionEndEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionEndEvent();
            DeserializeRoverConnectionEndEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeRoverConnectionStartEvent(BinaryReader reader, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        public static RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionStartEvent();
            DeserializeRoverConnectionStartEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads JobID from 16 raw bytes, then OldJobID as a 4-byte unsigned integer.
        /// </summary>
        private static void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.OldJobID = reader.ReadUInt32();
        }

        public static void DeserializeRoverRemoveEvent(BinaryReader reader, RTDMRoverRemoveEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        public static RTDMRoverRemoveEvent DeserializeRoverRemoveEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverRemoveEvent();
            DeserializeRoverRemoveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        private static void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);

            rtdmEvent.UserID = reader.ReadUInt32();
            rtdmEvent.RoverUserName = reader.ReadString0();
            // Read as a signed byte, to match the WriteEnumSByte call on the write side.
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
        }

        public static void DeserializeRoverSendTextMessageEvent(BinaryReader reader, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.Message = reader.ReadString0();
        }

        public static RTDMRoverSendTextMessageEvent DeserializeRoverSendTextMessageEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverSendTextMessageEvent();
            DeserializeRoverSendTextMessageEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads exactly the sequence that SerializeRoverUpdateEvent writes, after the rover user
        /// fields.
        /// </summary>
        public static void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);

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
        }

        public static RTDMRoverUpdateEvent DeserializeRoverUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverUpdateEvent();
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeTimeRequestEvent(BinaryReader reader, RTDMTimeRequestEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        public static RTDMTimeRequestEvent DeserializeTimeRequestEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMTimeRequestEvent();
            DeserializeTimeRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeTimeResponseEvent(BinaryReader reader, RTDMTimeResponseEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.Time0 = reader.ReadDateTime();
            rtdmEvent.Time1 = reader.ReadDateTime();
        }

        public static RTDMTimeResponseEvent DeserializeTimeResponseEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMTimeResponseEvent();
            DeserializeTimeResponseEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// DateTime subtraction compares ticks and ignores Kind, so a local-time value is stored as
        /// if its clock reading were UTC.
        /// </summary>
        public static void WriteDateTime(this BinaryWriter writer, DateTime value)
        {
            writer.Write((value - UnixEpoch).TotalMilliseconds);
        }

        public static DateTime ReadDateTime(this BinaryReader reader)
        {
            var timeMs = reader.ReadDouble();
            // The result always has DateTimeKind.Utc, whatever Kind the value had when it was
            // written.
            return UnixEpoch.AddMilliseconds(timeMs);
        }

        /// <summary>
        /// Reads a string that ends at a zero byte or at the end of the stream. The terminator is
        /// consumed but not returned, so a null that was written comes back as an empty string.
        /// </summary>
        public static string ReadString0(this BinaryReader reader)
        {
            // The fast path needs a MemoryStream that exposes its backing array.
            var stream = reader.BaseStream as MemoryStream;
            if (stream != null && stream.TryGetBuffer(out _))
            {
                return FastReadString(stream);
            }

            // Slow path: decodes one char at a time with the reader's encoding until it reads a
            // NUL char.
            var stringBuilder = new StringBuilder();
            try
            {
                char c;
                while ((c = reader.ReadChar()) != '\0')
                {
                    stringBuilder.Append(c);
                }
            }
            catch (EndOfStreamException)
            {
                // Ignore EOF: This is part of the definition for ReadString0.
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Scans the backing array for the zero byte and decodes the bytes before it as UTF-8 in
        /// one call. It then moves the stream just past the terminator, or to the end if there is
        /// none. For example, bytes 61 62 00 63 read from position 0 give "ab" and leave the
        /// position at 3.
        /// </summary>
        private static string FastReadString(MemoryStream stream)
        {
            var backingBuffer = stream.GetBuffer();
            var length = stream.Length;
            var start = stream.Position;
            var end = start;
            // Scans up to the stream's Length, so capacity past the written data is never read
            // as text.
            while (end < length && backingBuffer[end] != 0)
            {
                end++;
            }

            var returnString = Encoding.UTF8.GetString(backingBuffer, (int)start, (int)(end - start));
            // No terminator was found, so everything up to the end is consumed, the same as the
            // slow path's end-of-stream handling.
            if (end >= length)
            {
                stream.Seek(0, SeekOrigin.End);
            }
            else
            {
                // The +1 skips the zero byte, so the next read starts at the following field.
                stream.Seek(end + 1, SeekOrigin.Begin);
            }

            return returnString;
        }

        /// <summary>
        /// Null and empty values both write a single zero byte. Otherwise the method encodes into
        /// the caller's buffer, appends the terminator and writes both in one call. An encoding
        /// that needs more than the buffer length minus one bytes throws.
        /// </summary>
        public static void WriteString0(this BinaryWriter writer, string value, byte[] stringBuffer)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var byteCount = Encoding.UTF8.GetBytes(value, 0, value.Length, stringBuffer, 0);
                stringBuffer[byteCount] = 0;
                writer.Write(stringBuffer, 0, byteCount + 1);
            }
            else
            {
                writer.Write((byte)0);
            }
        }

        /// <summary>
        /// Writes the enum's numeric value as one byte. A value outside 0 to 255 throws
        /// OverflowException.
        /// </summary>
        public static void WriteEnumByte<T>(this BinaryWriter writer, T value)
            where T : struct, IConvertible
        {
            writer.Write(value.ToByte(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Signed counterpart: a value outside -128 to 127 throws OverflowException.
        /// </summary>
        public static void WriteEnumSByte<T>(this BinaryWriter writer, T value)
            where T : struct, IConvertible
        {
            writer.Write(value.ToSByte(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Writes 16 bytes in Guid.ToByteArray order, which ReadGuid's constructor turns back into
        /// the same Guid.
        /// </summary>
        public static void WriteGuid(this BinaryWriter writer, Guid value)
        {
            writer.Write(value.ToByteArray());
        }

        /// <summary>
        /// If fewer than 16 bytes remain, ReadBytes returns a shorter array and the Guid
        /// constructor throws ArgumentException, which Deserialize wraps.
        /// </summary>
        public static Guid ReadGuid(this BinaryReader reader)
        {
            return new Guid(reader.ReadBytes(16));
        }

        /// <summary>
        /// Reads one byte and then steps back, so the next read sees the same byte. This needs a
        /// seekable stream, and it throws at the end of the stream just as ReadByte does.
        /// </summary>
        public static byte PeekByte(this BinaryReader reader)
        {
            var value = reader.ReadByte();
            reader.BaseStream.Seek(-1, SeekOrigin.Current);

            return value;
        }

        /// <summary>
        /// Enum.ToObject does not check that the value is a defined member, so an unknown byte
        /// yields an undefined enum value rather than an error.
        /// </summary>
        public static T ReadEnumByte<T>(this BinaryReader reader)
            where T : struct, IConvertible
        {
            return (T)Enum.ToObject(typeof(T), reader.ReadByte());
        }

        public static T ReadEnumSByte<T>(this BinaryReader reader)
            where T : struct, IConvertible
        {
            return (T)Enum.ToObject(typeof(T), reader.ReadSByte());
        }
    }
}
