namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version72
{
    #region References
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Text;
    #endregion

    /// <summary>
    /// The RTDM event serializer class.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:Avoidclassescouplings", Justification = "No more then 88.")]
    public class RTDMEventSerializer
    {
        /// <summary>
        /// The static singleton instance.
        /// </summary>
        public static readonly RTDMEventSerializer Instance = new RTDMEventSerializer();

        /// <summary>
        /// The string buffer size.
        /// </summary>
        private const int StringBufferSize = 1024;

        /// <summary>
        /// Serializes the given <see cref="RTDMEvent"/> into a byte array.
        /// </summary>
        /// <param name="rtdmEvent">
        /// The <see cref="RTDMEvent"/> to serialize.
        /// </param>
        /// <returns>
        /// A byte array representing the RTDM event.
        /// </returns>
        public byte[] Serialize(RTDMEvent rtdmEvent)
        {
            // The writer owns the memory stream and disposes it at the end of the using block. The
            // bytes are copied out with ToArray before that happens.
            using (var writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(writer, rtdmEvent);
                // ToArray returns only the bytes written, not the stream's larger internal buffer.
                return ((MemoryStream)writer.BaseStream).ToArray();
            }
        }

        /// <summary>
        /// Serializes the given event into the given writer.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void Serialize(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            // The type byte is written before any field. Deserialize reads it first to choose the
            // matching reader, so every case below must have a matching case there.
            RTDMEventType eventType = rtdmEvent.GetEventType();
            // The event type is stored in one byte, so it must fit in a byte on both sides.
            writer.WriteEnumByte(eventType);
            switch (eventType)
            {
                // Several cases share a layout with another case. SiteCache and RoverCache use the
                // batch layout, and RoverConnectionStart uses the rover update layout. Only the
                // type byte tells them apart on the wire.
                case RTDMEventType.AuthenticateResponse:
     
                    this.SerializeAuthenticateResponseEvent(writer, (RTDMAuthenticateResponseEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.TimeResponse:
     
                    this.SerializeTimeResponseEvent(writer, (RTDMTimeResponseEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.DataProviderStatusUpdate:
     
                    this.SerializeDataProviderStatusUpdateEvent(writer, (RTDMDataProviderStatusUpdateEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.QualityOfService:
     
                    this.SerializeQualityOfServiceEvent(writer, (RTDMQualityOfServiceEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.Batch:
     
                    this.SerializeBatchEvent(writer, (RTDMBatchEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.TimeRequest:
     
                    this.SerializeTimeRequestEvent(writer, (RTDMTimeRequestEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.SiteCache:
     
                    this.SerializeSiteCacheEvent(writer, (RTDMSiteCacheEvent)rtdmEvent);
                    break;
 
                // A fixing status remove event carries only the base site fields, with no cluster
                // id and no fixing status.
                case RTDMEventType.SiteNetworkFixingStatusRemove:
     
                    this.SerializeSiteNetworkFixingStatusRemoveEvent(
                        writer,
                        (RTDMSiteNetworkFixingStatusRemoveEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RoverCache:
     
                    this.SerializeRoverCacheEvent(writer, (RTDMRoverCacheEvent)rtdmEvent);
                    break;
 
                // The update event writes the site fields, then the cluster id, then the fixing
                // status byte.
                case RTDMEventType.SiteNetworkFixingStatusUpdate:
     
                    this.SerializeSiteNetworkFixingStatusUpdateEvent(
                        writer,
                        (RTDMSiteNetworkFixingStatusUpdateEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.AuthenticateRequest:
     
                    this.SerializeAuthenticateRequestEvent(writer, (RTDMAuthenticateRequestEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RoverSendTextMessage:
     
                    this.SerializeRoverSendTextMessageEvent(writer, (RTDMRoverSendTextMessageEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RequestDataRefresh:
     
                    this.SerializeRequestDataRefreshEvent(writer, (RTDMRequestDataRefreshEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RoverRemove:
     
                    this.SerializeRoverRemoveEvent(writer, (RTDMRoverRemoveEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RoverConnectionStart:
     
                    this.SerializeRoverConnectionStartEvent(writer, (RTDMRoverConnectionStartEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RoverUpdate:
     
                    this.SerializeRoverUpdateEvent(writer, (RTDMRoverUpdateEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RoverConnectionEnd:
     
                    this.SerializeRoverConnectionEndEvent(writer, (RTDMRoverConnectionEndEvent)rtdmEvent);
                    break;
 
                case RTDMEventType.RoverConnectionAlive:
     
                    this.SerializeRoverConnectionAliveEvent(writer, (RTDMRoverConnectionAliveEvent)rtdmEvent);
                    break;
 
                // Event types without a case here cannot be serialized. The type byte has already
                // been written to the writer at this point.
                default:
                    throw new ArgumentException("Unsupport RTDM Event type", "rtdmEvent");
            }
        }

        /// <summary>
        /// The serialize authenticate response event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeAuthenticateResponseEvent(BinaryWriter writer, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            // Layout: the event time, then the result byte, then the client id.
            // DeserializeAuthenticateResponseEvent reads them in this order.
            this.SerializeAuthenticateEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Result);
            writer.WriteGuid(rtdmEvent.ClientId);
        }

        /// <summary>
        /// The serialize time response event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeTimeResponseEvent(BinaryWriter writer, RTDMTimeResponseEvent rtdmEvent)
        {
            // Layout: the event time, then Time0, then Time1.
            this.SerializeTimeEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.Time0);
            writer.WriteDateTime(rtdmEvent.Time1);
        }

        /// <summary>
        /// The serialize data provider status update event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeDataProviderStatusUpdateEvent(
            BinaryWriter writer, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            // Layout: the event time, then the status as one byte.
            this.SerializeRTDMEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.Status);
        }

        /// <summary>
        /// The serialize quality of service event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeQualityOfServiceEvent(BinaryWriter writer, RTDMQualityOfServiceEvent rtdmEvent)
        {
            // Layout: the event time, then Latency, MessagesFailed and MessagesSuccess.
            // DeserializeQualityOfServiceEvent reads these as 32-bit unsigned values. After them
            // come LastEventTime, the Reset flag and the provider status byte.
            this.SerializeRTDMEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.MessagesFailed);
            writer.Write(rtdmEvent.MessagesSuccess);
            writer.WriteDateTime(rtdmEvent.LastEventTime);
            writer.Write(rtdmEvent.Reset);
            writer.WriteEnumByte(rtdmEvent.DataProviderStatus);
        }

        /// <summary>
        /// The serialize batch event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeBatchEvent(BinaryWriter writer, RTDMBatchEvent rtdmEvent)
        {
            // The batch writes its own event time first, then the count, then the inner events.
            this.SerializeRTDMEvent(writer, rtdmEvent);
            if (rtdmEvent.Events == null)
            {
                // A null list and an empty list produce the same bytes. After a round trip a null
                // list comes back as an empty list, never as null.
                writer.Write((ushort)0);
            }
            else
            {
                // The count is written as a 16-bit unsigned value, the same width that
                // DeserializeBatchEvent reads.
                writer.Write((ushort)rtdmEvent.Events.Count);
                foreach (RTDMEvent inner in rtdmEvent.Events)
                {
                    // Each inner event is written with its own type byte through the full
                    // dispatcher. Inner events may themselves be batches, and
                    // DeserializeBatchEvent reads them back the same way.
                    this.Serialize(writer, inner);
                }
            }
        }

        /// <summary>
        /// The serialize time request event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeTimeRequestEvent(BinaryWriter writer, RTDMTimeRequestEvent rtdmEvent)
        {
            // A time request carries nothing but the event time.
            this.SerializeTimeEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize site cache event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeSiteCacheEvent(BinaryWriter writer, RTDMSiteCacheEvent rtdmEvent)
        {
            // A site cache event is written exactly like a plain batch.
            this.SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Serializes a <see cref="RTDMAuthenticateEvent"/>.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private void SerializeAuthenticateEvent(BinaryWriter writer, RTDMAuthenticateEvent rtdmEvent)
        {
            this.SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize site network fixing status remove event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeSiteNetworkFixingStatusRemoveEvent(
            BinaryWriter writer, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            // Only the common site fields are written for a remove event.
            this.SerializeSiteEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize rover cache event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeRoverCacheEvent(BinaryWriter writer, RTDMRoverCacheEvent rtdmEvent)
        {
            // A rover cache event is written exactly like a plain batch.
            this.SerializeBatchEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize site network fixing status update event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeSiteNetworkFixingStatusUpdateEvent(
            BinaryWriter writer, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            // The site and cluster fields come first, and the fixing status byte comes last.
            this.SerializeSiteSatelliteStatusEvent(writer, rtdmEvent);
            writer.WriteEnumByte(rtdmEvent.FixingStatus);
        }

        /// <summary>
        /// The serialize authenticate request event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeAuthenticateRequestEvent(BinaryWriter writer, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            // Layout: the event time, then the client id, then the credentials string, then the
            // channels byte.
            this.SerializeAuthenticateEvent(writer, rtdmEvent);
            var buf = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.ClientId);
            // The credentials string is written with WriteString0, and ReadString0 reads it back
            // in DeserializeAuthenticateRequestEvent.
            writer.WriteString0(rtdmEvent.Credentials, buf);
            writer.WriteEnumByte(rtdmEvent.Channels);
        }

        /// <summary>
        /// The serialize RTDMTime.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private void SerializeTimeEvent(BinaryWriter writer, RTDMTimeEvent rtdmEvent)
        {
            this.SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize rover send text message event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeRoverSendTextMessageEvent(
            BinaryWriter writer, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            // The rover fields come first, and the message string comes last.
            this.SerializeRoverEvent(writer, rtdmEvent);
            var buf = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.Message, buf);
        }

        /// <summary>
        /// The serialize request data refresh event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeRequestDataRefreshEvent(BinaryWriter writer, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            // A data refresh request carries nothing but the event time.
            this.SerializeRTDMEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize rover remove event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeRoverRemoveEvent(BinaryWriter writer, RTDMRoverRemoveEvent rtdmEvent)
        {
            // A rover remove event carries only the common rover fields.
            this.SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize RTDMRoverConnectionStart.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeRoverConnectionStartEvent(BinaryWriter writer, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            // A connection start event has the same layout as a rover update event. Only the type
            // byte differs.
            this.SerializeRoverUpdateEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// The serialize RTDMRoverUpdate.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:Avoidexcessiveclasscomplexity", Justification = "No more then 89.")]
        public void SerializeRoverUpdateEvent(BinaryWriter writer, RTDMRoverUpdateEvent rtdmEvent)
        {
            // The write order here is the wire layout that DeserializeRoverUpdateEvent reads back
            // field by field. ClientHost comes first after the RTK part and
            // VirtualReferenceStationId last. Keep both methods in step when changing a field.
            this.SerializeRoverRtkEvent(writer, rtdmEvent);
            // One scratch buffer is shared by every WriteString0 call in this method. Each string
            // is written before the next call reuses it.
            var buf = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.ClientHost, buf);
            writer.Write(rtdmEvent.DistanceToReferenceStation);
            writer.WriteDateTime(rtdmEvent.FirstCorrectionTime);
            writer.Write(rtdmEvent.HDOP);
            writer.Write(rtdmEvent.Latency);
            writer.Write(rtdmEvent.NumFixedSatRef);
            writer.Write(rtdmEvent.NumUsedSatRover);
            writer.WriteEnumByte(rtdmEvent.PositionQuality);
            writer.WriteString0(rtdmEvent.ProductName, buf);
            writer.WriteEnumByte(rtdmEvent.ProductType);
            writer.Write(rtdmEvent.ReferenceStationId);
            writer.WriteString0(rtdmEvent.ReferenceStationName, buf);
            writer.Write(rtdmEvent.RoverHeight);
            writer.Write(rtdmEvent.RoverLatitude);
            writer.Write(rtdmEvent.RoverLongitude);
            writer.WriteString0(rtdmEvent.RoverUserDetail, buf);
            writer.Write(rtdmEvent.SiteReferenceStationId);
            writer.WriteDateTime(rtdmEvent.StartOfConnection);
            writer.WriteString0(rtdmEvent.UserAgent, buf);
            writer.Write(rtdmEvent.VirtualReferenceStationId);
        }

        /// <summary>
        /// The serialize RTDMRoverConnectionEnd.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeRoverConnectionEndEvent(BinaryWriter writer, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            // The RTK rover fields come first, and the end time comes last.
            this.SerializeRoverRtkEvent(writer, rtdmEvent);
            writer.WriteDateTime(rtdmEvent.EndOfConnection);
        }

        /// <summary>
        /// The serialize RTDMRoverRTKEvent.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private void SerializeRoverRtkEvent(BinaryWriter writer, RTDMRoverRtkEvent rtdmEvent)
        {
            // Layout after the rover fields: the user name, then the status code, then UserID,
            // SBCUserID and CredentialID, then the credential user name.
            this.SerializeRoverEvent(writer, rtdmEvent);
            var buf = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.RoverUserName, buf);
            // The status code is written as a signed byte. DeserializeRoverRtkEvent reads it with
            // ReadEnumSByte, so it may hold negative values.
            writer.WriteEnumSByte(rtdmEvent.StatusCode);
            writer.Write(rtdmEvent.UserID);
            writer.Write(rtdmEvent.SBCUserID);
            writer.Write(rtdmEvent.CredentialID);
            writer.WriteString0(rtdmEvent.CredentialUserName, buf);
        }

        /// <summary>
        /// The serialize site satellite status event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private void SerializeSiteSatelliteStatusEvent(BinaryWriter writer, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            // The site fields come first, and the cluster id comes after them.
            // DeserializeSiteSatelliteStatusEvent reads the cluster id as a 32-bit unsigned value.
            this.SerializeSiteEvent(writer, rtdmEvent);
            writer.Write(rtdmEvent.ClusterId);
        }

        /// <summary>
        /// The serialize site event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private void SerializeSiteEvent(BinaryWriter writer, RTDMSiteEvent rtdmEvent)
        {
            // Layout: the event time, then the host name, then SiteId, then SiteServerId.
            this.SerializeRTDMEvent(writer, rtdmEvent);
            var buf = new byte[StringBufferSize];
            writer.WriteString0(rtdmEvent.NetworkServerHostName, buf);
            writer.Write(rtdmEvent.SiteId);
            writer.Write(rtdmEvent.SiteServerId);
        }

        /// <summary>
        /// The serialize rover keep alive event.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void SerializeRoverConnectionAliveEvent(BinaryWriter writer, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            // A keep-alive event carries only the common rover fields.
            this.SerializeRoverEvent(writer, rtdmEvent);
        }

        /// <summary>
        /// Serializes a <see cref="RTDMRoverEvent"/>.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private void SerializeRoverEvent(BinaryWriter writer, RTDMRoverEvent rtdmEvent)
        {
            // Layout: the event time, then JobID, then the network server name, then OldJobID.
            this.SerializeRTDMEvent(writer, rtdmEvent);
            var buf = new byte[StringBufferSize];
            writer.WriteGuid(rtdmEvent.JobID);
            writer.WriteString0(rtdmEvent.NetworkServer, buf);
            // OldJobID follows the string. DeserializeRoverEvent reads it as a 32-bit unsigned
            // value.
            writer.Write(rtdmEvent.OldJobID);
        }

        /// <summary>
        /// Serializes a <see cref="RTDMEvent"/>.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private void SerializeRTDMEvent(BinaryWriter writer, RTDMEvent rtdmEvent)
        {
            // Every event layout starts with this timestamp, written straight after the type byte.
            writer.WriteDateTime(rtdmEvent.EventTime);
        }

        /// <summary>
        /// Deserializes a <see cref="RTDMEvent"/> from a byte array.
        /// </summary>
        /// <param name="value">
        /// The byte-array defining the <see cref="RTDMEvent"/> that should be deserialized.
        /// </param>
        /// <returns>
        /// The deserialized <see cref="RTDMEvent"/>.
        /// </returns>
        public RTDMEvent Deserialize(byte[] value)
        {
            // An empty array gives null instead of an error. Only a non-empty array that fails to
            // parse throws RTDMEventSerializationException.
            if (value.Length == 0)
            {
                return null;
            }
            
            // The stream wraps the caller's array without copying it. The buffer is marked
            // publicly visible. Strings are decoded as UTF-8.
            using (var reader = new BinaryReader(new MemoryStream(value, 0, value.Length, true, true), Encoding.UTF8))
            {
                // Disposing the reader at the end of the using block also closes the memory
                // stream. Nothing reads from it after this point.
                return this.Deserialize(reader);
            }
        }

        /// <summary>
        /// The deserializer.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The deserialized object.
        /// </returns>
        public RTDMEvent Deserialize(BinaryReader reader)
        {
            // Every failure while reading is rethrown as RTDMEventSerializationException with the
            // original as inner exception. This covers an unknown type byte, data that ends early
            // and bad enum values. Callers only need to catch that one type.
            try
            {
                // The first byte selects the event type. It must match the byte written by
                // WriteEnumByte in Serialize.
                var eventType = reader.ReadByte();
                switch ((RTDMEventType)eventType)
                {
                    case RTDMEventType.AuthenticateResponse:
                        return this.DeserializeAuthenticateResponseEvent(reader);

                    case RTDMEventType.TimeResponse:
                        return this.DeserializeTimeResponseEvent(reader);

                    case RTDMEventType.DataProviderStatusUpdate:
                        return this.DeserializeDataProviderStatusUpdateEvent(reader);

                    case RTDMEventType.QualityOfService:
                        return this.DeserializeQualityOfServiceEvent(reader);

                    case RTDMEventType.Batch:
                        return this.DeserializeBatchEvent(reader);

                    case RTDMEventType.TimeRequest:
                        return this.DeserializeTimeRequestEvent(reader);

                    case RTDMEventType.SiteCache:
                        return this.DeserializeSiteCacheEvent(reader);

                    case RTDMEventType.SiteNetworkFixingStatusRemove:
                        return this.DeserializeSiteNetworkFixingStatusRemoveEvent(reader);

                    case RTDMEventType.RoverCache:
                        return this.DeserializeRoverCacheEvent(reader);

                    case RTDMEventType.SiteNetworkFixingStatusUpdate:
                        return this.DeserializeSiteNetworkFixingStatusUpdateEvent(reader);

                    case RTDMEventType.AuthenticateRequest:
                        return this.DeserializeAuthenticateRequestEvent(reader);

                    case RTDMEventType.RoverSendTextMessage:
                        return this.DeserializeRoverSendTextMessageEvent(reader);

                    case RTDMEventType.RequestDataRefresh:
                        return this.DeserializeRequestDataRefreshEvent(reader);

                    case RTDMEventType.RoverRemove:
                        return this.DeserializeRoverRemoveEvent(reader);

                    case RTDMEventType.RoverConnectionStart:
                        return this.DeserializeRoverConnectionStartEvent(reader);

                    case RTDMEventType.RoverUpdate:
                        return this.DeserializeRoverUpdateEvent(reader);

                    case RTDMEventType.RoverConnectionEnd:
                        return this.DeserializeRoverConnectionEndEvent(reader);

                    case RTDMEventType.RoverConnectionAlive:
                        return this.DeserializeRoverConnectionAliveEvent(reader);

                    // This ArgumentException never reaches the caller directly. The catch below
                    // wraps it.
                    default:
                        throw new ArgumentException("Unsupport RTDM Event type");
                }
            }
            catch (Exception e)
            {
                throw new RTDMEventSerializationException("Could not deserialize RTDMEvent", e);
            }
        }

        /// <summary>
        /// The deserialize authenticate response event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeAuthenticateResponseEvent(BinaryReader reader, RTDMAuthenticateResponseEvent rtdmEvent)
        {
            // The base fields are read first, matching the write order in
            // SerializeAuthenticateResponseEvent.
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            rtdmEvent.Result = reader.ReadEnumByte<RTDMAuthenticateResult>();
            rtdmEvent.ClientId = reader.ReadGuid();
        }

        /// <summary>
        /// The deserialize authenticate response event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMAuthenticateResponseEvent DeserializeAuthenticateResponseEvent(BinaryReader reader)
        {
            // Each typed reader creates the event and fills it through the overload that takes an
            // existing instance. The cache and start events reuse these overloads to share a
            // layout.
            var result = new RTDMAuthenticateResponseEvent();
            this.DeserializeAuthenticateResponseEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize time response event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeTimeResponseEvent(BinaryReader reader, RTDMTimeResponseEvent rtdmEvent)
        {
            DeserializeTimeEvent(reader, rtdmEvent);
            rtdmEvent.Time0 = reader.ReadDateTime();
            rtdmEvent.Time1 = reader.ReadDateTime();
        }

        /// <summary>
        /// The deserialize time response event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMTimeResponseEvent DeserializeTimeResponseEvent(BinaryReader reader)
        {
            var result = new RTDMTimeResponseEvent();
            this.DeserializeTimeResponseEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize data provider status update event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeDataProviderStatusUpdateEvent(
            BinaryReader reader, RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            rtdmEvent.Status = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        /// <summary>
        /// The deserialize data provider status update event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMDataProviderStatusUpdateEvent DeserializeDataProviderStatusUpdateEvent(BinaryReader reader)
        {
            var result = new RTDMDataProviderStatusUpdateEvent();
            this.DeserializeDataProviderStatusUpdateEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize quality of service event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeQualityOfServiceEvent(BinaryReader reader, RTDMQualityOfServiceEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // The three counters are read as 32-bit unsigned values and must match the widths
            // written in SerializeQualityOfServiceEvent.
            rtdmEvent.Latency = reader.ReadUInt32();
            rtdmEvent.MessagesFailed = reader.ReadUInt32();
            rtdmEvent.MessagesSuccess = reader.ReadUInt32();
            rtdmEvent.LastEventTime = reader.ReadDateTime();
            rtdmEvent.Reset = reader.ReadBoolean();
            rtdmEvent.DataProviderStatus = reader.ReadEnumByte<RTDMDataProviderStatus>();
        }

        /// <summary>
        /// The deserialize quality of service event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMQualityOfServiceEvent DeserializeQualityOfServiceEvent(BinaryReader reader)
        {
            var result = new RTDMQualityOfServiceEvent();
            this.DeserializeQualityOfServiceEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize batch event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeBatchEvent(BinaryReader reader, RTDMBatchEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // The list is always created, even when the count is zero, so a deserialized batch
            // never holds a null Events list.
            rtdmEvent.Events = new System.Collections.Generic.List<RTDMEvent>();
            // The count is read before the events and bounds the loop. For example, a count of 3
            // reads exactly three nested events and leaves the reader just past the last one.
            ushort eventCount = reader.ReadUInt16();
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            for (int i = 0; i < eventCount; i++)
            {
                // Each nested event goes back through Deserialize. A nested failure is wrapped in
                // a RTDMEventSerializationException, and the outer call wraps that exception
                // again. Nested batches are read recursively, as deep as the stack allows.
                rtdmEvent.Events.Add(this.Deserialize(reader));
            }
        }

        /// <summary>
        /// The deserialize batch event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMBatchEvent DeserializeBatchEvent(BinaryReader reader)
        {
            var result = new RTDMBatchEvent();
            this.DeserializeBatchEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize time request event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeTimeRequestEvent(BinaryReader reader, RTDMTimeRequestEvent rtdmEvent)
        {
            DeserializeTimeEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize time request event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMTimeRequestEvent DeserializeTimeRequestEvent(BinaryReader reader)
        {
            var result = new RTDMTimeRequestEvent();
            this.DeserializeTimeRequestEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize site cache event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeSiteCacheEvent(BinaryReader reader, RTDMSiteCacheEvent rtdmEvent)
        {
            // A site cache event fills its list through the plain batch reader.
            this.DeserializeBatchEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize site cache event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMSiteCacheEvent DeserializeSiteCacheEvent(BinaryReader reader)
        {
            var result = new RTDMSiteCacheEvent();
            this.DeserializeSiteCacheEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize authenticate event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private static void DeserializeAuthenticateEvent(BinaryReader reader, RTDMAuthenticateEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize site network fixing status remove event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeSiteNetworkFixingStatusRemoveEvent(
            BinaryReader reader, RTDMSiteNetworkFixingStatusRemoveEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize site network fixing status remove event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMSiteNetworkFixingStatusRemoveEvent DeserializeSiteNetworkFixingStatusRemoveEvent(BinaryReader reader)
        {
            var result = new RTDMSiteNetworkFixingStatusRemoveEvent();
            this.DeserializeSiteNetworkFixingStatusRemoveEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rover cache event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeRoverCacheEvent(BinaryReader reader, RTDMRoverCacheEvent rtdmEvent)
        {
            // A rover cache event fills its list through the plain batch reader.
            this.DeserializeBatchEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize rover cache event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRoverCacheEvent DeserializeRoverCacheEvent(BinaryReader reader)
        {
            var result = new RTDMRoverCacheEvent();
            this.DeserializeRoverCacheEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize site network fixing status update event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeSiteNetworkFixingStatusUpdateEvent(
            BinaryReader reader, RTDMSiteNetworkFixingStatusUpdateEvent rtdmEvent)
        {
            // The site fields and cluster id come first, and the fixing status byte comes last, as
            // written.
            DeserializeSiteSatelliteStatusEvent(reader, rtdmEvent);
            rtdmEvent.FixingStatus = reader.ReadEnumByte<RTDMSiteNetworkFixingStatus>();
        }

        /// <summary>
        /// The deserialize site network fixing status update event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMSiteNetworkFixingStatusUpdateEvent DeserializeSiteNetworkFixingStatusUpdateEvent(
            BinaryReader reader)
        {
            var result = new RTDMSiteNetworkFixingStatusUpdateEvent();
            this.DeserializeSiteNetworkFixingStatusUpdateEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize authenticate request event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeAuthenticateRequestEvent(
            BinaryReader reader, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            DeserializeAuthenticateEvent(reader, rtdmEvent);
            // The client id comes before the credentials here, matching the write order.
            rtdmEvent.ClientId = reader.ReadGuid();
            rtdmEvent.Credentials = reader.ReadString0();
            rtdmEvent.Channels = reader.ReadEnumByte<RTDMEventChannels>();
        }

        /// <summary>
        /// The deserialize authenticate request event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMAuthenticateRequestEvent DeserializeAuthenticateRequestEvent(BinaryReader reader)
        {
            var result = new RTDMAuthenticateRequestEvent();
            this.DeserializeAuthenticateRequestEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rtdm time.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private static void DeserializeTimeEvent(BinaryReader reader, RTDMTimeEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize rover send text message event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeRoverSendTextMessageEvent(
            BinaryReader reader, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.Message = reader.ReadString0();
        }

        /// <summary>
        /// The deserialize rover send text message event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRoverSendTextMessageEvent DeserializeRoverSendTextMessageEvent(BinaryReader reader)
        {
            var result = new RTDMRoverSendTextMessageEvent();
            this.DeserializeRoverSendTextMessageEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize request data refresh event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeRequestDataRefreshEvent(
            BinaryReader reader, RTDMRequestDataRefreshEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize request data refresh event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRequestDataRefreshEvent DeserializeRequestDataRefreshEvent(BinaryReader reader)
        {
            var result = new RTDMRequestDataRefreshEvent();
            this.DeserializeRequestDataRefreshEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rover remove event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeRoverRemoveEvent(BinaryReader reader, RTDMRoverRemoveEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize rover remove event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRoverRemoveEvent DeserializeRoverRemoveEvent(BinaryReader reader)
        {
            var result = new RTDMRoverRemoveEvent();
            this.DeserializeRoverRemoveEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rover connection start event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeRoverConnectionStartEvent(
            BinaryReader reader, RTDMRoverConnectionStartEvent rtdmEvent)
        {
            // The rover update reader fills a connection start event because both use the same
            // layout.
            this.DeserializeRoverUpdateEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize rover connection start event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRoverConnectionStartEvent DeserializeRoverConnectionStartEvent(BinaryReader reader)
        {
            var result = new RTDMRoverConnectionStartEvent();
            this.DeserializeRoverConnectionStartEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rover update event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:Avoidexcessiveclasscomplexity", Justification = "No more then 89.")]
        public void DeserializeRoverUpdateEvent(BinaryReader reader, RTDMRoverUpdateEvent rtdmEvent)
        {
            // Fields are read in exactly the order SerializeRoverUpdateEvent writes them, after
            // the RTK part. Any field added, removed or reordered on one side must be changed on
            // the other in the same place, or every later field is read from the wrong bytes.
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            rtdmEvent.ClientHost = reader.ReadString0();
            // DistanceToReferenceStation, HDOP and Latency are read as single-precision values.
            // The event properties must stay float for the writer to emit four bytes each.
            rtdmEvent.DistanceToReferenceStation = reader.ReadSingle();
            rtdmEvent.FirstCorrectionTime = reader.ReadDateTime();
            rtdmEvent.HDOP = reader.ReadSingle();
            rtdmEvent.Latency = reader.ReadSingle();
            // Both satellite counts take one byte each. This limits them to 0 through 255.
            rtdmEvent.NumFixedSatRef = reader.ReadByte();
            rtdmEvent.NumUsedSatRover = reader.ReadByte();
            rtdmEvent.PositionQuality = reader.ReadEnumByte<RTDMRoverPositionQuality>();
            rtdmEvent.ProductName = reader.ReadString0();
            rtdmEvent.ProductType = reader.ReadEnumByte<RTDMProductType>();
            rtdmEvent.ReferenceStationId = reader.ReadInt32();
            rtdmEvent.ReferenceStationName = reader.ReadString0();
            // Height, latitude and longitude are read as doubles, eight bytes each.
            rtdmEvent.RoverHeight = reader.ReadDouble();
            rtdmEvent.RoverLatitude = reader.ReadDouble();
            rtdmEvent.RoverLongitude = reader.ReadDouble();
            rtdmEvent.RoverUserDetail = reader.ReadString0();
            rtdmEvent.SiteReferenceStationId = reader.ReadInt32();
            rtdmEvent.StartOfConnection = reader.ReadDateTime();
            rtdmEvent.UserAgent = reader.ReadString0();
            rtdmEvent.VirtualReferenceStationId = reader.ReadInt32();
        }

        /// <summary>
        /// The deserialize rover update event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRoverUpdateEvent DeserializeRoverUpdateEvent(BinaryReader reader)
        {
            var result = new RTDMRoverUpdateEvent();
            this.DeserializeRoverUpdateEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rover connection end event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeRoverConnectionEndEvent(BinaryReader reader, RTDMRoverConnectionEndEvent rtdmEvent)
        {
            DeserializeRoverRtkEvent(reader, rtdmEvent);
            rtdmEvent.EndOfConnection = reader.ReadDateTime();
        }

        /// <summary>
        /// The deserialize rover connection end event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRoverConnectionEndEvent DeserializeRoverConnectionEndEvent(BinaryReader reader)
        {
            var result = new RTDMRoverConnectionEndEvent();
            this.DeserializeRoverConnectionEndEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rover rtk event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private static void DeserializeRoverRtkEvent(BinaryReader reader, RTDMRoverRtkEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
            rtdmEvent.RoverUserName = reader.ReadString0();
            // The status code is a signed byte, matching WriteEnumSByte in SerializeRoverRtkEvent.
            rtdmEvent.StatusCode = reader.ReadEnumSByte<RTDMRoverStatusCode>();
            // UserID is unsigned, while SBCUserID and CredentialID are signed. The widths and
            // signedness must match the properties being written.
            rtdmEvent.UserID = reader.ReadUInt32();
            rtdmEvent.SBCUserID = reader.ReadInt32();
            rtdmEvent.CredentialID = reader.ReadInt32();
            rtdmEvent.CredentialUserName = reader.ReadString0();
        }

        /// <summary>
        /// The deserialize site satellite status event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private static void DeserializeSiteSatelliteStatusEvent(
            BinaryReader reader, RTDMSiteSatelliteStatusEvent rtdmEvent)
        {
            DeserializeSiteEvent(reader, rtdmEvent);
            // The cluster id follows the site fields as a 32-bit unsigned value.
            rtdmEvent.ClusterId = reader.ReadUInt32();
        }

        /// <summary>
        /// The deserialize site event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private static void DeserializeSiteEvent(BinaryReader reader, RTDMSiteEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // The host name comes before the two unsigned id values, as SerializeSiteEvent writes
            // them.
            rtdmEvent.NetworkServerHostName = reader.ReadString0();
            rtdmEvent.SiteId = reader.ReadUInt32();
            rtdmEvent.SiteServerId = reader.ReadUInt32();
        }

        /// <summary>
        /// The deserialize rover keep alive event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        public void DeserializeRoverConnectionAliveEvent(
            BinaryReader reader, RTDMRoverConnectionAliveEvent rtdmEvent)
        {
            DeserializeRoverEvent(reader, rtdmEvent);
        }

        /// <summary>
        /// The deserialize rover keep alive event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <returns>
        /// The RTDM event-message.
        /// </returns>
        public RTDMRoverConnectionAliveEvent DeserializeRoverConnectionAliveEvent(BinaryReader reader)
        {
            var result = new RTDMRoverConnectionAliveEvent();
            this.DeserializeRoverConnectionAliveEvent(reader, result);
            return result;
        }

        /// <summary>
        /// The deserialize rover event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private static void DeserializeRoverEvent(BinaryReader reader, RTDMRoverEvent rtdmEvent)
        {
            DeserializeRTDMEvent(reader, rtdmEvent);
            // JobID is a GUID and OldJobID is a 32-bit unsigned value. The network server name
            // lies between them.
            rtdmEvent.JobID = reader.ReadGuid();
            rtdmEvent.NetworkServer = reader.ReadString0();
            rtdmEvent.OldJobID = reader.ReadUInt32();
        }

        /// <summary>
        /// The deserialize rtdm event.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="rtdmEvent">
        /// The RTDM event.
        /// </param>
        private static void DeserializeRTDMEvent(BinaryReader reader, RTDMEvent rtdmEvent)
        {
            // Every event starts with this timestamp, read straight after the type byte.
            rtdmEvent.EventTime = reader.ReadDateTime();
        }
    }
}
