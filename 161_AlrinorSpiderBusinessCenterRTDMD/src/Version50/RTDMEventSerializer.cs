/*
 * Converts RTDM events to and from a compact little-endian binary form and supplies the extension
 * helpers that form uses. Every message is one event-type byte followed by the event's fields,
 * written base fields first and then derived ones: the common event time, then rover job data,
 * then RTK user data, and so on. Batch events nest whole messages, so writing and reading recurse
 * through the top-level dispatchers. Each read method must consume fields in exactly the order its
 * write method produced them, because the format carries no field tags or lengths apart from
 * zero-terminated strings and the batch count.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version50
{
    /// <summary>
    /// Static so its helpers can be extension methods on BinaryWriter and BinaryReader.
    /// </summary>
    public static class RTDMEventSerializer
    {
        /// <summary>
        /// Size of the scratch array used by WriteString0. It holds one string's bytes plus the
        /// terminator, so a string may have at most 1023 characters.
        /// </summary>
        private const int StringBufferSize = 1024;

        #region Serialization

        /// <summary>
        /// Writes into a fresh MemoryStream and returns a copy of its contents. For example, an
        /// event-time-only TimeRequest produces 9 bytes: one type byte and an 8-byte double.
        /// </summary>
        public static byte[] Serialize(RTDMEvent rtdmEvent)
        {
            using (BinaryWriter writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(writer, rtdmEvent);
                // ToArray runs inside the using block, before the writer and its stream are
                // disposed.
                return ((MemoryStream)writer.BaseStream).ToArray();
            }
        }

        /// <summary>
        /// Writes the type byte from GetEventType, then casts the event to its concrete class and
        /// hands it to the matching field writer. If GetEventType reports a type that does not
        /// match the runtime class, the cast throws InvalidCastException.
        /// </summary>
        public static void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            var type = rtdmEvent.GetEventType();
            // The type byte always comes first because Deserialize reads it to choose the concrete
            // class to build.
            writer.WriteEnumByte(type);
            switch (type)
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

                case RTDMEventType.DataProviderStatusUpdate:
                    SerializeDataProviderStatusUpdateEvent(writer, (RTDMDataProviderStatusUpdateEvent)rtdmEvent);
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

                // Any event type without a case here is rejected, but its type byte has already
                // been written to the writer.
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", nameof(rtdmEvent));
            }
        }

        /// <summary>
        /// Authenticate events add no fields of their own beyond the common event time.
        /// </summary>
        private static void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        public static void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            // base
            SerializeAuthenticateEvent(writer, rtdmEvent);

            // One buffer per call, shared by every string this method writes.
            var stringBuffer = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            // Credentials go out as ASCII bytes ending in a zero byte; a null or empty value
            // becomes a single zero byte.
            writer.WriteString0(rtdmEvent.Credentials, stringBuffer);
        }

        public static void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            // base
            SerializeAuthenticateEvent(writer, rtdmEvent);

            // The result enum takes one byte, so its members must stay within 0 to 255.
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// Layout after the event time is a UInt16 count followed by each nested event as a
        /// complete message with its own type byte.
        /// </summary>
        public static void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            // base
            SerializeRTDMEvent(writer, rtdmEvent);

            // A null list is written as a count of zero, so the reader produces an empty list
            // rather than null.
            if (rtdmEvent.Events == null)
            {
                writer.Write((UInt16)0);
                return;
            }
            writer.Write((UInt16)rtdmEvent.Events.Count);
            foreach (var e in rtdmEvent.Events)
            {
                // Recursion through the dispatcher lets a batch hold any event type, including
                // another batch.
                RTDMEventSerializer.Serialize(writer, e);
            }
        }

        public static void SerializeDataProviderStatusUpdateEvent(BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            // base
            SerializeRTDMEvent(writer, rtdmEvent);

            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// Shared first step of every event layout: the event time as a millisecond double.
        /// </summary>
        private static void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        /// <summary>
        /// Each Write overload is picked by the property's type; the reader takes Latency and both
        /// message counts as four-byte UInt32 values, Reset as one byte and the status as one byte.
        /// </summary>
        public static void SerializeQualityOfServiceEvent(BinaryWriter writer, RTDMQualityOfServiceEvent rtdmEvent)
        {
            // base
            SerializeRTDMEvent(writer, rtdmEvent);

            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.MessagesFailed);
            writer.Write(rtdmEvent.MessagesSuccess);
            writer.WriteDateTime(rtdmEvent.LastEventTime);
            writer.Write(rtdmEvent.Reset);
            writer.WriteEnumByte(rtdmEvent.DataProviderStatus);
        }

        /// <summary>
        /// A rover cache has the same byte layout as a batch; only the leading type byte tells them
        /// apart.
        /// </summary>
        public static void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            // base
            SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Full layout example: type byte (1), EventTime (8), JobID (16), OldJobID (4), UserID (4),
        /// RoverUserName as n+1 bytes, StatusCode (1), EndOfConnection (8). A name of "ab" gives 45
        /// bytes.
        /// </summary>
        public static void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            // base
            SerializeRoverRtkEvent(writer, rtdmEvent);

            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// A connection start is written exactly like a rover update, so the two differ only in
        /// their type byte.
        /// </summary>
        public static void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            // base
            SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Adds the job identifiers after the event time: a 16-byte GUID, then a four-byte
        /// OldJobID.
        /// </summary>
        private static void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            // base
            SerializeRTDMEvent(writer, rtdmEvent);

            writer.WriteGuid(rtdmEvent.JobID);
            writer.Write(rtdmEvent.OldJobID);
        }

        public static void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            // base
            SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Adds the RTK user fields after the rover job fields; this is the shared prefix of
        /// connection-end and update events.
        /// </summary>
        private static void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            // base
            SerializeRoverEvent(writer, rtdmEvent);

            // One buffer per call, used here only for the rover user name.
            var stringBuffer = new byte[StringBufferSize];
            writer.Write(rtdmEvent.UserID);
            writer.WriteString0(rtdmEvent.RoverUserName, stringBuffer);
            // The status code is written signed, so its enum values must fit -128 to 127.
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
        }

        public static void SerializeRoverSendTextMessageEvent(BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            // base
            SerializeRoverEvent(writer, rtdmEvent);

            var stringBuffer = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, stringBuffer);
        }

        /// <summary>
        /// Appends the rover position and connection fields after the RTK user prefix, in the fixed
        /// order that DeserializeRoverUpdateEvent reads them.
        /// </summary>
        public static void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            // base
            SerializeRoverRtkEvent(writer, rtdmEvent);

            var stringBuffer = new byte[StringBufferSize];
            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.Latency);
            // The same buffer is reused for each string in turn; this works because WriteString0
            // writes each string out before the next one overwrites the buffer.
            writer.WriteString0(rtdmEvent.ReferenceStationName, stringBuffer);
            writer.Write(rtdmEvent.HDOP);
            writer.Write(rtdmEvent.RoverLongitude);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.DistanceToReferenceStation);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);
            writer.WriteString0(rtdmEvent.RoverUserDetail, stringBuffer);
            writer.WriteDateTime(rtdmEvent.StartOfConnection);
            writer.WriteString0(rtdmEvent.ProductName, stringBuffer);
            writer.WriteEnumByte(rtdmEvent.ProductType);
            writer.WriteString0(rtdmEvent.ClientHost, stringBuffer);
        }

        public static void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            // base
            SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Writes the two time fields after the event time, in the same millisecond-double form.
        /// </summary>
        public static void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            // base
            SerializeRTDMEvent(writer, rtdmEvent);

            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        #endregion Serialization

        #region Deserialization

        /// <summary>
        /// An empty array yields null rather than an exception; any other input is read as exactly
        /// one top-level event.
        /// </summary>
        public static RTDMEvent Deserialize(byte[] value)
        {
            if (value.Length == 0)
            {
                return null;
            }
            // The stream starts at index 0 and its buffer is publicly visible, so TryGetBuffer
            // succeeds and ReadString0 can take its fast path, with buffer indexes equal to stream
            // positions.
            using (BinaryReader reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.ASCII))
            {
                return Deserialize(reader);
            }
        }

        public static RTDMEvent Deserialize(BinaryReader reader)
        {
            try
            {
                // Nested batches recurse through this method, so deep nesting raises
                // InsufficientExecutionStackException here, which the catch below wraps, before
                // the thread stack overflows.
                RuntimeHelpers.EnsureSufficientExecutionStack();
                // The type byte written by Serialize picks the concrete reader.
                var type = reader.ReadByte();
                switch ((RTDMEventType)type)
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

                    // Unknown type bytes stop decoding, because the size of an unknown payload
                    // cannot be known.
                    default:
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception ex)
            {
                // Every failure, including running out of bytes, a bad GUID or an unknown type, is
                // rethrown as RTDMEventSerializationException. Nested batch reads each add their
                // own wrapper, so the innermost cause may sit several levels down.
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", ex);
            }
        }

        private static void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            // base
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// Each event type has two readers: this fill overload, which reads base fields first into
        /// an existing instance, and a creating overload that builds the instance and calls it.
        /// </summary>
        public static void DeserializeAuthenticateRequestEvent(BinaryReader reader, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            // base
            DeserializeAuthenticateEvent(reader, rtdmEvent);

            rtdmEvent.ClientId = reader.ReadGuid();
            rtdmEvent.Credentials = reader.ReadString0();
        }

        /// <summary>
        /// Creates the instance and lets the fill overload read its fields in place.
        /// </summary>
        public static RTDMAuthenticateRequestEvent DeserializeAuthenticateRequestEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMAuthenticateRequestEvent();
            DeserializeAuthenticateRequestEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeAuthenticateResponseEvent(BinaryReader reader, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            // base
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

        public static void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            // base
            DeserializeRTDMEvent(reader, rtdmEvent);

            // A new list always replaces Events, so a batch written with a null list comes back as
            // an empty one.
            rtdmEvent.Events = new System.Collections.Generic.List<RTDMEvent>();
            // The count is the UInt16 written by SerializeBatchEvent; each entry is read as a full
            // message, starting with its own type byte.
            UInt16 nrOfEvents = reader.ReadUInt16();
            for (int i = 0; i < nrOfEvents; i++)
            {
                rtdmEvent.Events.Add(RTDMEventSerializer.Deserialize(reader));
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
            // base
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
        /// The first field of every event: an 8-byte double of milliseconds since the Unix epoch.
        /// </summary>
        private static void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            rtdmEvent.EventTime = reader.ReadDateTime();
        }

        public static void DeserializeQualityOfServiceEvent(BinaryReader reader, RTDMQualityOfServiceEvent rtdmEvent)
        {
            // base
            DeserializeRTDMEvent(reader, rtdmEvent);

            // Read as UInt32, four bytes each, to match the Write overloads chosen for these
            // properties in SerializeQualityOfServiceEvent.
            rtdmEvent.Latency = reader.ReadUInt32();
            rtdmEvent.MessagesFailed = reader.ReadUInt32();
            rtdmEvent.MessagesSuccess = reader.ReadUInt32();
            rtdmEvent.LastEventTime = reader.ReadDateTime();
            // One byte; BinaryReader treats any non-zero value as true.
            rtdmEvent.Reset = reader.ReadBoolean();
            rtdmEvent.DataProviderStatus = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        public static RTDMQualityOfServiceEvent DeserializeQualityOfServiceEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMQualityOfServiceEvent();
            DeserializeQualityOfServiceEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the batch layout into a rover-cache instance, mirroring SerializeRoverCacheEvent.
        /// </summary>
        public static void DeserializeRoverCacheEvent(BinaryReader reader, RTDMRoverCacheEvent rtdmEvent)
        {
            // base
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
            // base
            DeserializeRoverRtkEvent(reader, rtdmEvent);

            rtdmEvent.EndOfConnection = reader.ReadDateTime();
        }

        public static RTDMRoverConnectionEndEvent DeserializeRoverConnectionEndEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionEndEvent();
            DeserializeRoverConnectionEndEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Reads the rover-update layout, because a connection start shares it.
        /// </summary>
        public static void DeserializeRoverConnectionStartEvent(BinaryReader reader, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            // base
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        public static RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverConnectionStartEvent();
            DeserializeRoverConnectionStartEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        private static void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            // base
            DeserializeRTDMEvent(reader, rtdmEvent);

            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.OldJobID = reader.ReadUInt32();
        }

        public static void DeserializeRoverRemoveEvent(BinaryReader reader, RTDMRoverRemoveEvent rtdmEvent)
        {
            // base
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        public static RTDMRoverRemoveEvent DeserializeRoverRemoveEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverRemoveEvent();
            DeserializeRoverRemoveEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        /// <summary>
        /// Field order must match SerializeRoverRtkEvent: UserID, then name, then signed status.
        /// </summary>
        private static void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            // base
            DeserializeRoverEvent(reader, rtdmEvent);

            rtdmEvent.UserID = reader.ReadUInt32();
            rtdmEvent.RoverUserName = reader.ReadString0();
            // Read as a signed byte to match WriteEnumSByte.
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
        }

        public static void DeserializeRoverSendTextMessageEvent(BinaryReader reader, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            // base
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
        /// The fourteen fields after the RTK prefix are read in the same order
        /// SerializeRoverUpdateEvent wrote them; strings consume bytes up to and including their
        /// zero terminator.
        /// </summary>
        public static void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            // base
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
            rtdmEvent.RoverUserDetail = reader.ReadString0();
            rtdmEvent.StartOfConnection = reader.ReadDateTime();
            rtdmEvent.ProductName = reader.ReadString0();
            rtdmEvent.ProductType = reader.ReadEnumByte<RTDMProductType>();
            rtdmEvent.ClientHost = reader.ReadString0();
        }

        public static RTDMRoverUpdateEvent DeserializeRoverUpdateEvent(BinaryReader reader)
        {
            var rtdmEvent = new RTDMRoverUpdateEvent();
            DeserializeRoverUpdateEvent(reader, rtdmEvent);
            return rtdmEvent;
        }

        public static void DeserializeTimeRequestEvent(BinaryReader reader, RTDMTimeRequestEvent rtdmEvent)
        {
            // base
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
            // base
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

        #endregion Deserialization

        #region Helper methods for serialization and deserialization

        /// <summary>
        /// Reference point for every timestamp in the format, with its Kind set to Utc.
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Serializes the supplied <see cref="DateTime"/> object into the
        /// Unix timestamp in milliseconds (relative to 01-01-1970) and then as a little endian
        /// <see cref="System.Double"/> value.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        public static void WriteDateTime(this BinaryWriter writer, DateTime value)
        {
            // DateTime subtraction ignores Kind, so the raw ticks are measured from the epoch as
            // if they were UTC. For example, a value 1.5 seconds after the epoch is written as the
            // double 1500.0.
            writer.Write((value - UnixEpoch).TotalMilliseconds);
        }

        /// <summary>
        /// Reads an double value from the given <see cref="BinaryReader"/>
        /// and interprets the value as a timestamp in Unix format.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>The deserialized <see cref="DateTime"/> object.</returns>
        public static DateTime ReadDateTime(this BinaryReader reader)
        {
            var timestamp = reader.ReadDouble();
            // The result always has Kind Utc, whatever Kind the written value had.
            return UnixEpoch.AddMilliseconds(timestamp);
        }

        /// <summary>
        /// Reads a zero-terminated ASCII string from the given <see cref="BinaryReader"/>.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>
        /// The deserialized string.
        /// </returns>
        public static string ReadString0(this BinaryReader reader)
        {
            // A MemoryStream whose buffer can be reached is scanned directly; any other stream
            // falls back to reading one character at a time.
            var memStream = reader.BaseStream as MemoryStream;
            if (memStream != null && memStream.TryGetBuffer(out _))
            {
                return FastReadString(memStream);
            }

            StringBuilder result = new StringBuilder();

            try
            {
                char c;
                // With the ASCII encoding passed by Deserialize, each ReadChar consumes one byte.
                while ((c = reader.ReadChar()) != '\0')
                    result.Append(c);
            }
            catch (EndOfStreamException)
            { }
            // If the stream ends before a zero byte, the text read so far is returned instead of
            // failing.
            return result.ToString();
        }

        private static string FastReadString(MemoryStream stream)
        {
            // Reads the underlying array directly; the scan is bounded by Length, so unused
            // capacity past the data is never read.
            var buff = stream.GetBuffer();
            var length = stream.Length;
            var start = stream.Position;
            var end = start;
            // Example: with bytes 'A', 'B', 0 from position 0, the loop stops at end = 2 and the
            // text is "AB".
            while (end < length && buff[end] != '\0')
                end++;

            // Positions are longs; they are cast to int for GetString, which decodes bytes above
            // 127 as '?'.
            var result = Encoding.ASCII.GetString(buff, (int)start, (int)(end - start));
            // With no terminator, the text runs to the stream's end and the stream is left at its
            // end. Otherwise the stream is positioned just past the zero byte, so the next field
            // starts there.
            if (end >= length) //end of stream => set Position to end of stream
                stream.Seek(0, SeekOrigin.End);
            else
                stream.Seek(end + 1, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Writes a zero-terminated ASCII string to the given <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        /// <param name="stringBuffer">A string buffer of at least <see cref="RTDMEventSerializer.StringBufferSize"/> bytes.</param>
        public static void WriteString0(this BinaryWriter writer, string value, byte[] stringBuffer)
        {
            // Null and empty both become a single zero byte, so either one reads back as an empty
            // string.
            if (!string.IsNullOrEmpty(value))
            {
                for (int i = 0, to = value.Length; i < to; i++)
                {
                    // Each char is cast to a byte, keeping only its low 8 bits. The value plus its
                    // terminator must fit in stringBuffer, or the index goes out of range.
                    stringBuffer[i] = (byte)value[i];
                }
                stringBuffer[value.Length] = 0;
                // One Write call sends the characters together with their terminator.
                writer.Write(stringBuffer, 0, value.Length + 1);
            }
            else
            {
                writer.Write((byte)0);
            }
        }

        /// <summary>
        /// Writes an enumeration value as an byte <see cref="Byte"/> value using
        /// the underlying serialization.
        /// </summary>
        /// <typeparam name="T">The enumeration type.</typeparam>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        public static void WriteEnumByte<T>(this BinaryWriter writer, T value) where T : struct, IConvertible
        {
            // IConvertible.ToByte converts the enum's numeric value and throws OverflowException
            // for values outside 0 to 255.
            writer.Write(value.ToByte(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Writes an enumeration value as an signed byte <see cref="SByte"/> value using
        /// the underlying serialization.
        /// </summary>
        /// <typeparam name="T">The enumeration type.</typeparam>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        public static void WriteEnumSByte<T>(this BinaryWriter writer, T value) where T : struct, IConvertible
        {
            // Throws OverflowException for values outside -128 to 127.
            writer.Write(value.ToSByte(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Writes a Guid object using the serializations platform Guid.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        public static void WriteGuid(this BinaryWriter writer, Guid value)
        {
            // Guid.ToByteArray always gives 16 bytes, which ReadGuid reads back.
            writer.Write(value.ToByteArray());
        }

        /// <summary>
        /// Reads a Guid from the using the platforms optimized Guid serialization.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>
        /// The deserialized GUID.
        /// </returns>
        public static Guid ReadGuid(this BinaryReader reader)
        {
            // If fewer than 16 bytes remain, ReadBytes returns a shorter array and the Guid
            // constructor throws ArgumentException.
            return new Guid(reader.ReadBytes(16));
        }

        /// <summary>
        /// Returns the next byte without moving past it; the stream must support seeking.
        /// </summary>
        public static byte PeekByte(this BinaryReader reader)
        {
            byte result = reader.ReadByte();
            reader.BaseStream.Seek(-1L, SeekOrigin.Current);
            return result;
        }

        public static T ReadEnumByte<T>(this BinaryReader reader) where T : struct, IConvertible
        {
            // Enum.ToObject does not check that the value is a defined member, so an unknown byte
            // gives an unnamed enum value rather than an error.
            return (T)Enum.ToObject(typeof(T), reader.ReadByte());
        }

        public static T ReadEnumSByte<T>(this BinaryReader reader) where T : struct, IConvertible
        {
            // Same as ReadEnumByte, but the byte is read as signed, matching WriteEnumSByte.
            return (T)Enum.ToObject(typeof(T), reader.ReadSByte());
        }

        #endregion Helper methods for serialization and deserialization
    }
}
